/*
 * A setting value tagged by SettingsType, whose getter filters the stored object according to that
 * type.
 */
using DortaRia.Mobile.Ppcc.Core.Configuration;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages
{
    public class SvzSetting
    {
        public SettingsType SettingsType { get; set; }
        private object _data;
        /// <summary>
        /// The setter stores any object. For GpsDevice the getter returns only a GPSConnection, and
        /// for GpsFrequency only a boxed int of 0 or more (a boxed long 5 gives null). For
        /// DocumentSendType a value of another type gives Never, and every other type returns the
        /// object unchanged.
        /// </summary>
        public object Data
        {
            get
            {
                switch (SettingsType)
                {
                    case SettingsType.GpsDevice:
                        return _data is GPSConnection ? _data : null;
                    case SettingsType.GpsFrequency:
                        return CheckIfDataIsValidNonNegativeInt() ? _data : null;
                    case SettingsType.DocumentSendType:
                        return _data is DocumentSendType ? _data : DocumentSendType.Never;
                    default:
                        return _data;
                }
            }
            set => _data = value;
        }

        private bool CheckIfDataIsValidNonNegativeInt()
        {
            return _data is int && (int)_data >= 0;
        }
    }
}
