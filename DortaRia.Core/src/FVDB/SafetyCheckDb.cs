/*
 * Keeps the device's safety check lists and the answers given to them. SafetyCheckDb rebuilds
 * tSafetyCheck by joining the texts to their assignments, then reads the items of one group for
 * the screens. SafetyResultDb stores an answered list in one transaction as a result row, one part
 * row per item and an optional signature, and then journals it in the GPS log. The Save wrappers
 * decide which ids each kind of check stores as its object and as its extra reference, and the
 * returned SavedSafetyResult carries what is needed to find the stored result again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DortaRia.Common.DB.Enums;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.DB;
using DortaRia.Core.FVDB.DBEnum;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.FVDB.SQL;
using DortaRia.Core.Utils;

namespace DortaRia.Core.FVDB
{
    /// <summary>
    /// The safety check lists: tSafetyCheck is built from the texts (tSafetyCheckTxt) and their
    /// assignment to groups and objects (tSafetySum), and read per group, object and company.
    /// </summary>
    public class SafetyCheckDb : DbBase
    {
        public SafetyCheckDb(IDBManager dbManager) : base(dbManager)
        {
        }

        /// <summary>Rebuilds tSafetyCheck from the current texts; false if that failed.</summary>
        public bool generatetSafetyCheck()
        {
            var conn = Connection;
            using (var transaction = conn.BeginTransaction())
            {
                try
                {
                    using (var cmd = conn.CreateCommand())
                    {
                        cmd.Transaction = transaction;
                        // Deleting and inserting inside one transaction means a failure rolls back
                        // to the previous list instead of leaving the table empty or half built.
                        cmd.CommandText = $"DELETE FROM {DBTables.tSafetyCheck}";
                        cmd.ExecuteNonQuery();
                        // Only texts with an assignment of the same id, company and group get
                        // rows, and a text assigned to several objects gets one row per object;
                        // the change date is the local time of the rebuild.
                        cmd.CommandText =
                            $"INSERT INTO {DBTables.tSafetyCheck} ({tSafetyCheck.id}, {tSafetyCheck.firmenID}, {tSafetyCheck.groupID}, {tSafetyCheck.extID}, {tSafetyCheck.text}, {tSafetyCheck.state}, {tSafetyCheck.changeDate}) " +
                            $"SELECT t.{tSafetyCheckTxt.id}, s.{tSafetySum.firmenID}, s.{tSafetySum.groupID}, s.{tSafetySum.extID}, t.{tSafetyCheckTxt.text}, s.{tSafetySum.state}, datetime('now','localtime') " +
                            $"FROM {DBTables.tSafetySum} s INNER JOIN {DBTables.tSafetyCheckTxt} t ON t.{tSafetyCheckTxt.id} = s.{tSafetySum.textID} " +
                            $"AND t.{tSafetyCheckTxt.firmenID} = s.{tSafetySum.firmenID} AND t.{tSafetyCheckTxt.groupID} = s.{tSafetySum.groupID}";
                        cmd.ExecuteNonQuery();
                    }

                    transaction.Commit();
                    return true;
                }
                catch (Exception e)
                {
                    transaction.Rollback();
                    Log.Error(e);
                    return false;
                }
            }
        }

        /// <summary>The items of the group for the object (0: all objects) and company, in text order.</summary>
        public List<SafetyCheckValue> getSafetyCheck(SafetyGroup group, int extId, Work.Firma company)
        {
            var list = new List<SafetyCheckValue>();
            using (var select = CreateSelect())
            {
                select.SELECT(tSafetyCheck.id, tSafetyCheck.text, tSafetyCheck.state, tSafetyCheck.groupID);
                // Only items assigned to exactly this object match; a null company drops the
                // company filter, so the items of all companies are returned.
                var where = select.WHERE().EQUAL(tSafetyCheck.groupID, (int)group).AND().EQUAL(tSafetyCheck.extID, extId);
                if (company != null)
                    where.AND().EQUAL(tSafetyCheck.firmenID, company.ID);
                select.ORDERBY(tSafetyCheck.id, true);
                using (var reader = select.Do())
                {
                    while (reader.Read())
                    {
                        // Missing values read as id 0, an empty text, state 0 and group 0.
                        list.Add(new SafetyCheckValue(reader.GetInt32(tSafetyCheck.id, 0), reader.GetString(tSafetyCheck.text, ""),
                            (SafetyState)reader.GetByte(tSafetyCheck.state, 0), (SafetyGroup)reader.GetInt32(tSafetyCheck.groupID, 0)));
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Looks for any item of the group, whatever its object or company; one row is enough, so
        /// the select is limited to it.
        /// </summary>
        public bool SafetyCheckExists(SafetyGroup group)
        {
            using (var select = CreateSelect())
            {
                select.SELECT(tSafetyCheck.id);
                select.WHERE().EQUAL(tSafetyCheck.groupID, (int)group);
                select.TopSelect = 1;
                return select.ExecuteCount() > 0;
            }
        }
    }

    /// <summary>Stores answered safety checks (tSafetyResult with one tSafetyResultPart per item).</summary>
    public class SafetyResultDb : DbBase
    {
        /// <summary>A stored result: its session and id, for printing.</summary>
        public class SavedSafetyResult
        {
            /// <summary>
            /// Session and ResultID together identify the result, as result ids start again in each
            /// session.
            /// </summary>
            public int SessID { get; set; }
            public int ResultID { get; set; }
            public SafetyGroup Group { get; set; }
            public Work.Firma Company { get; set; }
            public int ExtID { get; set; }
        }

        /// <summary>
        /// Optional: without it, results are still stored but not journaled.
        /// </summary>
        private readonly GPSDB _gpsDb;

        public SafetyResultDb(IDBManager dbManager, GPSDB gpsDb) : base(dbManager)
        {
            _gpsDb = gpsDb;
        }

        /// <summary>
        /// A logout check belongs to no object, so both ids are 0; only this and the vehicle
        /// inspection pass a signature.
        /// </summary>
        public SavedSafetyResult SaveSafetyResultLogout(Work.Firma company, string info, List<SafetyCheckValue> values, byte[] signature) =>
            SaveSafetyResult(company, SafetyGroup.Logout, 0, 0, info, values, signature);

        /// <summary>
        /// The tour is both the object and the tour reference.
        /// </summary>
        public SavedSafetyResult SaveSafetyResultTourClose(Work.Firma company, int tourId, string info, List<SafetyCheckValue> values) =>
            SaveSafetyResult(company, SafetyGroup.TripClose, tourId, tourId, info, values, null);

        /// <summary>
        /// The aufbau is the object, and the part position goes to the GPS log as its fourth
        /// reference.
        /// </summary>
        public SavedSafetyResult SaveSafetyResultTourPosition(Work.Firma company, SafetyGroup group, int tourId, int aufbauId,
            int aufbauPartPos, string info, List<SafetyCheckValue> values) =>
            SaveSafetyResult(company, group, aufbauId, tourId, info, values, null, aufbauPartPos);

        /// <summary>
        /// The vehicle is the object, and the aufbau is the extra GPS reference.
        /// </summary>
        public SavedSafetyResult SaveSafetyResultVehicleInspection(Work.Firma company, int vehicleId, int tourId, int aufbauId,
            string info, List<SafetyCheckValue> values, byte[] signature) =>
            SaveSafetyResult(company, SafetyGroup.VehicleInspection, vehicleId, tourId, info, values, signature, aufbauId);

        /// <summary>The explanation of a stock correction: a chosen reason, or a text of the driver.</summary>
        public SavedSafetyResult SaveSafetyResultReconciliation(Work.Firma company, SafetyGroup group, int ladungId, int tourId,
            string customText, SafetyCheckValue reason)
        {
            var values = new List<SafetyCheckValue>();
            // Without a reason the list is empty, so the result counts as fully checked
            // (TrueForAll holds on an empty list) and only the text explains it; a given reason is
            // marked checked, so it is stored with state 1.
            if (reason != null)
            {
                reason.Checked = true;
                values.Add(reason);
            }

            return SaveSafetyResult(company, group, ladungId, tourId, customText, values, null);
        }

        /// <summary>
        /// Writes the result with its items in one transaction and journals it in the GPS log;
        /// a signature is kept in tSignatur (typ 2, session, result). Null when nothing was saved.
        /// The result goes with the current session, or with the session given (one not current yet).
        /// </summary>
        public SavedSafetyResult SaveSafetyResult(Work.Firma company, SafetyGroup group, int extId, int tourId, string info,
            List<SafetyCheckValue> values, byte[] signature, int extId2 = 0, int forSession = 0)
        {
            // A null list saves nothing, while an empty list still stores a result without parts.
            if (values == null)
                return null;
            var conn = Connection;
            // A positive forSession stores the result for that session; 0 or below means the
            // current one.
            int sessId = forSession > 0 ? forSession : SessId;
            using (var transaction = conn.BeginTransaction())
            {
                try
                {
                    int id;
                    using (var cmd = conn.CreateCommand())
                    {
                        cmd.Transaction = transaction;
                        // Result ids run per session: with results 1 and 2 in the session the new
                        // one is 3, and IFNULL makes the first result of a session 1.
                        cmd.CommandText = $"SELECT IFNULL(MAX({tSafetyResult.id}), 0) + 1 FROM {DBTables.tSafetyResult} WHERE {tSafetyResult.sessID} = @sess";
                        cmd.Parameters.Add(DbParameterFactory.Create("@sess", sessId));
                        id = Convert.ToInt32(cmd.ExecuteScalar());
                    }

                    // Without active data the driver is 0 and the working date is today.
                    var active = FvRegistry.Resolve<ActiveDataInfo>();
                    using (var insert = new SqlInsert(conn, DBTables.tSafetyResult))
                    {
                        insert.SetTransaction(transaction);
                        insert.Set(tSafetyResult.deviceID, DeviceId);
                        insert.Set(tSafetyResult.sessID, sessId);
                        insert.Set(tSafetyResult.id, id);
                        insert.Set(tSafetyResult.firmenID, company?.ID ?? 0);
                        insert.Set(tSafetyResult.fahrerID, active?.FahrerID ?? 0);
                        insert.Set(tSafetyResult.groupID, (int)group);
                        insert.Set(tSafetyResult.extID, extId);
                        insert.Set(tSafetyResult.workingDate, active?.WorkingDate ?? DateTime.Today);
                        // The result is checked only when every item is true; a single item left
                        // null or false marks the whole result unchecked.
                        insert.Set(tSafetyResult.Checked, values.TrueForAll(v => v.Checked == true));
                        insert.Set(tSafetyResult.info, info);
                        // SKZ 0 marks the new result as not yet exported.
                        insert.Set(tSafetyResult.SKZ, 0);
                        insert.SetCurrentDate(tSafetyResult.changeDate);
                        insert.Run(ExpectAffectedRows.ExactlyOne);
                    }

                    foreach (var value in values)
                    {
                        using (var part = new SqlInsert(conn, DBTables.tSafetyResultPart))
                        {
                            part.SetTransaction(transaction);
                            part.Set(tSafetyResultPart.deviceID, DeviceId);
                            part.Set(tSafetyResultPart.sessID, sessId);
                            part.Set(tSafetyResultPart.resultID, id);
                            part.Set(tSafetyResultPart.textID, value.Id);
                            part.Set(tSafetyResultPart.firmenID, company?.ID ?? 0);
                            // Item states: checked is 1, unchecked is 0, and an item left
                            // unanswered (null) is 2.
                            part.Set(tSafetyResultPart.state, value.Checked == true ? 1 : value.Checked == false ? 0 : 2);
                            part.Run();
                        }
                    }

                    // The signature is tied to the result by the session in ext1 and the result id
                    // in ext2.
                    if (signature != null)
                    {
                        using (var sign = new SqlInsert(conn, DBTables.tSignatur))
                        {
                            sign.SetTransaction(transaction);
                            sign.Set(tSignatur.deviceID, DeviceId);
                            sign.Set(tSignatur.typ, (int)SignatureType.SafetyCheck);
                            sign.Set(tSignatur.ext1, sessId);
                            sign.Set(tSignatur.ext2, id);
                            sign.Set(tSignatur.sign1, signature);
                            sign.SetCurrentDate(tSignatur.changeDate);
                            sign.Run();
                        }
                    }

                    transaction.Commit();
                    // Journaled only after the commit, so only a committed result is journaled;
                    // extId2 goes into its fourth reference.
                    _gpsDb?.Insert(GPSInfoTyp.Safetycheck, id, (int)group, extId, tourId, _gpsDb.GetKMStand(), extId4: extId2, sessId: sessId);
                    return new SavedSafetyResult { SessID = sessId, ResultID = id, Group = group, Company = company, ExtID = extId };
                }
                catch (Exception e)
                {
                    // A failure undoes the result, its parts and the signature together, and the
                    // caller gets null.
                    transaction.Rollback();
                    Log.Error(e);
                    return null;
                }
            }
        }
    }
}
