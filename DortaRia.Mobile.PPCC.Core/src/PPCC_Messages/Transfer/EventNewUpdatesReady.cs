/*
 * Event announcing that updates are ready, logged under the ServerCommunication category instead
 * of the base category.
 */
using DortaRia.Common.MobileLogging;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Transfer
{
    public class EventNewUpdatesReady : PPCCEvent
    {
        private readonly Update[] _updates;

        public override string LogCategory => DortaRia.Common.MobileLogging.LogCategory.ServerCommunication;

        public EventNewUpdatesReady() { }

        public EventNewUpdatesReady(Update[] updates)
        {
            _updates = updates;
        }

        /// <summary>
        /// Lists each update's type and version step, for example "NewUpd 2 X 1-&gt;2, Y -1-&gt;0,
        /// " with a trailing comma. A null or empty array, such as the parameterless constructor
        /// leaves, gives "NewUpd empty".
        /// </summary>
        public override string ToString()
        {
            if (_updates != null && _updates.Length > 0)
            {
                var text = "NewUpd " + _updates.Length + " ";
                foreach (Update update in _updates)
                {
                    text += update.Typ + " " + update.VersionFrom + "->" + update.VersionTo + ", ";
                }
                return text;
            }
            return "NewUpd empty";
        }
    }
}
