using System;
using System.Data;
using DortaRia.Common.DB.Enums;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.SQL;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages;

namespace DortaRia.Core.DB
{
    /// <summary>
    /// The GPS journal (tGPSInfo): every event of a session (login, pause, version load, equipment
    /// change …) with time, position and mileage. Its session id is the one of the last login.
    /// </summary>
    public class GPSDB
    {
        /// <summary>A position.</summary>
        [Serializable]
        public class GPSInfo
        {
            public decimal Latitude { get; set; }
            public decimal Longitude { get; set; }
        }

        private readonly IFahrverkGpsDB _db;

        public GPSDB(IFahrverkGpsDB db)
        {
            _db = db;
            SessID = LoadLastSessId();
        }

        /// <summary>Session of the current login; 0 before the first login on this device.</summary>
        public int SessID { get; private set; }

        /// <summary>The current position, null while the GPS has none.</summary>
        public GPSInfo ActualGeoInfo
        {
            get
            {
                var gps = _db.PPCCManage?.GetNewGPS();
                return gps == null || (gps.Latitude == 0 && gps.Longitude == 0)
                    ? null
                    : new GPSInfo { Latitude = gps.Latitude, Longitude = gps.Longitude };
            }
        }

        public decimal GetKMStand() => _db.PPCCManage?.GetKMStand() ?? 0m;

        private int LoadNewestWorkSessionId()
        {
            using (var cmd = _db.GetDBConnection().CreateCommand())
            {
                cmd.CommandText = $"SELECT MAX({tSession.id}) FROM {DBTables.tSession}";
                var result = cmd.ExecuteScalar();
                return result == null || result == DBNull.Value ? 0 : Convert.ToInt32(result);
            }
        }

        private int LoadLastSessId()
        {
            try
            {
                using (var cmd = _db.GetDBConnection().CreateCommand())
                {
                    cmd.CommandText = $"SELECT MAX({tGPSInfo.sessID}) FROM {DBTables.tGPSInfo} WHERE {tGPSInfo.typ} = {(int)GPSInfoTyp.Login}";
                    var result = cmd.ExecuteScalar();
                    return result == null || result == DBNull.Value ? 0 : Convert.ToInt32(result);
                }
            }
            catch (Exception e)
            {
                Log.Error(e);
                return 0;
            }
        }

        /// <summary>Writes one journal entry and returns its id (numbered per session).</summary>
        public int Insert(GPSInfoTyp typ, int extId1, int extId2, int extId3, int tourId, decimal kmStand,
            DateTime? deviceDate = null, int? extId4 = null, int? sessId = null)
        {
            var conn = _db.GetDBConnection();
            int session = sessId ?? SessID;
            int id;
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = $"SELECT IFNULL(MAX({tGPSInfo.id}), 0) + 1 FROM {DBTables.tGPSInfo} WHERE {tGPSInfo.sessID} = @sess";
                cmd.Parameters.Add(DbParameterFactory.Create("@sess", session));
                id = Convert.ToInt32(cmd.ExecuteScalar());
            }

            var gps = _db.PPCCManage?.GetNewGPS();
            using (var insert = new SqlInsert(conn, DBTables.tGPSInfo))
            {
                insert.Set(tGPSInfo.deviceID, _db.GetDeviceID());
                insert.Set(tGPSInfo.id, id);
                insert.Set(tGPSInfo.sessID, session);
                insert.Set(tGPSInfo.typ, (int)typ);
                insert.Set(tGPSInfo.extID1, extId1);
                insert.Set(tGPSInfo.extID2, extId2);
                insert.Set(tGPSInfo.extID3, extId3);
                if (extId4 != null)
                    insert.Set(tGPSInfo.extID4, extId4.Value);
                insert.Set(tGPSInfo.fahrerID, FvRegistry.Resolve<FVDB.Helper.ActiveDataInfo>()?.FahrerID ?? 0);
                insert.Set(tGPSInfo.kmStand, (double)kmStand);
                insert.Set(tGPSInfo.kmStandCalc, (double)kmStand);
                insert.Set(tGPSInfo.SKZ, 0);
                insert.Set(tGPSInfo.deviceDate, deviceDate ?? DateTime.Now);
                insert.Set(tGPSInfo.tourID, tourId);
                if (gps != null)
                {
                    insert.Set(tGPSInfo.gpsDate, gps.GPSDateTime);
                    insert.Set(tGPSInfo.gpsLat, (double)gps.Latitude);
                    insert.Set(tGPSInfo.gpsLon, (double)gps.Longitude);
                }

                insert.SetCurrentDate(tGPSInfo.changeDate);
                insert.Run();
            }

