/*
 * Wraps one Update, which is null with the parameterless constructor.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages
{
    public class UpdateInstalled
    {
        public UpdateInstalled()
        {
        }

        public UpdateInstalled(Update update)
        {
            Update = update;
        }

        public Update Update { get; set; }
    }
}
