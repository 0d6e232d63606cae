/*
 * GPS request giving a maximum fix age as a TimeSpan and an integer TimeOut; both are zero with
 * the parameterless constructor.
 */
using System;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages
{
    public class RequestGPS : IPpccCmd
    {
        public TimeSpan MaxOld;
        public int TimeOut;
        public RequestGPS()
        { }
        public RequestGPS(TimeSpan maxOld, int timeOut)
        {
            MaxOld = maxOld;
            TimeOut = timeOut;
        }
    }
}
