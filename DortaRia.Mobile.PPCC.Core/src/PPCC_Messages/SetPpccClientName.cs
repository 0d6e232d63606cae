/*
 * Command carrying a client name string, which is null with the parameterless constructor.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages
{
    public class SetPpccClientName : IPpccCmd
    {
        public string ClientName { get; set; }

        public SetPpccClientName()
        { }
        public SetPpccClientName(string clientName)
        {
            ClientName = clientName;
        }
    }
}
