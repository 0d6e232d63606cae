/*
 * Holds the in-memory form of a measurement set (header plus numbered detail rows) and small
 * holders for the address and print data that go with it. Messdaten and MessdatenDetails each pair
 * a static ConfigureSqlColumns, which adds their columns to an SQLSelect, with FillData, which
 * copies one reader row into properties using the same column enums. Details join a header only
 * through Add, which numbers them in insertion order. MessdatenDB writes these objects to the
 * database and reads them back, and MsPrintInfo bundles one set with its loading and sale address
 * info.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DortaRia.Common.DB.Enums;
using DortaRia.Core.FVDB.DBEnum;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.SQL;

namespace DortaRia.Core.FVDB.Messdaten
{
    /// <summary>
    /// Header row of a measurement set. FillData never touches Details, so a loaded header starts
    /// with the empty list from the constructor and gets its rows through Add.
    /// </summary>
    [Serializable]
    public class Messdaten : ISqlFillable
    {
        /// <summary>
        /// Nullable because a new set has no id yet; MessdatenDB.Store returns the new id but does
        /// not write it back into this property.
        /// </summary>
        public int? ID { get; set; }
        public string ReceiptID { get; set; }
        public int TourID { get; set; }
        public int? VerkaufID { get; set; }
        public int? LadeID { get; set; }
        public int? LadeIDVon { get; set; }
        public MesssystemType MsTyp { get; set; }
        public string DeliveryNoteNumber { get; set; }

        /// <summary>
        /// Register to which this messdatenset belongs
        /// </summary>
        public int? RegisterID { get; set; }
        public List<MessdatenDetails> Details { get; set; }

        public Messdaten()
        {
            this.Details = new List<MessdatenDetails>();
        }

        /// <summary>
        /// Appends a detail and numbers it within this set.
        /// </summary>
        public void Add(MessdatenDetails detail)
        {
            // The number is Count + 1 taken before the append, so the first detail gets 1 and the
            // third gets 3. Any value already on the detail is overwritten. Removing items from
            // Details directly and then adding again can repeat a number.
            detail.MessDatenEintrag = Details.Count + 1;
            this.Details.Add(detail);
        }

        /// <summary>
        /// Lists only the header columns FillData reads; deviceID, sessID and changeDate are left
        /// out.
        /// </summary>
        public static void ConfigureSqlColumns(SQLSelect cmd)
        {
            cmd.SELECT(
                tMessdaten.id,
                tMessdaten.receiptID,
                tMessdaten.typ,
                tMessdaten.tourID,
                tMessdaten.ladeID,
                tMessdaten.ladeIDVon,
                tMessdaten.deliveryNoteNumber,
                tMessdaten.registerID,
                tMessdaten.verkaufID
                );
        }

        /// <summary>
        /// ID and the optional links read as nullable ints. TourID and the typ column are read as
        /// plain ints, and typ is cast to MesssystemType with no range check.
        /// </summary>
        public void FillData(SQLReader reader)
        {
            ID = reader.GetValueOrNull<int>(tMessdaten.id);
            ReceiptID = reader.GetString(tMessdaten.receiptID);
            TourID = reader.GetInt32(tMessdaten.tourID);
            VerkaufID = reader.GetValueOrNull<int>(tMessdaten.verkaufID);
            LadeID = reader.GetValueOrNull<int>(tMessdaten.ladeID);
            LadeIDVon = reader.GetValueOrNull<int>(tMessdaten.ladeIDVon);
            MsTyp = (MesssystemType)reader.GetInt32(tMessdaten.typ);
            DeliveryNoteNumber = reader.GetString(tMessdaten.deliveryNoteNumber);
            RegisterID = reader.GetValueOrNull<int>(tMessdaten.registerID);
        }
    }

    [Serializable]
    public class MessdatenDetails : ISqlFillable
    {
        public int MessdatenId { get; set; }

        public int SessId { get; set; }

        public int MessDatenEintrag { get; set; }

        public int? ArtID { get; set; }

        public string ArtNr { get; set; }

        public decimal Menge { get; set; }

        public string MengenEinheit { get; set; }
        public MessdatendetailsTyp MsDetailTyp { get; set; }

        public decimal? Preis { get; set; }

        public decimal? AvgTemp { get; set; }

        public decimal? Volumen15Grad { get; set; }

        public decimal? Dichte15Grad { get; set; }

        public DateTime? StartDate { get; set; }

        public DateTime? EndDate { get; set; }

        public int? VerkaufsEintrag { get; set; }

        public int? ArtIDVon { get; set; }

        public string ArtNrVon { get; set; }

        public decimal? GrossQuantity { get; set; }

        public decimal? EndTotalizer { get; set; }

        public string RegisterProductName { get; set; }

        /// <summary>
        /// Selects the whole details table rather than naming columns.
        /// </summary>
        public static void ConfigureSqlColumns(SQLSelect cmd)
        {
            cmd.SELECT(DBStructure.DBTables.tMessdatendetails);
        }

        /// <summary>
        /// EndTotalizer and RegisterProductName are not read here, so after loading they keep their
        /// defaults (null).
        /// </summary>
        public void FillData(SQLReader reader)
        {
            MessdatenId = reader.GetInt32(tMessdatendetails.messdatenID);
            SessId = reader.GetInt32(tMessdatendetails.sessID);
            MessDatenEintrag = reader.GetInt32(tMessdatendetails.eintrag);
            ArtID = reader.GetValueOrNull<int>(tMessdatendetails.artID);
            ArtNr = reader.GetString(tMessdatendetails.artnr);
            Menge = reader.GetDecimal(tMessdatendetails.menge);
            MengenEinheit = reader.GetString(tMessdatendetails.mengenEinheit);
            // The stored int is cast straight to MessdatendetailsTyp with no range check.
            MsDetailTyp = (MessdatendetailsTyp)reader.GetInt32(tMessdatendetails.msType);
            Preis = reader.GetValueOrNull<decimal>(tMessdatendetails.preis);
            AvgTemp = reader.GetValueOrNull<decimal>(tMessdatendetails.avgTemp);
            Volumen15Grad = reader.GetValueOrNull<decimal>(tMessdatendetails.volumen15Grad);
            Dichte15Grad = reader.GetValueOrNull<decimal>(tMessdatendetails.dichte15Grad);
            StartDate = reader.GetValueOrNull<DateTime>(tMessdatendetails.startDate);
            EndDate = reader.GetValueOrNull<DateTime>(tMessdatendetails.endDate);
            VerkaufsEintrag = reader.GetValueOrNull<int>(tMessdatendetails.verkaufseintrag);
            ArtIDVon = reader.GetValueOrNull<int>(tMessdatendetails.artIDVon);
            ArtNrVon = reader.GetString(tMessdatendetails.artnrVon);
            GrossQuantity = reader.GetValueOrNull<decimal>(tMessdatendetails.grossQuantity);
        }
    }

    public class MsVerkaufsInfo
    {
        public string BestellNr { get; set; }
        public int VerkFirmenID { get; set; }
        public int VerkDruckVers { get; set; }
        public int VerkaufsID { get; set; }
        public int KundenID { get; set; }
        public int KundenPos { get; set; }
        public string Nr { get; set; }
        public string Name1 { get; set; }
        public string Adresse { get; set; }
        public string PLZ { get; set; }
        public string Ort { get; set; }

        /// <summary>
        /// Builds the city line from the postal code and city, passing fixed values for the
        /// remaining arguments.
        /// </summary>
        public string GetPLZOrt()
        {
            return FVCommon.AddressConverter.GetCityAddressLine(PLZ, Ort, 0, null, 0);

        }
    }

    public class MsBeladeInfo
    {
        public int LoadLocID { get; set; }
        public string Nr { get; set; }
        public string Name1 { get; set; }
        public string Adresse { get; set; }
        public string PLZ { get; set; }
        public string Ort { get; set; }

        public string GetPLZOrt()
        {
            return FVCommon.AddressConverter.GetCityAddressLine(PLZ, Ort, 0, null, 0);
        }
    }

    /// <summary>
    /// Groups one measurement set with its loading-location and sale/customer info so they can be
    /// passed around together.
    /// </summary>
    public class MsPrintInfo
    {
        public Messdaten MsDaten { get; set; }
        public MsBeladeInfo BeladeInfo { get; set; }
        public MsVerkaufsInfo VerkaufInfo { get; set; }
    }
}
