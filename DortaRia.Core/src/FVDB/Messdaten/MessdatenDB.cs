/*
 * Reads and writes measurement-set headers in tMessdaten and their detail rows in
 * tMessdatendetails for the device found at construction. Store inserts a header under a new
 * per-session id (max + 1) and then every detail under that id. SetVerkaufInfos and SetLadeInfos
 * later patch sale and loading links, and UpdateMessdatenDetailsType rewrites one detail's type.
 * LoadLastRegisterDataNotOlderThan reads one header back with its details. Every statement except
 * the id lookup is keyed by deviceID plus a session id. Store and both SetVerkaufInfos overloads
 * run in a caller's transaction when given one and rethrow DbException to the caller; otherwise
 * they open, commit or roll back and log on their own.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.DB;
using DortaRia.Core.FVDB.DBEnum;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.FVDB.SQL;
using DortaRia.Core.Utils;

namespace DortaRia.Core.FVDB.Messdaten
{
    public class MessdatenDB
    {
        /// <summary>
        /// Resolved once in the constructor.
        /// </summary>
        private readonly IDBManager _dbManager;
        /// <summary>
        /// Device id cached at construction. Every insert, update and select below keys rows by it.
        /// </summary>
        private readonly Int32 _deviceID;

        /// <summary>
        /// Both IDBManager and KfzDeviceInfo must be registered in FvRegistry before this object is
        /// created.
        /// </summary>
        public MessdatenDB()
        {
            _dbManager = FvRegistry.Resolve<IDBManager>();

            var kfzDeviceInfo = FvRegistry.Resolve<KfzDeviceInfo>();
            _deviceID = kfzDeviceInfo.DeviceID;
        }

        /// <summary>
        /// Returns the highest id for the session plus one: a max of 7 gives 8, and no rows (a NULL
        /// max) gives 1. It filters on sessID only, not deviceID. It runs on the caller's command,
        /// so it shares Store's transaction. On DbException it logs and returns 0 instead of
        /// throwing.
        /// </summary>
        [LocalizationRequired(false)]
        private int GetNewMessID(IDbCommand sqlCeCommand, Int32 sessID)
        {
            int newID = 0;
            try
            {
                StringBuilder sb = new StringBuilder();

                sb.Append("SELECT MAX(tMessdaten.id) ");
                sb.Append("FROM  tMessdaten ");
                sb.Append("WHERE  sessID=" + sessID);

                sqlCeCommand.CommandText = sb.ToString();

                using (IDataReader reader = sqlCeCommand.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        if (!reader.IsDBNull(0))
                            newID = reader.GetInt32(0);
                    }
                }
                if (newID <= 0)
                {
                    newID = 1;
                }
                else
                {
                    newID++;
                }
            }
            catch (DbException ex)
            {
                Log.Error(ex);
            }

            return newID;
        }

        /// <summary>
        /// Null becomes DBNull.Value so the provider sends SQL NULL. Store uses this helper for its
        /// two string values.
        /// </summary>
        private static void AddParameter(IDbCommand command, string name, object value)
        {
            IDbDataParameter parameter = command.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value ?? DBNull.Value;
            command.Parameters.Add(parameter);
        }

        /// <summary>
        /// Inserts the header first and then each detail under the same newID. The return value is
        /// that id, or 0 after a rolled-back local transaction.
        /// </summary>
        [LocalizationRequired(false)]
        public Int32 Store(Int32 sessID, Messdaten ms, IDbTransaction sqlTrans = null)
        {

            // Stays 0 if the ID query fails before assignment. 0 is also returned after a rollback
            // of a local transaction.
            Int32 newID = 0;

            IDbConnection conn = _dbManager.GetDBConnection();

            // Decides who owns the transaction. Only the local owner commits, rolls back and
            // disposes it. With a caller's transaction, errors go back to the caller so it can
            // roll back its larger unit of work.
            Boolean weAreLocalTrans = sqlTrans == null;

            if (weAreLocalTrans)
            {
                sqlTrans = conn.BeginTransaction();
            }

            try
            {
                using (IDbCommand sqlCeCommand = conn.CreateCommand())
                {

                    sqlCeCommand.Transaction = sqlTrans;
                    // Runs on this command, so the lookup uses the same connection and transaction
                    // as the insert that follows.
                    newID = GetNewMessID(sqlCeCommand, sessID);


                    StringBuilder sb = new StringBuilder();

                    sb.Append("INSERT INTO ");
                    sb.Append(DBStructure.DBTables.tMessdaten.ToString());
                    // The values appended below must follow this column order: deviceID, sessID,
                    // id, @receiptID, verkaufID, typ, SKZ (always 0), tourID, changeDate, ladeID,
                    // ladeIDVon, @deliveryNoteNumber, registerID.
                    sb.Append(" (deviceID, sessID,id,receiptID,verkaufID,typ,SKZ,tourID,changeDate,ladeID,ladeIDVon");
                    sb.Append(",deliveryNoteNumber,registerID");
                    sb.Append(") VALUES (");
                    sb.Append(_deviceID);
                    sb.Append(",");
                    sb.Append(sessID);
                    sb.Append(",");
                    sb.Append(newID);
                    sb.Append(",");

                    sb.Append("@receiptID");
                    sb.Append(",");
                    // Nullable ints are written as a literal null, or else as their digits.
                    if (ms.VerkaufID == null)
                    {
                        sb.Append("null");
                    }
                    else
                    {
                        sb.Append(ms.VerkaufID.Value);
                    }
                    sb.Append(",");
                    sb.Append((int)ms.MsTyp);
                    sb.Append(",");
                    sb.Append(0);
                    sb.Append(",");
                    sb.Append(ms.TourID);
                    sb.Append(",");
                    // The SQLite expression stamps the insert time in local time.
                    sb.Append("datetime('now','localtime'),");

                    if (ms.LadeID == null)
                    {
                        sb.Append("null");
                    }
                    else
                    {
                        sb.Append(ms.LadeID.Value);
                    }
                    sb.Append(",");
                    if (ms.LadeIDVon == null)
                    {
                        sb.Append("null");
                    }
                    else
                    {
                        sb.Append(ms.LadeIDVon.Value);
                    }
                    sb.Append(",");
                    sb.Append("@deliveryNoteNumber");
                    sb.Append(",");
                    sb.Append(ms.RegisterID?.ToString() ?? "null");
                    sb.Append(");");

                    sqlCeCommand.CommandText = sb.ToString();
                    // Parameters are added after CommandText is set. Their names must match the
                    // @receiptID and @deliveryNoteNumber placeholders in the text.
                    AddParameter(sqlCeCommand, "@receiptID", ms.ReceiptID);
                    AddParameter(sqlCeCommand, "@deliveryNoteNumber", ms.DeliveryNoteNumber);
                    sqlCeCommand.ExecuteNonQuery();

                    sb.Remove(0, sb.Length);

                    // save Details
                    using (var sqlUpdate = new SqlInsert(conn, DBStructure.DBTables.tMessdatendetails))
                    {
                        // Puts the detail inserts in the header's transaction, so they commit or
                        // roll back together with it.
                        sqlUpdate.SetTransaction(sqlTrans);

                        foreach (var detail in ms.Details)
                        {
                            sqlUpdate.Set(tMessdatendetails.deviceID, _deviceID);
                            sqlUpdate.Set(tMessdatendetails.sessID, sessID);
                            sqlUpdate.Set(tMessdatendetails.messdatenID, newID);
                            sqlUpdate.Set(tMessdatendetails.eintrag, detail.MessDatenEintrag);
                            sqlUpdate.Set(tMessdatendetails.artnr, detail.ArtNr);
                            sqlUpdate.Set(tMessdatendetails.artID, detail.ArtID);
                            sqlUpdate.Set(tMessdatendetails.menge, detail.Menge);
                            sqlUpdate.Set(tMessdatendetails.mengenEinheit, detail.MengenEinheit);
                            sqlUpdate.Set(tMessdatendetails.preis, detail.Preis);
                            sqlUpdate.Set(tMessdatendetails.msType, (int)detail.MsDetailTyp);
                            sqlUpdate.Set(tMessdatendetails.avgTemp, detail.AvgTemp);
                            sqlUpdate.Set(tMessdatendetails.volumen15Grad, detail.Volumen15Grad);
                            sqlUpdate.Set(tMessdatendetails.dichte15Grad, detail.Dichte15Grad);
                            sqlUpdate.Set(tMessdatendetails.startDate, detail.StartDate);
                            sqlUpdate.Set(tMessdatendetails.endDate, detail.EndDate);
                            sqlUpdate.Set(tMessdatendetails.verkaufseintrag, detail.VerkaufsEintrag);
                            sqlUpdate.SetCurrentDate(tMessdatendetails.changeDate);
                            sqlUpdate.Set(tMessdatendetails.artnrVon, detail.ArtNrVon);
                            sqlUpdate.Set(tMessdatendetails.artIDVon, detail.ArtIDVon);
                            sqlUpdate.Set(tMessdatendetails.grossQuantity, detail.GrossQuantity);
                            sqlUpdate.Run();
                        }
                    }
                }


                if (weAreLocalTrans)
                {
                    sqlTrans.Commit();
                }
            }
            catch (DbException ex)
            {
                // A caller's transaction is left for the caller to roll back.
                if (!weAreLocalTrans)
                {
                    throw;
                }

                // The rollback removes the header and any details already inserted, and the caller
                // sees 0. Only DbException is caught; other exceptions pass out after finally
                // disposes the transaction.
                sqlTrans.Rollback();
                newID = 0;
                Log.Error(ex);
            }
            finally
            {
                if (weAreLocalTrans)
                {
                    sqlTrans.Dispose();
                    sqlTrans = null;
                }
            }

            return newID;
        }

        /// <summary>
        /// Sets verkaufID and changeDate on one header, found by device, session and id. receiptID
        /// is overwritten only when non-null, so passing null keeps the stored value. The result of
        /// Execute is not checked, so a key that matches no row raises no error.
        /// </summary>
        public void SetVerkaufInfos(Int32 sessID, Int32 messID, Int32 verkaufID, string receiptID = null, IDbTransaction sqlTrans = null)
        {
            IDbConnection conn = _dbManager.GetDBConnection();
            Boolean weAreLocalTrans = sqlTrans == null;

            if (weAreLocalTrans)
            {
                sqlTrans = conn.BeginTransaction();
            }

            try
            {
                using (var sqlUpdate = new SqlUpdate(conn, DBStructure.DBTables.tMessdaten))
                {
                    sqlUpdate.SetTransaction(sqlTrans);
                    sqlUpdate.SetCondition(tMessdaten.deviceID, _deviceID);
                    sqlUpdate.SetCondition(tMessdaten.sessID, sessID);
                    sqlUpdate.SetCondition(tMessdaten.id, messID);
                    sqlUpdate.Set(tMessdaten.verkaufID, verkaufID);
                    sqlUpdate.SetCurrentDate(tMessdaten.changeDate);

                    if (receiptID != null)
                    {
                        sqlUpdate.Set(tMessdaten.receiptID, receiptID);
                    }

                    sqlUpdate.Execute();
                }

                if (weAreLocalTrans)
                {
                    sqlTrans.Commit();
                }
            }
            catch (DbException ex)
            {
                if (!weAreLocalTrans)
                {
                    throw;
                }

                sqlTrans.Rollback();
                Log.Error(ex);
            }
            finally
            {
                if (weAreLocalTrans)
                {
                    sqlTrans.Dispose();
                    sqlTrans = null;
                }
            }
        }

        /// <summary>
        /// Unlike the other writers, this never opens its own transaction; with a null sqlTrans the
        /// command runs without one. A null ladeID or ladeIDvon leaves that column unchanged rather
        /// than clearing it, and with both null only changeDate changes. Example: ladeID 5 and
        /// ladeIDvon null give "SET changeDate=..., ladeID=5" followed by the WHERE on deviceID,
        /// sessID and id.
        /// </summary>
        [LocalizationRequired(false)]
        public void SetLadeInfos(Int32 sessID, Int32 messID, int? ladeID, int? ladeIDvon, IDbTransaction sqlTrans = null)
		{
			// The device id is resolved again here instead of using _deviceID.
			KfzDeviceInfo kfz = FvRegistry.Resolve<KfzDeviceInfo>();

            IDbConnection conn = _dbManager.GetDBConnection();

            
			try
			{
                using (IDbCommand sqlCeCommand = conn.CreateCommand())
                {
                    sqlCeCommand.Transaction = sqlTrans;

                    StringBuilder sb = new StringBuilder();

                    sb.Append("UPDATE ");
                    sb.Append(DBStructure.DBTables.tMessdaten.ToString());
                    sb.Append(" SET changeDate=datetime('now','localtime')");
                    if (ladeID.HasValue)
                    {
                        sb.Append(",");
                        sb.Append(DBStructure.tMessdaten.ladeID.ToString());
                        sb.Append("=");
                        sb.Append(ladeID.Value.ToString());
                    }
                    if (ladeIDvon.HasValue)
                    {
                        sb.Append(",");
                        sb.Append(DBStructure.tMessdaten.ladeIDVon.ToString());
                        sb.Append("=");
                        sb.Append(ladeIDvon.Value.ToString());
                    }

                    sb.Append(" WHERE deviceID=");
                    sb.Append(kfz.DeviceID);
                    sb.Append(" AND sessID=");
                    sb.Append(sessID);
                    sb.Append(" AND id=");
                    sb.Append(messID);

                    sqlCeCommand.CommandText = sb.ToString();
                    sqlCeCommand.ExecuteNonQuery();
                }
			}
			catch (DbException ex)
			{
				// A passed-in transaction means the caller handles the error. Without one, the
				// error is only logged and swallowed.
				if (sqlTrans != null)
				{
					throw;
				}

				Log.Error(ex);
			}		

		}

		/// <summary>
		/// This overload updates a single detail row, chosen by messdatenID and eintrag, and sets
		/// its verkaufseintrag to link it to a sale entry. The header's verkaufID is not touched. A
		/// call with three ints plus at most a string resolves to the header overload instead.
		/// </summary>
		public void SetVerkaufInfos(Int32 sessID, Int32 messID, Int32 messdatenEintrag, Int32 verkaufID, Int32 verkaufEintrag, IDbTransaction sqlTrans = null)
		{
            IDbConnection conn = _dbManager.GetDBConnection();
            Boolean weAreLocalTrans = sqlTrans == null;

            if (weAreLocalTrans)
            {
                sqlTrans = conn.BeginTransaction();
            }

            try
            {
                using (IDbCommand sqlCeCommand = conn.CreateCommand())
                {
                    sqlCeCommand.Transaction = sqlTrans;

                    sqlCeCommand.CommandText = "UPDATE " + DBStructure.DBTables.tMessdatendetails.ToString() + " SET changeDate=datetime('now','localtime'), verkaufseintrag=" + verkaufEintrag.ToString() +
                        " WHERE deviceID =" + _deviceID.ToString()
                        + " AND sessID=" + sessID.ToString()
                        + " AND messdatenID=" + messID.ToString()
                        + " AND eintrag=" + messdatenEintrag.ToString(); 
                    sqlCeCommand.ExecuteNonQuery();
                }

                if (weAreLocalTrans)
                {
                    sqlTrans.Commit();
                }
            }
            catch (DbException ex)
            {
                if (!weAreLocalTrans)
                {
                    throw;
                }

                sqlTrans.Rollback();
                Log.Error(ex);
            }
            finally
            {
                if (weAreLocalTrans)
                {
                    sqlTrans.Dispose();
                    sqlTrans = null;
                }
            }
		}

        /// <summary>
        /// Searches the manager's current session, not a passed one, for sets of this register
        /// whose changeDate is at or after the given time. The result is ordered by id and cut to
        /// one row through TopSelect. It returns null when nothing matches. Add renumbers the
        /// loaded details 1..n in returned order, so MessDatenEintrag matches the stored eintrag
        /// only when stored entries run 1..n in that order.
        /// </summary>
        public Messdaten LoadLastRegisterDataNotOlderThan(int registerId, DateTime changeDateTime)
        {
            Messdaten ret = null;
            using (var cmd = new SQLSelect(_dbManager.GetDBConnection()))
            {
                Messdaten.ConfigureSqlColumns(cmd);
                cmd.TopSelect = 1;
                cmd.WHERE()
                    .EQUAL(tMessdaten.sessID, _dbManager.GetSessID()).AND()
                    .EQUAL(tMessdaten.deviceID, _deviceID).AND()
                    .EQUAL(tMessdaten.registerID, registerId).AND()
                    .Test(tMessdaten.changeDate, Op.GreaterOrEqual, changeDateTime);
                cmd.ORDERBY(new Enum[] { tMessdaten.id }, false);

                var messdatens = cmd.ExecuteQuery<Messdaten>();

                ret = messdatens.FirstOrDefault();
                if (ret == null)
                {
                    return ret;
                }
                
                foreach (var md in LoadMessdatenDetails(ret))
                {
                    ret.Add(md);
                }
            }
            
            return ret;
        }

        /// <summary>
        /// Finds the row by device plus the detail's own SessId, MessdatenId and MessDatenEintrag,
        /// then rewrites artID and msType. No transaction is set on it. It returns true when at
        /// least one row changed.
        /// </summary>
        public bool UpdateMessdatenDetailsType(MessdatenDetails details)
        {
            var conn = _dbManager.GetDBConnection();
            using (var upd = new SqlUpdate(conn, DBStructure.DBTables.tMessdatendetails))
            {
                upd.SetCondition(tMessdatendetails.deviceID, _deviceID);
                upd.SetCondition(tMessdatendetails.sessID, details.SessId);
                upd.SetCondition(tMessdatendetails.messdatenID, details.MessdatenId);
                upd.SetCondition(tMessdatendetails.eintrag, details.MessDatenEintrag);
                upd.SetCurrentDate(tMessdatendetails.changeDate);
                upd.Set(tMessdatendetails.artID, details.ArtID);
                upd.Set(tMessdatendetails.msType, (int)details.MsDetailTyp );
                return upd.Execute() > 0;
            }
        }

        /// <summary>
        /// Uses the manager's current session id rather than one stored on the header, and passes
        /// the nullable header ID as the match value. No ORDER BY is added, so rows come back in
        /// whatever order the database returns them.
        /// </summary>
        private List<MessdatenDetails> LoadMessdatenDetails(Messdaten messdaten)
        {
            var conn = _dbManager.GetDBConnection();

            using (var cmd = new SQLSelect(conn))
            {
                MessdatenDetails.ConfigureSqlColumns(cmd);

                cmd.WHERE()
                .EQUAL(DBStructure.tMessdatendetails.sessID, _dbManager.GetSessID())
                .AND()
                .EQUAL(DBStructure.tMessdatendetails.messdatenID, messdaten.ID)
                .AND()
                .EQUAL(DBStructure.tMessdatendetails.deviceID, _deviceID);

                return cmd.ExecuteQuery<MessdatenDetails>();
            }
        }
    }
}
