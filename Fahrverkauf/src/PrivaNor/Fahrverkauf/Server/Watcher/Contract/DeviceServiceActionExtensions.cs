/*
 * Converts a service action for one device to and from the command string
 * "ServiceAction;deviceId;number", so the two methods must keep the same layout.
 */
using System;

namespace PrivaNor.Fahrverkauf.Server.Watcher.Contract
{
    public static class DeviceServiceActionExtensions
    {
        internal const string CommandName = "ServiceAction";

        public static string ToCommandString(this DeviceServiceAction action, int deviceId)
        {
            // For example, BackupAllData for device 7 gives "ServiceAction;7;1", using the enum's
            // integer value.
            return $"{CommandName};{deviceId};{(int)action}";
        }

        public static DeviceServiceAction ToDeviceServiceAction(this string command, out int deviceId)
        {
            var split = command.Split(';');

            if (split.Length != 3)
            {
                throw new ArgumentException("Command is not correctly formatted: " + command, nameof(command));
            }
            if (split[0] != CommandName)
            {
                throw new ArgumentException($"Command name should be {CommandName}, but is {split[0]}.", nameof(command));
            }
            deviceId = int.Parse(split[1]);
            // int.Parse throws on non-numeric parts. The cast accepts any integer, including ones
            // with no named member.
            return (DeviceServiceAction)int.Parse(split[2]);
        }
    }
}
