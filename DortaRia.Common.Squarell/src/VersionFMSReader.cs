/*
 * Reads two line shapes into a VersionFMS. A comma-separated line beginning with
 * VersionFMS.LineStart, with at least seven values after the prefix, fills the device and version
 * properties from fields 1 to 7. A "$Version" line that splits on '=' into exactly two parts fills
 * DCFVersion alone. CanInterpretLine tries the comma form first and falls back to the '=' form,
 * and InterpreteLine tells the two apart only by array length.
 */
namespace DortaRia.Common.Squarell
{
    public class VersionFMSReader : IFMSReader
    {
        public IFMS InterpreteLine(string[] values)
        {
            var versionFms = new VersionFMS();
            // The comma form always has at least 8 parts and the '=' form exactly 2, so a length
            // above 2 picks the comma form; e.g. "$Version=abc" gives ["$Version","abc"] and sets
            // DCFVersion to "abc".
            if (values.Length > 2)
            {
                SetDeviceCode(values, versionFms);
                SetDeviceSerialNumber(values, versionFms);
                SetDCFName(values, versionFms);
                SetDeviceHWVersion(values, versionFms);
                SetDeviceSWVersion(values, versionFms);
                SetDDFVersion(values, versionFms);
                SetGDSVersion(values, versionFms);
            }
            else
            {
                SetDCFVersion(values, versionFms);
            }
            return versionFms;
        }

        public bool CanInterpretLine(string line, out string[] values)
        {
            // If the comma check fails, values is null and CanReadDCFVersion overwrites it through
            // ref. On false, values can still be non-null: a "$Version" line with two '=' signs
            // splits into three parts, so callers must rely on the return value.
            values = SquarellHelper.GetData(line, VersionFMS.LineStart, 7);
            return values != null || CanReadDCFVersion(line, ref values);
        }

        #region DeviceCode
        /// <summary>
        /// Copies field 1 verbatim as text without a try, relying on the length check that
        /// CanInterpretLine and the Read...Only methods perform first.
        /// </summary>
        private void SetDeviceCode(string[] values, VersionFMS versionFms)
        {
            versionFms.DeviceCode = values[1];
        }

        /// <summary>
        /// Fills only DeviceCode from field 1; a line failing the comma-form check returns an empty
        /// VersionFMS, and the "$Version" form is not tried.
        /// </summary>
        public IFMS ReadTachoDriveRecogniseOnly(string line)
        {
            var versionFms = new VersionFMS();
            var values = SquarellHelper.GetData(line, VersionFMS.LineStart, 7);
            if (values == null)
            {
                return versionFms;
            }
            SetDeviceCode(values, versionFms);
            return versionFms;
        }
        #endregion

        #region DeviceSerialNumber
        /// <summary>
        /// int.Parse with the en-US format accepts an optional sign and surrounding whitespace; a
        /// failure is caught and leaves DeviceSerialNumber unchanged.
        /// </summary>
        private void SetDeviceSerialNumber(string[] values, VersionFMS versionFms)
        {
            try
            {
                versionFms.DeviceSerialNumber = int.Parse(values[2], SquarellHelper.SquarellCi.NumberFormat);
            }
            catch (System.Exception)
            {
            }
        }

        public IFMS ReadDeviceSerialNumberOnly(string line)
        {
            var versionFms = new VersionFMS();
            var values = SquarellHelper.GetData(line, VersionFMS.LineStart, 7);
            if (values == null)
            {
                return versionFms;
            }
            SetDeviceSerialNumber(values, versionFms);
            return versionFms;
        }
        #endregion

        #region DCFName
        /// <summary>
        /// Reads index 3 without a catch, so it depends on the array having at least four parts.
        /// </summary>
        private void SetDCFName(string[] values, VersionFMS versionFms)
        {
            versionFms.DCFName = values[3];
        }

        public IFMS ReadDCFNameOnly(string line)
        {
            var versionFms = new VersionFMS();
            var values = SquarellHelper.GetData(line, VersionFMS.LineStart, 7);
            if (values == null)
            {
                return versionFms;
            }
            SetDCFName(values, versionFms);
            return versionFms;
        }
        #endregion

