/*
 * Reads a single bank connection record (bank number, name, holder, account number, BIC, IBAN),
 * either through the company that references it or directly by its own id. Both lookups open a
 * select through SQLCommandBuilderHelper on the connection from the injected IDBManager. Each
 * reads at most the first row and maps it into a new BankVerbindung. They return null when no row
 * matches or when a DbException occurs, and that exception is logged rather than rethrown.
 */
using DortaRia.Common.MobileLogging;
using DortaRia.Core.DB;
using DortaRia.Core.FVDB.DBStructure;
using static DortaRia.Core.FVDB.DBStructure.DBManageTable;
using DortaRia.Core.FVDB.SQL;
using DortaRia.Core.Work;

namespace DortaRia.Core.FVDB.Bank
{
    public class BankDB
    {
        /// <summary>
        /// Provides the connection for every query; it is set once in the constructor.
        /// </summary>
        private readonly IDBManager dbManager;

        /// <param name="dbManager">The <see cref="IDBManager"/> for accessing the database</param>
        public BankDB(IDBManager dbManager)
        {
            this.dbManager = dbManager;
        }

        /// <summary>
        /// Joins the bank connection table to the company table on the company's bankverbID. A
        /// company without a matching bank connection yields null. Example: firmenID 7 returns the
        /// bank connection whose id equals the bankverbID stored on company 7.
        /// </summary>
        public BankVerbindung GetBankVerbindungFromFirma(int firmenID)
        {
            BankVerbindung bankVerbindung = null;
            var conn = dbManager.GetDBConnection();
            try
            {
                using (var cmd = SQLCommandBuilderHelper.GetSelect(conn, null))
                {
                    cmd.SelectJoints(tBankverbindung.id, tBankverbindung.bankNr, tBankverbindung.bankName, tBankverbindung.inhaber, tBankverbindung.kontoNr, tBankverbindung.bic, tBankverbindung.iban);
                    cmd.JOIN(DBTables.tBankverbindung, Join.Inner, DBTables.tFirma).EQUAL(tBankverbindung.id, tFirma.bankverbID);
                    cmd.WHERE().EQUAL(tFirma.id, firmenID);
                    using (var reader = cmd.Do())
                    {
                        // Only the first row is mapped; any further rows are ignored.
                        if (reader.Read())
                        {
                            // Each value is requested by its column identifier rather than by
                            // position, so the read order need not follow the select list, where
                            // bic comes before iban.
                            var id = reader.GetInt32(tBankverbindung.id);
                            var bankNr = reader.GetString(tBankverbindung.bankNr);
                            var bankName = reader.GetString(tBankverbindung.bankName);
                            var inhaber = reader.GetString(tBankverbindung.inhaber);
                            var kontoNr = reader.GetString(tBankverbindung.kontoNr);
                            var iban = reader.GetString(tBankverbindung.iban);
                            var bic = reader.GetString(tBankverbindung.bic);

                            bankVerbindung = new BankVerbindung()
                            {
                                BankName = bankName,
                                BankNr = bankNr,
                                ID = id,
                                Inhaber = inhaber,
                                KontoNr = kontoNr,
                                Iban = iban,
                                Bic = bic,
                            };
                        }
                    }
                }
            }
            catch (System.Data.Common.DbException ex)
            {
                Log.Error(ex);
            }
            // Null here means either no match or a logged database error, and callers cannot tell
            // the two apart.
            return bankVerbindung;
        }
        /// <summary>
        /// Looks up the bank connection by its own id without touching the company table. It
        /// returns null when the id does not exist or the query fails.
        /// </summary>
        public BankVerbindung GetBankVerbindungFromBank(int bankVerbId)
        {
            BankVerbindung bankVerbindung = null;
            var conn = dbManager.GetDBConnection();
            try
            {
                using (var cmd = SQLCommandBuilderHelper.GetSelect(conn, null))
                {
                    cmd.SELECT(tBankverbindung.id, tBankverbindung.bankNr, tBankverbindung.bankName, tBankverbindung.inhaber, tBankverbindung.kontoNr, tBankverbindung.bic, tBankverbindung.iban);
                    cmd.WHERE().EQUAL(tBankverbindung.id, bankVerbId);
                    using (var reader = cmd.Do())
                    {
                        // As in the company lookup, at most one row is read, so duplicate ids
                        // would still produce a single result.
                        if (reader.Read())
                        {
                            var id = reader.GetInt32(tBankverbindung.id);
                            var bankNr = reader.GetString(tBankverbindung.bankNr);
                            var bankName = reader.GetString(tBankverbindung.bankName);
                            var inhaber = reader.GetString(tBankverbindung.inhaber);
                            var kontoNr = reader.GetString(tBankverbindung.kontoNr);
                            var iban = reader.GetString(tBankverbindung.iban);
                            var bic = reader.GetString(tBankverbindung.bic);

                            bankVerbindung = new BankVerbindung()
                            {
                                BankName = bankName,
                                BankNr = bankNr,
                                ID = id,
                                Inhaber = inhaber,
                                KontoNr = kontoNr,
                                Iban = iban,
                                Bic = bic,
                            };
                        }
                    }
                }
            }
            catch (System.Data.Common.DbException ex)
            {
                Log.Error(ex);
            }
            return bankVerbindung;
        }
    }
}
