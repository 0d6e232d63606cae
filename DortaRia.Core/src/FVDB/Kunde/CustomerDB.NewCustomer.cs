/*
 * Finds the customer that new customers start from: it reads every default customer row, prefers
 * one from the device's company, falls back to the first row, and loads that customer's details.
 */
using DortaRia.Common.DB.Enums;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.Work;

namespace DortaRia.Core.FVDB.Kunde
{
    public partial class CustomerDb
    {
        /// <summary>
        /// The customer a new customer entered on the device starts from: the default customer the
        /// server sends (import type DefaultKunde), the device company's first; null without one.
        /// </summary>
        public Customer GetNewCustomerTemplate()
        {
            // Without a registered device info the id is 0, so only a default customer with
            // company 0 counts as the device's.
            int companyId = FvRegistry.Resolve<KfzDeviceInfo>()?.FirmenID ?? 0;
            var candidates = new List<(int id, int pos, int firmenId)>();
            using (var select = CreateSelect())
            {
                select.SELECT(tKunde.id, tKunde.pos, tKunde.firmenID);
                select.WHERE().EQUAL(tKunde.importTyp, (byte)KundeImportTyp.DefaultKunde);
                // This order decides which row becomes candidates[0], the fallback.
                select.ORDERBY(new Enum[] { tKunde.id, tKunde.pos }, true);
                using (var reader = select.Do())
                {
                    while (reader.Read())
                        candidates.Add((reader.GetInt32(tKunde.id, 0), reader.GetInt32(tKunde.pos, 0), reader.GetInt32(tKunde.firmenID, 0)));
                }
            }

            if (candidates.Count == 0)
                return null;
            var template = candidates.FirstOrDefault(c => c.firmenId == companyId);
            // With no match FirstOrDefault yields (0, 0, 0), which equals default.
            if (template == default)
                template = candidates[0];
            // The company is null when FirmenListe is not registered or does not know the id.
            return getKundenDetails(template.id, template.pos, FvRegistry.Resolve<FirmenListe>()?.GetFirma(template.firmenId));
        }
    }
}
