using DortaRia.Common.DB.Enums;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.FVDB.LagerLadung;
using DortaRia.Core.FVDB.SQL;
using DortaRia.Core.FVDB.SVZ;

namespace DortaRia.Core.Work
{
    /// <summary>Automatic unloading of the stock left on the vehicle.</summary>
    public static class Unloading
    {
        /// <summary>
        /// Books the remaining stock of every product off the vehicle at the end of the session,
        /// when the AutomaticUnloading setting asks for it (always, only after a closed tour, or
        /// only on Saturdays).
        /// </summary>
        public static void UnloadStockAtEndOfSessionIfNeeded(IWorkContext workContext)
        {
            var mode = workContext.DB.svz.GetEnum(SvzValues.AutomaticUnloading, AutoUnloadMode.None);
            var unload = mode == AutoUnloadMode.AutoUnloadAtEndOfSession
                         || (mode == AutoUnloadMode.AutoUnloadAtEndOfSessionWhenTripWasClosed && workContext.DB.gpsDB.WasTourClosedInCurrentSession())
                         || (mode == AutoUnloadMode.AutoUnloadAtEndOfSessionOnSaturday && DateTime.Now.DayOfWeek == DayOfWeek.Saturday);
            if (!unload)
                return;

            var stocks = new List<(int artId, decimal stand)>();
            using (var select = new SQLSelect(workContext.DB.getDBConnection()))
            {
                select.SELECT(tLager.artID, tLager.STAND);
                using (var reader = select.Do())
                {
                    while (reader.Read())
                        stocks.Add((reader.GetInt32(tLager.artID, 0), reader.GetDecimal(tLager.STAND, 0m)));
                }
            }

            var activeData = FvRegistry.Resolve<ActiveDataInfo>();
            var ladung = new LagerLadungDB(FvRegistry.Resolve<KfzDeviceInfo>().DeviceID, workContext.DB.gpsDB.SessID, activeData.FahrerID);
            foreach (var (artId, stand) in stocks.Where(s => s.stand != 0))
            {
                Log.Trace($"Unloading at end of session: product {artId}, {stand}");
                ladung.SetLagerstand(-stand, artId, false, DateTime.Now, 0, 0, 0, 0, 0, LadungTyp.UnloadAllCorrection);
            }
        }
    }
}
