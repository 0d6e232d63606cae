/*
 * Data contract telling a device whether new data is waiting and which service action to run, with
 * a merge of several notifications into one.
 */
using PrivaNor.Fahrverkauf.Server.Watcher.Contract;
using System.Runtime.Serialization;

namespace Fahrverkauf.Server.Watcher.MobileDeviceWebService.Contract
{
    [DataContract]
    public class DeviceNotification
    {
        [DataMember]
        public bool NewDataAvailable { get; set; }

        [DataMember]
        public DeviceServiceAction ServiceAction { get; set; }

        /// <summary>
        /// The flag stays true once either side has it. A non-None action from other replaces the
        /// current one, so the last merged action wins.
        /// </summary>
        public void ComplementWith(DeviceNotification other)
        {
            NewDataAvailable |= other.NewDataAvailable;

            if (other.ServiceAction != DeviceServiceAction.None)
            {
                ServiceAction = other.ServiceAction;
            }
        }
    }
}