        #region DeviceHWVersion
        /// <summary>
        /// Same int.Parse pattern as the serial number, on field 4; fields 5, 6 and 7 follow for
        /// the software, DDF and GDS versions.
        /// </summary>
        private void SetDeviceHWVersion(string[] values, VersionFMS versionFms)
        {
            try
            {
                versionFms.DeviceHWVersion = int.Parse(values[4], SquarellHelper.SquarellCi.NumberFormat);
            }
            catch (System.Exception)
            {
            }
        }

        public IFMS ReadDeviceHWVersionOnly(string line)
        {
            var versionFms = new VersionFMS();
            var values = SquarellHelper.GetData(line, VersionFMS.LineStart, 7);
            if (values == null)
            {
                return versionFms;
            }
            SetDeviceHWVersion(values, versionFms);
            return versionFms;
        }
        #endregion

        #region DeviceSWVersion
        private void SetDeviceSWVersion(string[] values, VersionFMS versionFms)
        {
            try
            {
                versionFms.DeviceSWVersion = int.Parse(values[5], SquarellHelper.SquarellCi.NumberFormat);
            }
            catch (System.Exception)
            {
            }
        }

        public IFMS ReadDeviceSWVersionOnly(string line)
        {
            var versionFms = new VersionFMS();
            var values = SquarellHelper.GetData(line, VersionFMS.LineStart, 7);
            if (values == null)
            {
                return versionFms;
            }
            SetDeviceSWVersion(values, versionFms);
            return versionFms;
        }
        #endregion

        #region DDFVersion
        private void SetDDFVersion(string[] values, VersionFMS versionFms)
        {
            try
            {
                versionFms.DDFVersion = int.Parse(values[6], SquarellHelper.SquarellCi.NumberFormat);
            }
            catch (System.Exception)
            {
            }
        }

        public IFMS ReadDDFVersionOnly(string line)
        {
            var versionFms = new VersionFMS();
            var values = SquarellHelper.GetData(line, VersionFMS.LineStart, 7);
            if (values == null)
            {
                return versionFms;
            }
            SetDDFVersion(values, versionFms);
            return versionFms;
        }
        #endregion

        #region GDSVersion
        /// <summary>
        /// Field 7 is the highest index read, matching the minimum of seven values after the prefix
        /// passed to GetData.
        /// </summary>
        private void SetGDSVersion(string[] values, VersionFMS versionFms)
        {
            try
            {
                versionFms.GDSVersion = int.Parse(values[7], SquarellHelper.SquarellCi.NumberFormat);
            }
            catch (System.Exception)
            {
            }
        }

        public IFMS ReadGDSVersionOnly(string line)
        {
            var versionFms = new VersionFMS();
            var values = SquarellHelper.GetData(line, VersionFMS.LineStart, 7);
            if (values == null)
            {
                return versionFms;
            }
            SetGDSVersion(values, versionFms);
            return versionFms;
        }
        #endregion

        #region DCFVersion
        /// <summary>
        /// Takes the text after '=' as is, without trimming.
        /// </summary>
        private void SetDCFVersion(string[] values, VersionFMS versionFms)
        {
            versionFms.DCFVersion = values[1];
        }

        /// <summary>
        /// Requires exactly two '=' parts; a line with no '=' or with more than one yields an empty
        /// VersionFMS.
        /// </summary>
        public IFMS ReadDCFVersionOnly(string line)
        {
            var versionFms = new VersionFMS();
            var values = SquarellHelper.GetData(line, "$Version");
            if (values == null || values.Length != 2)
            {
                return versionFms;
            }
            SetDCFVersion(values, versionFms);
            return versionFms;
        }

        /// <summary>
        /// Always overwrites values through ref, even when returning false, so the caller's earlier
        /// array is replaced.
        /// </summary>
        public bool CanReadDCFVersion(string line, ref string[] values)
        {
            values = SquarellHelper.GetData(line, "$Version");
            if (values == null || values.Length != 2)
            {
                return false;
            }

            return true;
        }
        #endregion
    }
}
