namespace DortaRia.Common.DB.Enums
{
	/// <summary>
	/// Started, file transfer and closed come in standard and automatic pairs; even values are
	/// standard, odd are automatic.
	/// </summary>
	public enum SessionStatus : byte
	{       
        StandardStarted             = 0,
        AutomStarted                = 1,
        StandardFileTransfer        = 2,
        AutomFileTransfer           = 3,
        StandardClosed              = 4,
        AutomClosed                 = 5
	}
}
