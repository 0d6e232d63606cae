/*
 * Reads and writes the customers' unloading points in tAbladestelle. Every public lookup passes a
 * filter callback to one private Load, which selects a fixed column list, lets the callback fill
 * the WHERE clause, orders by tank number then id, and maps each row to an Abladestelle. Lookups
 * that need a single point take the first item of that list. SetBarcode updates one row keyed by
 * customer, position and id, and SaveNewUnloadPoint takes one above the table's highest id as the
 * new id before inserting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.DB;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.SQL;
using DortaRia.Core.Work;

namespace DortaRia.Core.FVDB
{
    /// <summary>The unloading points (tanks) of the customers (tAbladestelle).</summary>
    public class UnloadPointDb : DbBase
    {
        private readonly SVZ.SVZ _svz;

        public UnloadPointDb(IDBManager dbManager, SVZ.SVZ svz) : base(dbManager)
        {
            _svz = svz;
        }

        /// <summary>
        /// Load reads each value back by column, not by position, so a column added here also needs
        /// a matching reader call there.
        /// </summary>
        private static readonly Enum[] Columns =
        {
            tAbladestelle.id, tAbladestelle.Name, tAbladestelle.Adresse, tAbladestelle.PLZ, tAbladestelle.Ort, tAbladestelle.tanknr,
            tAbladestelle.tankgroesse, tAbladestelle.latitude, tAbladestelle.longitude, tAbladestelle.geoStatus, tAbladestelle.tankCheck,
            tAbladestelle.tankFuellgrenze, tAbladestelle.tankInfo, tAbladestelle.maxGpsPointDist, tAbladestelle.taxGroup,
            tAbladestelle.taxID, tAbladestelle.barcode, tAbladestelle.ullageChartProfileID, tAbladestelle.kundenPos,
        };

        /// <summary>Unloading points of the customer filtered by the condition, in tank number order.</summary>
        private List<Abladestelle> Load(Action<SQLWhere> filter)
        {
            var result = new List<Abladestelle>();
            try
            {
                using (var select = CreateSelect())
                {
                    select.SELECT(Columns);
                    // The callback receives an empty WHERE clause and must write the whole
                    // condition; every caller starts with the customer id.
                    filter(select.WHERE());
                    // Ties on tank number are broken by id, so the order is the same on every
                    // call.
                    select.ORDERBY(new Enum[] { tAbladestelle.tanknr, tAbladestelle.id }, true);
                    using (var reader = select.Do())
                    {
                        while (reader.Read())
                        {
                            // Numeric nulls become 0 and text nulls become an empty string, except
                            // tax group, tax id and barcode, which stay null. The last constructor
                            // argument is always null.
                            result.Add(new Abladestelle(reader.GetInt32(tAbladestelle.id, 0), reader.GetString(tAbladestelle.Name, ""),
                                reader.GetString(tAbladestelle.Adresse, ""), reader.GetString(tAbladestelle.PLZ, ""),
                                reader.GetString(tAbladestelle.Ort, ""), reader.GetString(tAbladestelle.tanknr, ""),
                                reader.GetFloat(tAbladestelle.tankgroesse, 0), reader.GetFloat(tAbladestelle.latitude, 0),
                                reader.GetFloat(tAbladestelle.longitude, 0), reader.GetByte(tAbladestelle.geoStatus, 0),
                                reader.GetInt32(tAbladestelle.tankCheck, 0), reader.GetFloat(tAbladestelle.tankFuellgrenze, 0),
                                reader.GetString(tAbladestelle.tankInfo, ""), reader.GetFloat(tAbladestelle.maxGpsPointDist, 0),
                                reader.GetString(tAbladestelle.taxGroup, null), reader.GetString(tAbladestelle.taxID, null),
                                reader.GetString(tAbladestelle.barcode, null), reader.GetInt32(tAbladestelle.ullageChartProfileID, 0),
                                reader.GetInt32(tAbladestelle.kundenPos, 0), null));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // After an error, the rows read so far are returned, so callers get a partial or
                // empty list instead of an exception.
                Log.Error(e);
            }

            return result;
        }

        /// <summary>The customer's unloading points; with allOfBillingCustomer those of every position of the customer.</summary>
        public List<Abladestelle> GetAbladeDetails(Customer customer, bool allOfBillingCustomer) =>
            Load(w =>
            {
                // Without allOfBillingCustomer only the customer's own position matches; with it,
                // every position under that customer id matches.
                w.EQUAL(tAbladestelle.kundenID, customer.ID);
                if (!allOfBillingCustomer)
                    w.AND().EQUAL(tAbladestelle.kundenPos, customer.POS);
            });

        /// <summary>The unloading point a product line's tank number refers to (the unloading point's id).</summary>
        public Abladestelle GetAbladestelle(Customer customer, int tankNr, int unLoadPointCustomerPos) =>
            Load(w => w.EQUAL(tAbladestelle.kundenID, customer.ID).AND().EQUAL(tAbladestelle.kundenPos, unLoadPointCustomerPos)
                .AND().EQUAL(tAbladestelle.id, tankNr)).FirstOrDefault();

        /// <summary>The unloading point with this id, or the customer's first one without an id.</summary>
        public Abladestelle GetFirstAbladeDetails(Customer customer, int? abladeNr, int? customerPos = null) =>
            Load(w =>
            {
                // customerPos, when given, replaces the customer's own position, which lets a
                // caller find a tank kept under another position of the same customer.
                w.EQUAL(tAbladestelle.kundenID, customer.ID).AND().EQUAL(tAbladestelle.kundenPos, customerPos ?? customer.POS);
                // Without an id, every point of that position matches and the first one by tank
                // number is returned; the result is null if there are none.
                if (abladeNr != null)
                    w.AND().EQUAL(tAbladestelle.id, abladeNr.Value);
            }).FirstOrDefault();

        public int getAbladeCount(string kundenId, int kundenPos)
        {
            using (var select = CreateSelect())
            {
                select.SELECT(tAbladestelle.id);
                // The string id is parsed to an int to compare with the customer id, and only rows
                // of the given position are counted.
                select.WHERE().EQUAL(tAbladestelle.kundenID, int.Parse(kundenId)).AND().EQUAL(tAbladestelle.kundenPos, kundenPos);
                return select.ExecuteCount();
            }
        }

        /// <summary>Gives the tank the code scanned for it (an unknown code the driver picked the tank for).</summary>
        public void SetBarcode(int kundenId, int kundenPos, int id, string barcode)
        {
            using (var update = CreateUpdate(DBTables.tAbladestelle))
            {
                update.Set(tAbladestelle.barcode, barcode);
                update.SetCurrentDate(tAbladestelle.changeDate);
                // Customer, position and id together pick the row to update.
                update.SetCondition(tAbladestelle.kundenID, kundenId);
                update.SetCondition(tAbladestelle.kundenPos, kundenPos);
                update.SetCondition(tAbladestelle.id, id);
                update.Execute();
            }
        }

        /// <summary>Stores a tank added on the device (with its scanned code, if any) and returns its id (0 if it could not be stored).</summary>
        public int SaveNewUnloadPoint(int kundenId, int kundenPos, int artikelId, string tankNr, string name, string barcode = null)
        {
            try
            {
                int id;
                using (var cmd = CreateCommand())
                {
                    // The id runs across all customers, not per customer. For example, a highest
                    // id of 41 gives 42, and an empty table gives IFNULL 0 plus 1, which is 1.
                    cmd.CommandText = $"SELECT IFNULL(MAX({tAbladestelle.id}), 0) + 1 FROM {DBTables.tAbladestelle}";
                    id = Convert.ToInt32(cmd.ExecuteScalar());
                }

                using (var insert = CreateInsert(DBTables.tAbladestelle))
                {
                    insert.Set(tAbladestelle.kundenID, kundenId);
                    insert.Set(tAbladestelle.kundenPos, kundenPos);
                    insert.Set(tAbladestelle.id, id);
                    insert.Set(tAbladestelle.Name, name);
                    insert.Set(tAbladestelle.tanknr, tankNr);
                    insert.Set(tAbladestelle.artikelID, artikelId);
                    insert.Set(tAbladestelle.barcode, barcode);
                    insert.SetCurrentDate(tAbladestelle.changeDate);
                    // The insert must affect exactly one row; any failure in this method lands in
                    // the catch and returns 0, so 0 means the tank was not stored.
                    insert.Run(Utils.ExpectAffectedRows.ExactlyOne);
                }

                return id;
            }
            catch (Exception e)
            {
                Log.Error(e);
                return 0;
            }
        }
    }
}
