/*
 * Reads every temperature-compensated product with its stock, then asks the driver for each
 * product's quantity in a decimal picker that starts at the stock value. A difference is booked
 * per product as soon as it is entered, so a later cancel does not undo earlier bookings.
 */
using DortaRia.Common.DB.Enums;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.FVDB.LagerLadung;
using DortaRia.Core.FVDB.SQL;
using DortaRia.Core.FVDB.SVZ;
using DortaRia.Core.ViewContracts.Dialogs;

namespace DortaRia.Core.TemperatureCompensation
{
    /// <summary>Onboard quantities of temperature-compensated products, as the driver reads them off.</summary>
    public static class TemperatureCompensation
    {
        /// <summary>
        /// Asks the driver for the current quantity of every temperature-compensated product (only
        /// those in stock when so set) and books a difference to the stock as the given booking
        /// type. False when the driver cancels.
        /// </summary>
        public static bool QueryCurrentFillLevelsFromDriver(LadungTyp ladungTyp, int tourId, int beladeId, int beladePos)
        {
            var wc = UI.Resolve<IWorkContext>();
            var mode = wc.DB.svz.QueryOnboardValues;
            if (mode == QueryOnboardValues.Never || !wc.DB.TemperatureCompensatedProductsExist())
                return true;

            var products = new List<(int artId, string name, decimal stand)>();
            using (var select = new SQLSelect(wc.DB.getDBConnection()))
            {
                select.SELECT(tArtikel.id, tArtikel.kurzBez, tLager.STAND);
                // The outer join keeps products without a stock row; their stock reads as the
                // default 0.
                select.JOIN(DBTables.tArtikel, Join.LeftOuter, DBTables.tLager).EQUAL(tArtikel.id, tLager.artID);
                select.WHERE().EQUAL(tArtikel.temperatureCompensated, 1);
                using (var reader = select.Do())
                {
                    while (reader.Read())
                        products.Add((reader.GetInt32(tArtikel.id, 0), reader.GetString(tArtikel.kurzBez, ""), reader.GetDecimal(tLager.STAND, 0m)));
                }
            }

            var ladung = new LagerLadungDB(FvRegistry.Resolve<KfzDeviceInfo>().DeviceID, wc.DB.gpsDB.SessID, FvRegistry.Resolve<ActiveDataInfo>().FahrerID);
            // In the in-stock-only mode, products with stock 0, including those without a stock
            // row, are not asked.
            foreach (var (artId, name, stand) in products.Where(p => mode != QueryOnboardValues.OnlyWhenProductInStock || p.stand != 0))
            {
                decimal current;
                using (var dialog = UI.Resolve<IDecimalPickerDialog>())
                {
                    dialog.SetTitle(name);
                    dialog.SetEditValue(stand);
                    current = dialog.ShowDialog();
                }
                // A negative picker result counts as a cancel and stops the loop.
                if (current < 0)
                    return false;
                // For example, stock 100 and an entered 95 book -5; an unchanged value books
                // nothing.
                if (current != stand)
                    ladung.SetLagerstand(current - stand, artId, false, DateTime.Now, 0, tourId, beladeId, beladePos, 0, ladungTyp);
            }
            return true;
        }
    }
}