            _db.LiveDataSender?.DataHasChanged();
            return id;
        }

        /// <summary>
        /// Starts the GPS journal of a new login; it carries the id of the work session just
        /// started (tSession), at least the last login's plus one. Returns the id.
        /// </summary>
        public int SetLogin(int fahrerId, decimal kmStand)
        {
            SessID = Math.Max(Math.Max(LoadLastSessId(), _db.GetSessID()) + 1, LoadNewestWorkSessionId());
            Insert(GPSInfoTyp.Login, fahrerId, 0, 0, 0, kmStand);
            return SessID;
        }

        /// <summary>Journals a break start, end or cancel; returns the entry id.</summary>
        public int SetPause(BreakState state, int tourId, decimal kmStand, DateTime? timeStamp) =>
            Insert(GPSInfoTyp.Break, (int)state, 0, 0, tourId, kmStand, timeStamp);

        public void SetEquipmentChangeEvent(int tourId, int orderId, int orderPos, int equipmentId,
            GPSInfoEquipmentChangeEvent changeEvent) =>
            Insert(GPSInfoTyp.EquipmentChange, orderId, orderPos, equipmentId, tourId, GetKMStand(), null, (int)changeEvent);

        /// <summary>Journals that the next customer of the tour is told of the coming arrival; returns the entry id.</summary>
        public int SetArrivalAnnouncement(int tourId, int orderId, int customerId, int customerPos) =>
            Insert(GPSInfoTyp.UpcomingCustomerArrival, orderId, customerId, customerPos, tourId, GetKMStand());

        /// <summary>Journals a loaded data version; returns the entry id.</summary>
        public int VersionLoaded(int typ, int versionsnr, int fromVersion, decimal calcKmStand) =>
            Insert(GPSInfoTyp.VersionLoaded, typ, versionsnr, fromVersion, 0, calcKmStand);

        /// <summary>Journals the chiller temperature taken at the event: extID1 the event, extID2 the temperature in hundredths.</summary>
        public int SetTemperature(GPSInfoEventTemperature temperatureEvent, decimal temperature, int tourId) =>
            Insert(GPSInfoTyp.Temperature, (int)temperatureEvent, (int)Math.Round(temperature * 100), 0, tourId, GetKMStand());

        /// <summary>When the session journaled the chiller temperature at the event, null when it has not.</summary>
        public DateTime? TemperatureTaken(GPSInfoEventTemperature temperatureEvent)
        {
            using (var select = DBManageTable.SQLCommandBuilderHelper.GetSelect(_db.GetDBConnection()))
            {
                select.SELECT(tGPSInfo.deviceDate);
                select.WHERE().EQUAL(tGPSInfo.sessID, SessID).AND().EQUAL(tGPSInfo.typ, (int)GPSInfoTyp.Temperature)
                    .AND().EQUAL(tGPSInfo.extID1, (int)temperatureEvent);
                using (var reader = select.Do())
                {
                    return reader.Read() ? reader.GetDateTime(tGPSInfo.deviceDate, DateTime.MinValue) : null;
                }
            }
        }

        /// <summary>Latest value of the column among this kind of entries matching the filter, 0 if none.</summary>
        public double GetLastValue(GPSInfoTyp typ, tGPSInfo column, Action<SQLWhere> filter)
        {
            using (var select = DBManageTable.SQLCommandBuilderHelper.GetSelect(_db.GetDBConnection()))
            {
                select.SELECT(column);
                var where = select.WHERE().EQUAL(tGPSInfo.typ, (int)typ);
                if (filter != null)
                {
                    where.AND();
                    filter(where);
                }

                select.ORDERBY(new Enum[] { tGPSInfo.sessID, tGPSInfo.id }, false);
                select.TopSelect = 1;
                using (var reader = select.Do())
                {
                    return reader.Read() ? reader.GetDouble(column, 0) : 0;
                }
            }
        }

        /// <summary>True when a tour was closed since the current login.</summary>
        public bool WasTourClosedInCurrentSession()
        {
            using (var select = DBManageTable.SQLCommandBuilderHelper.GetSelect(_db.GetDBConnection()))
            {
                select.SELECT(tGPSInfo.id);
                select.WHERE().EQUAL(tGPSInfo.sessID, SessID).AND().EQUAL(tGPSInfo.typ, (int)GPSInfoTyp.Tour)
                    .AND().EQUAL(tGPSInfo.extID2, (int)TourState.Closed);
                return select.ExecuteCount() > 0;
            }
        }
    }
}
