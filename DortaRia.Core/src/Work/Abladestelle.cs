/*
 * Describes one unloading location with its address, tank data, a GeoPos and tax and barcode
 * values. Most data sits in private [JsonProperty] fields set only by the public constructor and
 * exposed through getter-only properties, so callers cannot change them afterwards. Latitude,
 * longitude and geo status are packed into a GeoPos. TankFillLimit derives the usable tank
 * capacity from the tank size and the fill limit.
 */
using System;
using Newtonsoft.Json;
using DortaRia.Common.DB.Enums;

namespace DortaRia.Core.Work
{
  [Serializable()]
  public class Abladestelle
  {
    [JsonProperty]
    private int id;
    [JsonProperty]
    private string name;
    [JsonProperty]
    private string adresse;
    [JsonProperty]
    private string plz;
    [JsonProperty]
    private string ort;
    [JsonProperty]
    private string tankNr;
    [JsonProperty]
    private float tankgroesse;
    [JsonProperty]
    private float tankFuellGrenze;
    [JsonProperty]
    private string tankInfo;
    [JsonProperty]
    private int tankCheck;
    [JsonProperty]
    private GeoPos geoPos;
    [JsonProperty]
    private float maxGpsPointDist;

    /// <summary>
    /// The parameterless constructor is private, so it can only be reached from inside the class or
    /// through reflection, for example by a serializer.
    /// </summary>
    private Abladestelle() { }

    public Abladestelle(int aId, string aName, string aAdresse, string aPLZ, string aOrt, string aTankNr, float aTankgroesse, float aLatitude, float aLongitude, byte aGeoStatus, int aTankCheck, float tankFuellGrenze,
      string tankInfo, float maxGpsPointDist,  string taxGroup, string taxId, string barcode, int ullageChartProfileId, int customerPos, DippingType? dippingType)
    {
      id = aId;
      name = aName;
      adresse = aAdresse;
      plz = aPLZ;
      ort = aOrt;
      tankNr = aTankNr;
      tankgroesse = aTankgroesse;
      tankCheck = aTankCheck;
      this.tankFuellGrenze = tankFuellGrenze;
      this.tankInfo = tankInfo;
      TaxGroup = taxGroup;
      TaxId = taxId;
      // The three separate coordinate arguments become one GeoPos object, and only that object is
      // kept.
      geoPos = new GeoPos(aLatitude, aLongitude, aGeoStatus);
      this.maxGpsPointDist = maxGpsPointDist;
      Barcode = barcode;
      UllageChartProfileID = ullageChartProfileId;
      CustomerPos = customerPos;
      DippingType = dippingType;
    }

    public int ID
    {
      get { return id;  }
    }

    public string Name
    {
      get { return name;  }
    }

    public string Adresse
    {
      get { return adresse; }
    }

    public string PLZ
    {
      get { return plz; }
    }

    public string Ort
    {
      get { return ort; }
    }

    public string TankNr
    {
      get { return tankNr; }
    }

    public float TankGroesse
    {
      get { return tankgroesse; }
    }

    public string TankInfo
    {
      get { return tankInfo;  }
    }

    public float TankFuellGrenze
    {
      get { return tankFuellGrenze;  }
    }

    public GeoPos GeoPosition
    {
      get { return geoPos; }
    }
    public int TankCheck
    {
      get { return tankCheck;  }
    }

    public float MaxGpsPointDist
    {
      get { return maxGpsPointDist;  }
    }

    public string TaxGroup { get;set;}

    public string TaxId { get;set;}

    /// <summary>
    /// A fill limit of 0 means the tank has no limit, so the full size is used. A value up to 100
    /// is read as a percentage, so size 20000 with limit 95 gives 20000 * 0.95 = 19000. A value
    /// above 100 is read as an absolute amount, so 18500 gives 18500.
    /// </summary>
    public float TankFillLimit => TankFuellGrenze != 0 ? TankFuellGrenze <= 100 ? TankGroesse * (TankFuellGrenze / 100) : TankFuellGrenze : TankGroesse;
    public string Barcode { get; set; }

    /// <summary>
    /// The setter is private but marked [JsonProperty], so only the constructor and the JSON
    /// serializer assign this value.
    /// </summary>
    [JsonProperty]
    public int UllageChartProfileID { get; private set; }
    public int CustomerPos { get; set; }

    public DippingType? DippingType { get; set; }
  }
}
