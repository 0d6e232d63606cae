/*
 * Command carrying an integer PingValue, which is 0 unless given to the constructor.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages
{
    public class Ping : IPpccCmd
    {
        public int PingValue { get; set; }

        public Ping()
        { }

        public Ping(int pingValue)
        {
            PingValue = pingValue;
        }
    }
}
