using DortaRia.Common.DB.Enums;

namespace DortaRia.Core.Print.Text
{
    /// <summary>
    /// tGPSInfo record types that carry the position of a sale: the sale entry (sale id in extID1)
    /// and the sale print entry (print kind in extID1, sale id in extID2).
    /// </summary>
    public static class GPSCoordinateType
    {
        public const int SetSale = (int)GPSInfoTyp.Sale;
        public const int SetSaleType = (int)GPSInfoTyp.SalePrint;
    }
}
