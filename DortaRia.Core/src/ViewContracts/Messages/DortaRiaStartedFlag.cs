/*
 * Immutable message telling whether the application is running; ToString prints it as
 * DortaRiaStartedFlag[Running=True] or False.
 */
namespace DortaRia.Core.ViewContracts.Messages
{
    public class DortaRiaStartedFlag
    {
        public bool Running { get; }

        public DortaRiaStartedFlag(bool running)
        {
            Running = running;
        }

        public override string ToString()
        {
            return $"{nameof(DortaRiaStartedFlag)}[{nameof(Running)}={Running}]";
        }
    }
}
