using DortaRia.Common.MobileLogging;
using DortaRia.Core.DB;
using DortaRia.Core.FVDB.DBStructure;

namespace DortaRia.Core.FVDB.LagerLadung
{
    /// <summary>
    /// At logout the day's stock counters start again: the stock now is the next day's start
    /// (tLager.ANFANG), the sale and loading sums return to 0; products without stock and
    /// compartments of the vehicles without quantity are dropped.
    /// </summary>
    public static class CleanupStock
    {
        public static void Cleanup(IDBManager dbManager, IWorkContext workContext)
        {
            try
            {
                using (var cmd = dbManager.GetDBConnection().CreateCommand())
                {
                    var zero = new[]
                    {
                        tLager.VERKAUF, tLager.VERKAUFSWERT, tLager.LADUNG, tLager.BeladungsStand, tLager.MengeBar, tLager.WertBar,
                        tLager.MengeLief, tLager.WertLief, tLager.MengeRech, tLager.WertRech, tLager.MengeGes, tLager.WertGes,
                        tLager.SprayFillQty
                    };
                    cmd.CommandText =
                        $"DELETE FROM {DBTables.tLager} WHERE IFNULL({tLager.STAND}, 0) = 0;" +
                        $"UPDATE {DBTables.tLager} SET {tLager.ANFANG} = {tLager.STAND}, " +
                        string.Join(", ", zero.Select(c => $"{c} = 0")) + $", {tLager.changeDate} = datetime('now','localtime');" +
                        $"DELETE FROM {DBTables.tVehicleStock} WHERE IFNULL({tVehicleStock.quantity}, 0) = 0";
                    cmd.ExecuteNonQuery();
                }

                workContext?.TempVerkauf?.resetData();
            }
            catch (Exception e)
            {
                Log.Error(e);
            }
        }
    }
}
