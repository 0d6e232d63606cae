using System;

namespace DortaRia.Mobile.Ppcc.Core.Helper
{
    public static class PpccEnvironment
    {
        /// <summary>
        /// Milliseconds since the system started.
        /// </summary>
        public static long GetTickCount64()
        {
            return Environment.TickCount64;
        }
    }
}
