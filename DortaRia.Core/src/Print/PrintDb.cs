/*
 * Looks up data for printing: a text by numeric id, the company whose details are printed, and the
 * GPS coordinates recorded for a sale. The methods are independent and keep no state between
 * calls.
 */
using System;
using DortaRia.Core.DB;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.SQL;
using DortaRia.Core.Print.Text;
using DortaRia.Core.Work;
using DortaRia.Common.MobileLogging;

namespace DortaRia.Core.Print
{
    public class PrintDb
    {
        /// <summary>
        /// Returns null unless comps has exactly one element; a failed parse or lookup is logged
        /// and also gives null. For example, {"12"} looks up text 12, while {"12","3"} gives null.
        /// </summary>
        internal string? GetText(string[] comps)
        {
            string? result = null;

            if (comps.Length == 1)
            {
                try
                {
                    TextDb db = new TextDb();

                    result = db.GetTextById(int.Parse(comps[0]));
                }
                catch (Exception ex)
                {
                    Log.Error(ex);
                }
            }

            return result;
        }

        public static FirmenData? GetPrintCompanyData(FahrverkDB fahrverkDB, Customer customer, int tourId, int orderId)
        {
            FirmenData? printCompany = null;
            int dfIndex;
            // The order's company is used only when this setting is on, orderId is positive and
            // the lookup finds a positive index.
            if (fahrverkDB.svz.BestellungFirmaStattKundeDruckfirma
                && orderId > 0
                && fahrverkDB.Order.GetBestellungFirmenID(tourId, orderId, out dfIndex)
                && dfIndex > 0)
            {
                printCompany = fahrverkDB.Company.GetFirmenDetails(dfIndex);
            }

            // Falls back to the customer's print company when no order company was found or its
            // details came back null.
            return printCompany ?? fahrverkDB.Company.GetFirmenDetails(customer.DruckFirma);
        }

        public static (double lat, double lon)? GetSaleCoordinates(int deviceId, int saleId, IDBManager lvDB)
        {
            var con = lvDB.GetDBConnection();

            using (var sel = DBManageTable.SQLCommandBuilderHelper.GetSelect(con, null))
            {
                Enum gpsLat = tGPSInfo.gpsLat;
                Enum gpsLon = tGPSInfo.gpsLon;

                sel.SELECT(gpsLat, gpsLon);

                // Matches this device's SetSale rows for saleId, or SetSaleType rows with extID1 =
                // 1 and extID2 = saleId.
                sel.WHERE().EQUAL(tGPSInfo.deviceID, deviceId)
                    .AND()
                    .BracketOpen()
                        .BracketOpen()
                            .EQUAL(tGPSInfo.typ, GPSCoordinateType.SetSale)
                            .AND()
                            .EQUAL(tGPSInfo.extID1, saleId)
                        .BracketClose()
                        .OR()
                        .BracketOpen()
                        .EQUAL(tGPSInfo.typ, GPSCoordinateType.SetSaleType)
                        .AND()
                        .EQUAL(tGPSInfo.extID1, 1)
                        .AND()
                        .EQUAL(tGPSInfo.extID2, saleId)
                        .BracketClose()
                    .BracketClose();

                // This ordering decides which matching row comes first; only that row is read.
                sel.ORDERBY(new Enum[] { tGPSInfo.typ, tGPSInfo.extID2 }, false, false);

                using (var reader = sel.Do())
                {
                    if (reader.Read())
                    {
                        double? lat = reader.GetValueOrNull<double>(gpsLat);
                        double? lon = reader.GetValueOrNull<double>(gpsLon);
                        // A null coordinate in the first row gives null; later rows are not tried.
                        if (lat != null && lon != null)
                        {
                            return (lat.Value, lon.Value);
                        }
                    }
                }
            }

            return null;
        }
    }
}
