using System;
using System.Drawing;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Remoting
{
    /// <summary>
    /// Remote request file name and corner points for coordinate mapping.
    /// </summary>
    public class RemoteConstant
    {
        // Used for normal RemoteRequest
        internal const string RemoteRequestFilePath = "\\RemoteRequest.dll";

        // Used for Points to be transformed for Remoting
        public readonly static Point UpperLeft  = new Point(0, 0);
        /// <summary>
        /// Coordinates span 0 to 65535 on both axes.
        /// </summary>
        public readonly static Point LowerRight = new Point(UInt16.MaxValue, UInt16.MaxValue);

    }
}
