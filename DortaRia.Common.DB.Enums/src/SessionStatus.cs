/*
 * Byte-sized session states. Values 0 to 5 pair Standard and Autom variants of started, file
 * transfer and closed.
 */
namespace DortaRia.Common.DB.Enums
{
	public enum SessionStatus : byte
	{       
        StandardStarted             = 0,
        AutomStarted                = 1,
        StandardFileTransfer        = 2,
        AutomFileTransfer           = 3,
        StandardClosed              = 4,
        AutomClosed                 = 5,
        // Names the code also uses for these values.
        SessIsStarted = 10,
        SessIsBeginFound = 11,
        SessIsEnded = 12,
        SessOnceStarted = 13,
        SessOnceBeginFound = 14,
        endSession = 15,
    }
}
