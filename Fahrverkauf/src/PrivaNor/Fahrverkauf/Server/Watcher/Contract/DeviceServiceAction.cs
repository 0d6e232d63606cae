/*
 * Service actions a device can be asked to run. None is zero, the default value.
 */
namespace PrivaNor.Fahrverkauf.Server.Watcher.Contract
{
    public enum DeviceServiceAction
    {
        None,
        BackupAllData,
        ClearLastViewAndRestart
    }
}
