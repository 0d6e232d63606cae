/*
 * Collects the device settings the PPCC needs from the SVZ into one list and passes it to the PPCC
 * manager in a single SetSettings call. Nothing is sent when the database, its SVZ or its PPCC
 * manager is missing.
 */
using System;
using DortaRia.Core.DB;
using DortaRia.Mobile.Ppcc.Core.Configuration;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages;

namespace DortaRia.Core.FVDB.SVZ
{
    /// <summary>Hands the device settings the PPCC works with (registers, printer, boxes, GPS) to it.</summary>
    public static class SvzToPpccSettingsSender
    {
        public static void SendToPpcc(FahrverkDB db)
        {
            var svz = db?.svz;
            if (svz == null || db.PPCCManage == null)
                return;
            var settings = new SvzSettingsList();
            // Settings whose value is null are left out of the list rather than sent empty.
            void Add(SettingsType type, object data)
            {
                if (data != null)
                    settings.Add(new SvzSetting { SettingsType = type, Data = data });
            }

            Add(SettingsType.RegisterSettings, svz.GetString(SvzValues.PpccRegisterSettings));
            Add(SettingsType.PrinterSettings, svz.GetString(SvzValues.PpccPrinterSettings));
            Add(SettingsType.ExternalBoxSettings, svz.GetString(SvzValues.PpccExternalBoxSettings));
            Add(SettingsType.SwitchBoxSettings, svz.GetString(SvzValues.PpccSwitchBoxSettings));
            Add(SettingsType.SwitchBox2Settings, svz.GetString(SvzValues.PpccSwitchBox2Settings));
            // The enum and number settings are converted only when their stored string exists, so
            // a setting that is not configured is left out instead of being sent as a converted
            // default.
            if (svz.GetString(SvzValues.PpccGpsDevice) != null)
                Add(SettingsType.GpsDevice, svz.GetEnum<GPSConnection>(SvzValues.PpccGpsDevice));
            if (svz.GetString(SvzValues.PpccGpsFrequency) != null)
                Add(SettingsType.GpsFrequency, svz.GetInt(SvzValues.PpccGpsFrequency));
            if (svz.GetString(SvzValues.DocumentSendType) != null)
                Add(SettingsType.DocumentSendType, svz.GetEnum<DocumentSendType>(SvzValues.DocumentSendType));
            Add(SettingsType.IntellinkSshPassword, svz.GetString(SvzValues.IntellinkSshPassword));
            // These two always go into the list, as a boxed bool or int is never null.
            Add(SettingsType.AllowDeviceChangeAtLogin, svz.AllowDeviceChangeAtLogin);
            Add(SettingsType.PrinterType, (int)svz.DruckerTyp);
            db.PPCCManage.SetSettings(settings);
        }

    }
}
