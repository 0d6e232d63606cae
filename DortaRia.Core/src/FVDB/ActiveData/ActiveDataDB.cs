/*
 * Keeps the device's key/value state in tActiveData, where each row is an ActiveDataID with a text
 * value. LoadActiveData reads every row into an ActiveDataInfo and registers that object in
 * FvRegistry. SetDeviceSetting writes a single key: it first tries an UPDATE and falls back to an
 * INSERT. GetDeviceSetting reads a single raw value, optionally inside the caller's transaction.
 * Both SetDeviceSetting overloads and GetDeviceSetting build plain SQL text instead of using the
 * command builder.
 */
using System;
using System.Data;
using DortaRia.Core.FVDB.Helper;
using System.Data.Common;
using DortaRia.Common.MobileLogging;
using static DortaRia.Core.FVDB.Helper.DBUtils;
using DortaRia.Core.Utils;
using DortaRia.Core.DB;
using DortaRia.Core.FVDB.DBStructure;

namespace DortaRia.Core.FVDB.ActiveData
{
    public class ActiveDataDB
    {
        private readonly IDBManager _dbManager;

        public ActiveDataDB()
        {
            _dbManager = FvRegistry.Resolve<IDBManager>();
        }

        /// <summary>
        /// loads ActiveData
        /// </summary>
        /// <returns>data if ok and else null</returns>
        /// <remarks>don't use SQLCommandBuilder here. WorkingDate = null need to be included
        /// should not be a problem because DB structure for tActiveData is fixed</remarks>
        public ActiveDataInfo LoadActiveData(bool workingDateChangeAllowed)
        {
            ActiveDataInfo si = new ActiveDataInfo(workingDateChangeAllowed);
            // Setting up the object is wrapped in BeginInit and EndInit, and EndInit always runs
            // before the object is registered, even after a database error.
            si.BeginInit();

            IDbConnection dbConnection = _dbManager.GetDBConnection();

            try
            {
                using (IDbCommand dbCmd = dbConnection.CreateCommand())
                {
                    dbCmd.CommandType = System.Data.CommandType.Text;
                    dbCmd.CommandText = "SELECT id, wert FROM " + DBTables.tActiveData;

                    // These defaults are set before any rows are read, so a key with no row, or
                    // with an empty value, keeps its default. WorkingDate, for example, stays as
                    // the current time.
                    si.FahrerID = 0;
                    si.WorkingDate = DateTime.Now;
                    si.KassaStand = 0.0m;
                    si.KassaBewegung = 0.0m;
                    si.BestellID = 0;
                    si.InventurID = 0;
                    si.TourID = 0;
                    si.TourAufbauID = 0;
                    si.TourAufbauPartPos = 0;
                    si.TourAufbauPosBeladung = 0;
                    si.TourAufbauPosVerkauf = 0;

                    using (IDataReader reader = dbCmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var id = (ActiveDataID)reader.GetInt32(0);
                            string value = reader.GetString(1);
                            // Empty values are skipped entirely, so they never reach int.Parse or
                            // the decimal conversion.
                            if (!string.IsNullOrEmpty(value))
                            {
                                switch (id)
                                {
                                    // These keys are stored in the table but are not loaded into
                                    // ActiveDataInfo.
                                    case ActiveDataID.activeVerkaufID:
                                    case ActiveDataID.kammernAnz:
                                    case ActiveDataID.dbVersion:
                                    case ActiveDataID.lastLoginCheck:
                                        break;
                                    case ActiveDataID.workingdate:
                                        // Values are stored as text and converted per key. Dates
                                        // and decimals go through DBConvert, and IDs go through
                                        // int.Parse.
                                        si.WorkingDate = DBConvert.GetDBDateTimeFromStr(value);
                                        break;
                                    case ActiveDataID.kassastand:
                                        si.KassaStand = DBConvert.GetDecimal(value);
                                        break;
                                    case ActiveDataID.kassabew:
                                        si.KassaBewegung = DBConvert.GetDecimal(value);
                                        break;
                                    case ActiveDataID.tourID:
                                        si.TourID = int.Parse(value);
                                        break;

                                    case ActiveDataID.aufbauID:
                                        si.TourAufbauID = int.Parse(value);
                                        break;
                                    case ActiveDataID.aufbauPartPos:
                                        si.TourAufbauPartPos = int.Parse(value);
                                        break;
                                    case ActiveDataID.bestellID:
                                        si.BestellID = int.Parse(value);
                                        break;
                                    case ActiveDataID.inventurID:
                                        si.InventurID = int.Parse(value);
                                        break;
                                    case ActiveDataID.fahrerID:
                                        si.FahrerID = int.Parse(value);
                                        break;
                                    case ActiveDataID.tourAufbauPosBel:
                                        si.TourAufbauPosBeladung = int.Parse(value);
                                        break;
                                    case ActiveDataID.driverCultureInfo:
                                        si.DriverCultureInfo = value;
                                        break;
                                    case ActiveDataID.customerCultureInfo:
                                        si.CustomerCultureInfo = value;
                                        break;
                                    case ActiveDataID.tourAufbauPosVerk:
                                        si.TourAufbauPosVerkauf = int.Parse(value);
                                        break;
                                    default:
                                        Log.ErrorSwitchIncomplete(id, this, "LoadActiveData");
                                        break;
                                }
                            }
                        }
                    }
                }
            }
            catch (DbException dbex)
            {
                // A failed load is passed to ProgramStartErrorCodes.SetCurrentIfNull with the
                // database message, and is also logged. The object is still returned with the
                // values set so far.
                ProgramStartErrorCodes.SetCurrentIfNull(ProgramStartErrorCodes.ErrorLoadingActiveData(dbex.Message));
                DortaRia.Common.MobileLogging.Log.Error(dbex);
            }

