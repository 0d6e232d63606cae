/*
 * Stages 0–6 alternate between a warning and the limit being reached for each limit; 14 and 15
 * mark error or no data.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum CanbusDriverTimeState
    {
        Normal = 0,
        T15min_before_4_5h = 1,
        T4_5h_reached = 2,
        T15min_before_9h = 3,
        T9h_reached = 4,
        T15min_before_16h = 5,
        T16h_reached = 6,
        Error = 14,
        NotAvailable = 15
    }
}
