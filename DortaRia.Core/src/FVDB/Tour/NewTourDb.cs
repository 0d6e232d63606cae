using DortaRia.Common.DB.Enums;
using DortaRia.Core.DB;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.FVDB.SQL;

namespace DortaRia.Core.FVDB.Tour
{
    /// <summary>
    /// Tours the driver adds on the device (unplanned tours): they get negative ids, counting down
    /// from -1, so they never meet the server's tour ids.
    /// </summary>
    public class NewTourDb
    {
        private static System.Data.IDbConnection Connection => CoreDb.GetDBConnection();

        public int GetNextNewTourID()
        {
            using (var select = DBManageTable.SQLCommandBuilderHelper.GetSelect(Connection))
            {
                select.SELECT(tTour.id);
                select.WHERE().SMALLER(tTour.id, 0);
                select.ORDERBY(tTour.id, true);
                select.TopSelect = 1;
                return (select.ExecuteScalar<int>() ?? 0) - 1;
            }
        }

        /// <summary>Stores an open tour for today under the id, for the session, driver and company of the device.</summary>
        public void SaveNewTour(int tourId, int sessId)
        {
            var dbManager = FvRegistry.Resolve<IDBManager>();
            var activeData = FvRegistry.Resolve<ActiveDataInfo>();
            using (var insert = new SqlInsert(Connection, DBTables.tTour))
            {
                insert.Set(tTour.deviceID, dbManager.GetDeviceID());
                insert.Set(tTour.id, tourId);
                insert.Set(tTour.nr, tourId.ToString());
                insert.Set(tTour.tourDate, DateTime.Today);
                insert.Set(tTour.state, (byte)TourState.Open);
                insert.Set(tTour.skz, (byte)0);
                insert.Set(tTour.sessID, sessId);
                insert.Set(tTour.fahrerID, activeData?.FahrerID ?? 0);
                insert.Set(tTour.firmenID, FvRegistry.Resolve<KfzDeviceInfo>()?.FirmenID ?? 0);
                insert.Set(tTour.sortierung, 0);
                insert.SetCurrentDate(tTour.changeDate);
                insert.Run();
            }
        }
    }
}
