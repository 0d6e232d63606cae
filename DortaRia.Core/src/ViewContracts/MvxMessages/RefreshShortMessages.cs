using MvvmCross.Plugin.Messenger;

namespace DortaRia.Core.ViewContracts.MvxMessages
{
    /// <summary>
    /// This is used to communicate between PoolOrdersViewModel and LeftMenuViewModel
    /// </summary>
    public class RefreshShortMessages : MvxMessage
    {
        /// <summary>
        /// Carries no data; receivers just refresh when it arrives.
        /// </summary>
        public RefreshShortMessages(object sender) : base(sender) { }
    }
}
