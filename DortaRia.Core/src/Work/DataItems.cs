using System;
using System.Collections.Generic;
using System.Linq;
using DortaRia.Core.FVDB.Helper;

namespace DortaRia.Core.Work
{
    /// <summary>A tank of a load location (tLoadLocationTank) with its product.</summary>
    public class BulkPlantTank : FVDB.SQL.ISqlFillable
    {
        public int ID { get; set; }
        public int LoadLocationID { get; set; }
        public string TankID { get; set; }
        public int ArtikelID { get; set; }
        public string ProductShortName { get; set; }
        public string Barcode { get; set; }
        public DateTime ChangeDate { get; set; }

        public void FillData(FVDB.SQL.SQLReader reader)
        {
            ID = reader.GetInt32(FVDB.DBStructure.tLoadLocationTank.id, 0);
            LoadLocationID = reader.GetInt32(FVDB.DBStructure.tLoadLocationTank.loadLocationID, 0);
            TankID = reader.GetString(FVDB.DBStructure.tLoadLocationTank.tankID, "");
            ArtikelID = reader.GetInt32(FVDB.DBStructure.tLoadLocationTank.artikelID, 0);
            Barcode = reader.GetString(FVDB.DBStructure.tLoadLocationTank.barcode, "");
            ChangeDate = reader.GetDateTime(FVDB.DBStructure.tLoadLocationTank.changeDate, DateTime.MinValue);
        }
    }

    /// <summary>A unit conversion factor (tFaktor) of an article.</summary>
    public class Umrechnungsfaktor
    {
        public Umrechnungsfaktor(int id, decimal faktor, string einheit, int kundenKennz, decimal? temperatur)
        {
            ID = id;
            Faktor = faktor;
            Einheit = einheit;
            KundenKennz = kundenKennz;
            Temperatur = temperatur;
        }

        public int ID { get; }
        public decimal Faktor { get; }
        public string Einheit { get; }
        public int KundenKennz { get; }
        public decimal? Temperatur { get; }
    }

    /// <summary>An article kept in a customer's depot (tKundeDepot) with the quantity there.</summary>
    public class ArticleDepot
    {
        public int ArtID { get; set; }
        public string ArtNr { get; set; }
        public string Bez { get; set; }
        public string KurzBez { get; set; }
        public int MengeIst { get; set; }
        public int? MengeMax { get; set; }
    }

    /// <summary>
    /// Configurations made for one customer company: they apply when a company of the device
    /// carries that name.
    /// </summary>
    public static class SpecialCompanyConfigNames
    {
        public static bool IsActive(string name) =>
            FvRegistry.Resolve<FirmenListe>()?.Firmen.Values.Any(f =>
                (f.Name ?? "").IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0) == true;
    }
}

namespace DortaRia.Core.Utils
{
    public static class SpecialCompanyConfig
    {
        public static bool Fenlelix => Work.SpecialCompanyConfigNames.IsActive(nameof(Fenlelix));
        public static bool Sytator => Work.SpecialCompanyConfigNames.IsActive(nameof(Sytator));
        public static bool Total => Work.SpecialCompanyConfigNames.IsActive(nameof(Total));
    }
}

namespace DortaRia.Core.Work.Articles
{
    /// <summary>The depot quantity of an article at a customer position from a date (tKundeDepot).</summary>
    public class KundeDepotInfo
    {
        public int CustomerPos { get; set; }
        public DateTime FromDate { get; set; }
        public int MengeIst { get; set; }
        public int? MengeMax { get; set; }
        public decimal? Price { get; set; }
    }
}

namespace DortaRia.Core.FVDB.Artikel
{
    /// <summary>An order line whose product is replaced by another one (tArtikelUmwandlung).</summary>
    public class OrderProductTransformation
    {
        public OrderProductTransformation(int orderPos, int oldProductId, int newProductId)
        {
            OrderPos = orderPos;
            OldProductId = oldProductId;
            NewProductId = newProductId;
        }

        public int OrderPos { get; }
        public int OldProductId { get; }
        public int NewProductId { get; }
    }
}

namespace DortaRia.Core.FVDB.Messsystem
{
    /// <summary>An article as the meter register knows it, with its stock.</summary>
    public class MessArticle
    {
        public int ArtID { get; set; }
        public string ArtKurzBez { get; set; }
        public string ArtMSKurzBez { get; set; }
        public string ArtMSNr { get; set; }
        public int FaktorID { get; set; }
        public decimal Lagerstand { get; set; }
    }

    /// <summary>The articles of the orders to send to the meter register, each with its order.</summary>
    public class MSBestellungen : List<(MSArticle article, int bestellId)>
    {
        public void Add(MSArticle article, int bestellId) => Add((article, bestellId));
    }
}

namespace DortaRia.Core.FVDB.Kunde
{
    /// <summary>Kind of a customer's product list entry (tKundeArtikelWhiteList.typ).</summary>
    public enum AdjustmentReason
    {
        Count = 1,
        Weight = 2
    }

    /// <summary>Customers that must not get a product (tKundeArtikelBlackList).</summary>
    public class KundeArtikelBlackListDB
    {
        public List<(int kundenId, int kundenPos)> GetBlacklistedCustomersForProduct(int artikelId)
        {
            var result = new List<(int, int)>();
            using (var select = DBStructure.DBManageTable.SQLCommandBuilderHelper.GetSelect(CoreDb.GetDBConnection()))
            {
                select.SELECT(DBStructure.tKundeArtikelBlackList.kundenID, DBStructure.tKundeArtikelBlackList.kundenPos);
                select.WHERE().EQUAL(DBStructure.tKundeArtikelBlackList.artikelID, artikelId);
                using (var reader = select.Do())
                {
                    while (reader.Read())
                        result.Add((reader.GetInt32(DBStructure.tKundeArtikelBlackList.kundenID, 0),
                            reader.GetInt32(DBStructure.tKundeArtikelBlackList.kundenPos, 0)));
                }
            }

            return result;
        }
    }
}

namespace DortaRia.Core.FVCommon
{
    /// <summary>Kind of a stored signature (tSignatur.typ).</summary>
    public enum SignaturType
    {
        Dokument = 1,
        SafetyCheck = 2
    }
}

namespace DortaRia.Core.FVDB.Localize
{
    public static class DefaultValues
    {
        /// <summary>Shown where a name is not known.</summary>
        public const string Unknown = "?";
    }
}
