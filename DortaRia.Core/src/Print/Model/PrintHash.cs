using System.Collections.Generic;
using DortaRia.Core.DB;
using DortaRia.Core.Print.Extensions;
using DortaRia.Core.Print.Text;
using DortaRia.Core.Work;

namespace DortaRia.Core.Print.Model
{
    /// <summary>
    /// Keywords of a stock-taking print: device, session and tour, the place counted (a customer or
    /// a load location) and the company the document is printed for.
    /// </summary>
    public class PrintHash
    {
        private readonly FahrverkDB _db;

        public PrintHash(FahrverkDB db)
        {
            _db = db;
        }

        /// <summary>A new hash for the given customer or load location (null or ID 0 for none).</summary>
        public Dictionary<string, KeywordAttributes> RefreshData(IWorkContext context, Customer customer, LoadLocation? loadLocation)
        {
            var hash = new Dictionary<string, KeywordAttributes>();
            hash.SetEntry(HashKeywords.DeviceId, _db.GetDeviceID());
            hash.SetEntry(HashKeywords.SessionId, _db.GetSessID());
            hash.SetEntry(HashKeywords.TourId, context?.DB?.activeData?.TourId ?? 0);

            FirmenData company = null;
            if (customer != null)
            {
                company = PrintDb.GetPrintCompanyData(_db, customer, 0, 0);
                hash.SetEntry(HashKeywords.StocktakeNo, customer.Nr);
                hash.SetEntry(HashKeywords.StocktakeName, customer.Name1);
                hash.SetEntry(HashKeywords.StocktakeName2, customer.Name2);
                hash.SetEntry(HashKeywords.StocktakeAddress, customer.Adr);
                hash.SetEntry(HashKeywords.StocktakePostCodeAndCity, $"{customer.Plz} {customer.Ort}".Trim());
            }

            if (loadLocation is LoadLocation location && location.ID != 0)
            {
                company = company ?? _db.Company.GetFirmenDetails(location.FirmenID);
                hash.SetEntry(HashKeywords.LoadLocationNo, location.Nr);
                hash.SetEntry(HashKeywords.LoadLocationName, location.Name1);
                hash.SetEntry(HashKeywords.LoadLocationAddress, location.Adr);
                hash.SetEntry(HashKeywords.LoadLocationPostCode, location.Plz);
                hash.SetEntry(HashKeywords.LoadLocationCity, location.Ort);
                // A load location is the counted place only when no customer is.
                hash.AddEntry(HashKeywords.StocktakeNo, location.Nr);
                hash.AddEntry(HashKeywords.StocktakeName, location.Name1);
                hash.AddEntry(HashKeywords.StocktakeName2, location.Name2);
                hash.AddEntry(HashKeywords.StocktakeAddress, location.Adr);
                hash.AddEntry(HashKeywords.StocktakePostCodeAndCity, $"{location.Plz} {location.Ort}".Trim());
            }

            if (company != null)
                hash.AddCompanyData(company);

            return hash;
        }
    }
}
