/*
 * Reads and writes rows of the new-customer table; each row holds a customer created or edited on
 * the device, together with the sale and version it was recorded for. SaveKundeNeuData inserts a
 * row inside the sale's transaction. GetKundeNeuData loads the row for a sale and version, and its
 * ref overload turns that row into a Customer marked as changed or new. IsKundeNeu and
 * GetNewCustomerNr use the ID sign convention to decide whether a sale refers to such a customer
 * and what number to show for it.
 */
using System.Data;
using System.Data.Common;
using DortaRia.Core.DB;
using DortaRia.Core.FVCommon;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.SQL;
using DortaRia.Core.FVServiceContracts;
using DortaRia.Core.Work;
using DortaRia.Core.Work.Concrete;
using DortaRia.Common.MobileLogging;

namespace DortaRia.Core.FVDB.Kunde
{
    /// <summary>
    /// Provides access to the customer_New table in the database.
    /// </summary>
    public class KundeNeuDB
    {
        private readonly IDBManager _dbManager;

        public KundeNeuDB()
        {
            _dbManager = FvRegistry.Resolve<IDBManager>();
        }

        public static bool IsKundeNeu(int kundenID, int kundenPos, int firmenID)
        {
            // A new customer is recognised by a negative ID with a positive position and company.
            // For example, (-3, 1, 5) is new, while (3, 1, 5) and (-3, 0, 5) are not.
            return (kundenID < 0) && (kundenPos > 0) && (firmenID > 0);
        }

        /// <summary>
        ///  Retrieves the data of the new customer belongig to the given sale/version.
        /// </summary>
        public KundeNeuInfo GetKundeNeuData(int verkaufID, int verkaufVersion)
        {
            // Stays null when no row matches, so callers must handle null.
            KundeNeuInfo result = null;
            var conn = _dbManager.GetDBConnection();
            try
            {
                using SQLSelect cmd = DBManageTable.SQLCommandBuilderHelper.GetSelect(conn);                
                cmd.SELECT(DBTables.tKundeNeu);
                SQLWhere where = cmd.WHERE();
                where.EQUAL(tKundeNeu.verkaufID, verkaufID);
                where.AND();
                where.EQUAL(tKundeNeu.verkaufVersion, verkaufVersion);
                using (SQLReader r = cmd.Do())
                {
                    if (r.Read())
                    {
                        // Each getter is given a fallback: -1 for the IDs and an empty string for
                        // the texts.
                        result = new KundeNeuInfo
                        {
                            KundenID = r.GetInt32(tKundeNeu.kundenID, -1),
                            KundenPos = r.GetInt32(tKundeNeu.kundenPos, -1),
                            Nr = r.GetString(tKundeNeu.Nr, ""),
                            Name1 = r.GetString(tKundeNeu.Name1, ""),
                            Name2 = r.GetString(tKundeNeu.Name2, ""),
                            Name3 = r.GetString(tKundeNeu.Name3, ""),
                            Adr = r.GetString(tKundeNeu.adr, ""),
                            Ort = r.GetString(tKundeNeu.ort, ""),
                            Plz = r.GetString(tKundeNeu.plz, ""),
                            Info = r.GetString(tKundeNeu.info, "")
                        };
                    }
                    // A second row is only logged; the first row's data is still returned.
                    if (r.Read())
                    {
                        Log.Error(GetType().Name + ".GetKundeNeuData: " + "Query returned multiple customers, but there should only be one.");
                    }
                }
            }            
            catch (DbException exc)
            {
                // Database errors are logged rather than thrown. If the failure comes before the
                // first row is read, null is returned.
                Log.Error(exc);
            }                        
            return result;
        }

        /// <summary>
        /// Stores the customer entered on the device (new or changed) with the sale/version made for it, in the
        /// sale's transaction.
        /// </summary>
        public void SaveKundeNeuData(Customer cust, int verkaufID, int verkaufVersion, int deviceID, IDbTransaction transaction)
        {
            using (var insert = new SqlInsert(transaction.Connection, DBTables.tKundeNeu))
            {
                // Binding to the caller's transaction means the row is committed or rolled back
                // together with the sale.
                insert.SetTransaction(transaction);
                insert.Set(tKundeNeu.verkaufID, verkaufID);
                insert.Set(tKundeNeu.verkaufVersion, verkaufVersion);
                insert.Set(tKundeNeu.deviceID, deviceID);
                insert.Set(tKundeNeu.kundenID, cust.ID);
                insert.Set(tKundeNeu.kundenPos, cust.POS);
                insert.Set(tKundeNeu.Nr, cust.Nr);
                insert.Set(tKundeNeu.Name1, cust.Name1);
                insert.Set(tKundeNeu.Name2, cust.Name2);
                insert.Set(tKundeNeu.Name3, cust.Name3);
                insert.Set(tKundeNeu.adr, cust.Adr);
                insert.Set(tKundeNeu.ort, cust.Ort);
                insert.Set(tKundeNeu.plz, cust.Plz);
                insert.Set(tKundeNeu.info, cust.KundenInfo);
                // changeDate is set to the current date rather than to a value from the caller.
                insert.SetCurrentDate(tKundeNeu.changeDate);
                insert.Run();
            }
        }

        /// <summary>
        /// Retrieves the data of the new customer belongig to the given sale/version and initializes the given customer object in order to represent the new customer.
        /// </summary>
        public void GetKundeNeuData(ref Customer cust, int verkaufID, int verkaufVersion)
        {
            KundeNeuInfo info = GetKundeNeuData(verkaufID, verkaufVersion);
            if (null == info)
            {
                return;
            }
            // A positive ID and position mean an existing customer edited on the device. Anything
            // else, such as the negative IDs IsKundeNeu checks for, marks the customer as new.
            if ((info.KundenID > 0) && (info.KundenPos > 0))
            {
                cust.SetCustChange();
            }
            else
            {
                cust.SetCustNew();
            }
            // Both branches then overwrite the customer's name and address data with the stored
            // values.
            cust.SetNewCustData(info.Nr, info.Name1, info.Name2, info.Name3, info.Adr, info.Ort, info.Plz, info.Info);
        }

        public string GetNewCustomerNr(int vers, int saleId, int firmId, int custId, int custPos)
        {
            string result = "";
            // Sales for regular customers get an empty string without a database read.
            if (!IsKundeNeu(custId, custPos, firmId))
            {
                return "";
            }
            KundeNeuInfo info = GetKundeNeuData(saleId, vers);
            // The localized new-customer label is the fallback when no row exists or the row has
            // no number. A stored number such as K-1001 replaces it.
            result = Dortaria.TextMessage.TextMsgNg.FahrverkDB_searchVerkBeleg_NewCustomer;

            if (null == info)
            {
                return result + "";
            }

            if (!string.IsNullOrEmpty(info.Nr))
            {
                result = info.Nr;
            }

            return result;
        }
    }

    /// <summary>
    /// Contains the new customer data.
    /// </summary>
    public class KundeNeuInfo
    {
        public int KundenID { set; get; }
        public int KundenPos { set; get; }

        public string Nr { set; get; }

        public string Name1 { set; get; }
        public string Name2 { set; get; }
        public string Name3 { set; get; }

        public string Adr { set; get; }
        public string Plz { set; get; }
        public string Ort { set; get; }

        public string Info { set; get; }
        public string GetPLZOrt()
        {
            // Builds the combined postal code and city line through AddressConverter.
            return AddressConverter.GetCityAddressLine(Plz, Ort);
        }
    }
}
