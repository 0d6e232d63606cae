/*
 * Byte-sized tour states at 0 to 7, 10 to 12, and 99 for Delete. Several names share values.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum TourState : byte
    {
        Open = 0,
        JumpOver = 1,
        Closed = 2,
        Sent = 3,
        ClosedByServer = 4,
        Hold = 5,
        Delete = 99,
        // Names the code also uses for these values.
        Jumpover = JumpOver,
        /// <summary>
        /// Unloaded equals Open at 0, and Done and ENDE both equal Closed at 2.
        /// </summary>
        Unloaded = Open,
        Done = Closed,
        ENDE = Closed,
        Executing = 6,
        Ready = 7,
        EndGoodsdeList = 10,
        BeginStation = 11,
        EndStation = 12,
    }
}