            si.EndInit();
            FvRegistry.Register(si);
            return si;

        }
        /// <summary>
        /// set new data for a setting in tActiveData
        /// </summary>
        /// <remarks>don't use SQLCommandBuilder here. WorkingDate = null need to be included
        /// should not be a problem because DB structure for tActiveData is fixed</remarks>
        public bool SetDeviceSetting(IDbCommand dbCommand, ActiveDataID typ, object newValue)
        {
            // Stays false for an unknown key, for a failed write, or for a DbException.
            bool ok = false;
            try
            {
                string dbValue = null;
                switch (typ)
                {
                    case ActiveDataID.kassastand:
                    case ActiveDataID.kassabew:
                        if (newValue is decimal)
                        {
                            dbValue = DBConvert.FormatStr((decimal)newValue);
                        }
                        else
                        {
                            // A non-decimal value is unboxed as float and converted to decimal, so
                            // only decimal or float values are expected for these two keys.
                            dbValue = DBConvert.FormatStr(new decimal((float)newValue));
                        }
                        break;
                    case ActiveDataID.workingdate:
                    case ActiveDataID.lastLoginCheck:
                        // Dates are wrapped in single quotes here because dbValue is pasted
                        // straight into the SQL text; numeric values are not quoted.
                        dbValue = string.Format("'{0}'", DBConvert.GetDBDateStrNoConvert((DateTime)newValue));
                        break;
                    case ActiveDataID.driverCultureInfo:
                    case ActiveDataID.customerCultureInfo:
                        // A null culture value becomes an empty string before it is passed to
                        // DBUtils.AllowNullStr.
                        dbValue = DBUtils.AllowNullStr(newValue == null ? string.Empty : newValue.ToString());
                        break;
                    case ActiveDataID.tourID:
                    case ActiveDataID.bestellID:
                    case ActiveDataID.fahrerID:
                    case ActiveDataID.tourAufbauPosVerk:
                    case ActiveDataID.tourAufbauPosBel:
                    case ActiveDataID.activeVerkaufID:
                    case ActiveDataID.kammernAnz:
                    case ActiveDataID.aufbauID:
                    case ActiveDataID.aufbauPartPos:
                    case ActiveDataID.dbVersion:
                    case ActiveDataID.inventurID:
                        // Integer-like keys are written with plain ToString.
                        dbValue = newValue.ToString();
                        break;
                    default:
                        // An unknown key leaves dbValue null, so no SQL runs and the method
                        // returns false.
                        Log.ErrorSwitchIncomplete(typ, this, "SetDeviceSetting");
                        break;
                }

                if (dbValue != null)
                {
                    // Upsert: the row is updated first, and changeDate is stamped with SQLite's
                    // local time.
                    dbCommand.CommandText = "UPDATE " + DBTables.tActiveData +
                                            " SET wert=" + dbValue + " , changeDate = datetime('now','localtime') WHERE id = " + (int)typ;
                    // Exactly one affected row counts as success. Any other count, such as zero
                    // when the key has no row yet, triggers the INSERT.
                    ok = (dbCommand.ExecuteNonQuery() == 1);
                    if (!ok)
                    {
                        // Inserts the missing key with the same value and timestamp; the result is
                        // true only if exactly one row is inserted.
                        dbCommand.CommandText = "INSERT INTO " + DBTables.tActiveData +
                            " (id, wert,changedate) VALUES (" + (int)typ + "," + dbValue + ",datetime('now','localtime'));";

                        ok = (dbCommand.ExecuteNonQuery() == 1);
                    }
                }
            }
            catch (DbException dbex)
            {
                Log.Error(dbex);
            }

            return ok;
        }

        /// <summary>
        /// erstellt eine Connection und setzt einen DeviceSetting
        /// </summary>
        /// <returns>success</returns>
        public bool SetDeviceSetting(ActiveDataID typ, object newValue)
        {
            // Runs on the manager's connection without a transaction. Only the command is disposed
            // here, not the connection.
            IDbConnection dbConnection = _dbManager.GetDBConnection();
            try
            {
                using (IDbCommand dbCommand = dbConnection.CreateCommand())
                {
                    dbCommand.CommandType = CommandType.Text;
                    return SetDeviceSetting(dbCommand, typ, newValue);
                }
            }
            catch (DbException dbex)
            {
                DortaRia.Common.MobileLogging.Log.Error(dbex);
            }
            // Reached only when creating or setting up the command throws a DbException.
            return false;
        }


        /// <summary>
        /// liest einen Device Eintrag
        /// </summary>
        /// <returns>null, wenn nichts gefunden wurde</returns>
        public string GetDeviceSetting(IDbTransaction sqlTrans, ActiveDataID typ)
        {
            string ret = null;

            IDbConnection dbConnection = _dbManager.GetDBConnection();

            try
            {
                using (IDbCommand dbCmd = dbConnection.CreateCommand())
                {
                    // Attaching the caller's transaction lets the read run inside it. Passing null
                    // runs the read without one.
                    dbCmd.Transaction = sqlTrans;
                    dbCmd.CommandType = CommandType.Text;
                    dbCmd.CommandText = "SELECT wert " +
                                        " FROM  " + DBTables.tActiveData +
                                        " WHERE id = " + (int)typ;
                    object resultObj = dbCmd.ExecuteScalar();
                    // A missing row gives a null scalar and a NULL value gives DBNull; both leave
                    // the result null.
                    if (resultObj != null && resultObj != DBNull.Value)
                    {
                        ret = (string)resultObj;
                    }
                }
            }
            catch (DbException dbex)
            {
                Log.Error(dbex);
            }
            return ret;
        }

    }


   
}
