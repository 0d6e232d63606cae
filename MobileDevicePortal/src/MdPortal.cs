/*
 * Serves per-company configuration files and keeps one-time configuration backups per mobile
 * device on disk. RequestConfigurationFile runs an ordered chain of checks and maps the first
 * failure to a response state. BackupPpccConfiguration writes a device folder holding an empty
 * file named after the company plus the config bytes. GetPpccConfigurationFromBackup reads that
 * pair back and then deletes the folder, so each backup can be restored once. IsInsideFolder keeps
 * caller-supplied device identifiers and file names from resolving outside their root folders.
 */
using System;
using System.IO;
using System.Linq;

namespace MobileDevicePortal
{
    public class MdPortal
    {
        /// <summary>
        /// Each company folder must hold this file, and its whole text is the company password.
        /// </summary>
        public const string PasswordFileName = "_password";
        public const string ConfigFileName = "ppcc.cfg.dll";

        /// <summary>
        /// Root holding one folder per company, named by company name.
        /// </summary>
        private readonly string _filesPath;
        /// <summary>
        /// Root holding one folder per device, named by device identifier.
        /// </summary>
        private readonly string _ppccBackupPath;

        public MdPortal(string filesPath, string ppccBackupPath)
        {
            _filesPath = filesPath;
            _ppccBackupPath = ppccBackupPath;
        }

        public string Ping()
        {
            return "Welcome! to MDPortal - WebAPI";
        }

        /// <summary>
        /// The check order matters: the password file is read only after CompanyDataIsValid
        /// confirms it exists, because File.ReadAllText would otherwise throw, and nothing here
        /// catches that.
        /// </summary>
        public ConfigurationFileResponse RequestConfigurationFile(string companyName, string companyPassword, string fileName)
        {
            if (!CompanyExists(companyName))
            {
                return new ConfigurationFileResponse
                {
                    State = ConfigurationFileResponseState.ErrorUnknownCompanyName
                };
            }

            if (!CompanyDataIsValid(companyName))
            {
                return new ConfigurationFileResponse
                {
                    State = ConfigurationFileResponseState.ErrorCompanyDataInvalid
                };
            }

            if (!CompanyPasswordIsCorrect(companyName, companyPassword))
            {
                return new ConfigurationFileResponse
                {
                    State = ConfigurationFileResponseState.ErrorWrongCompanyPassword
                };
            }

            // Null covers a name with separators, a path outside the files root, and a missing
            // file, and all of these report ErrorFileDoesntExist.
            var file = GetCompanyFile(companyName, fileName);
            if (file == null)
            {
                return new ConfigurationFileResponse
                {
                    State = ConfigurationFileResponseState.ErrorFileDoesntExist
                };
            }

            return new ConfigurationFileResponse
            {
                State = ConfigurationFileResponseState.Success,
                Data = file
            };
        }

        public BackupPpccResponse BackupPpccConfiguration(BackupPpccInfo backupPpccInfo)
        {
            try
            {
                // Any exception in the block, including from null inputs, becomes a failed
                // response carrying the exception text.
                string deviceBackupFolder = Path.Combine(_ppccBackupPath, backupPpccInfo.MobileDeviceIdentifier);
                string companyNameFile = Path.Combine(deviceBackupFolder, backupPpccInfo.CompanyName);
                // For example, an identifier of "..\x" resolves outside the backup root and is
                // rejected before any folder is created or cleared.
                if (!IsInsideFolder(_ppccBackupPath, deviceBackupFolder) || !IsInsideFolder(deviceBackupFolder, companyNameFile))
                {
                    return new BackupPpccResponse { Success = false, Error = "Invalid device identifier or company name" };
                }

                if (!Directory.Exists(deviceBackupFolder))
                {
                    Directory.CreateDirectory(deviceBackupFolder);
                }
                else
                {
                    // Clearing earlier files, including nested ones, leaves only the new company
                    // file and config for restore to find; subdirectories themselves remain.
                    var filesToDelete = Directory.EnumerateFiles(deviceBackupFolder, "*.*", SearchOption.AllDirectories);
                    foreach (var file in filesToDelete)
                    {
                        File.Delete(file);
                    }
                }
                // Creates a file with the Company name under the device folder
                using (File.Create(companyNameFile))
                { }

                // WriteAllBytes overwrites the file and throws on null bytes, which the catch
                // below turns into a failure.
                File.WriteAllBytes(Path.Combine(deviceBackupFolder, ConfigFileName), backupPpccInfo.PpccConfig);

                return new BackupPpccResponse { Success = true };
            }
            catch (Exception exception)
            {
                return new BackupPpccResponse { Success = false, Error = exception.ToString() };
            }
        }

        public DevicePpccConfigurationResponse GetPpccConfigurationFromBackup(string mobileDeviceIdentifier)
        {
            string deviceBackupFolder = Path.Combine(_ppccBackupPath, mobileDeviceIdentifier);

            try
            {
                var isValidPath = IsInsideFolder(_ppccBackupPath, deviceBackupFolder);
                if (!isValidPath)
                {
                    // A rejected identifier yields null rather than a failed response, so callers
                    // must handle null.
                    return null;
                }

                if (!Directory.Exists(deviceBackupFolder))
                {
                    var notFoundResponse = new DevicePpccConfigurationResponse
                    {
                        Success = false,
                        Error = $"No backup found for the device Identifier({mobileDeviceIdentifier})"
                    };
                    return notFoundResponse;
                }

                // Empty strings mean the file has not been found yet.
                string configFile = string.Empty, companyNameFile = string.Empty;
                bool configFound = false;
                // Only top-level files are scanned. A file whose path contains ConfigFileName
                // becomes the config, and any other file is taken as the company name.
                var filesInDeviceFolder = Directory.EnumerateFiles(deviceBackupFolder);
                foreach (var file in filesInDeviceFolder)
                {
                    // If both PpccConfig & CompanyNameFile have been retrieved, then exit gracefully.
                    if (string.IsNullOrEmpty(configFile) && file.Contains(MdPortal.ConfigFileName))
                    {
                        configFile = file;
                    }
                    else
                    {
                        // The company name is recovered from the name of the empty file written
                        // during backup.
                        companyNameFile = Path.GetFileName(file);
                    }

                    // With files "Acme" and "ppcc.cfg.dll" in either order, both values are set
                    // after the second file, and the loop stops.
                    if (!string.IsNullOrEmpty(configFile) && !string.IsNullOrEmpty(companyNameFile))
                    {
                        configFound = true;
                        break;
                    }
                }

                // A folder holding only one of the two files, or no files, fails here and is left
                // in place.
                if (!configFound)
                {
                    return new DevicePpccConfigurationResponse
                    {
                        Success = false,
                        Error = $"Valid backup not found for the device Identifier({mobileDeviceIdentifier})"
                    };
                }

                var response = new DevicePpccConfigurationResponse
                {
                    Success = true
                };

                // The bytes are read into memory before the folder is deleted below.
                response.BackupPpccInfo = new BackupPpccInfo()
                {
                    MobileDeviceIdentifier = mobileDeviceIdentifier,
                    CompanyName = companyNameFile,
                    PpccConfig = File.ReadAllBytes(configFile)
                };

                // Delete device folder
                if (Directory.Exists(deviceBackupFolder))
                {
                    // After a successful restore, a second call for the same device reports "No
                    // backup found".
                    Directory.Delete(deviceBackupFolder, true);
                }

                return response;
            }
            catch (Exception exception)
            {
                var errorResponse = new DevicePpccConfigurationResponse
                {
                    Success = false,
                    Error = exception.ToString()
                };
                return errorResponse;
            }
        }

        #region Private Methods

        /// <summary>
        /// Normalizes the base to a full path ending in a separator, with an empty base meaning the
        /// current directory, then compares prefixes ignoring case.
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string path)
        {
            string fullBase = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder);
            // Without the trailing separator, base "C:\bk" would wrongly match "C:\bk2\dev".
            if (!fullBase.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                fullBase += Path.DirectorySeparatorChar;
            }
            // A path equal to the base itself fails. For example, an empty identifier combines to
            // the root "C:\bk", which does not start with "C:\bk\", so it is rejected.
            return Path.GetFullPath(path).StartsWith(fullBase, StringComparison.OrdinalIgnoreCase);
        }

        private string GetCompanyPath(string companyName)
        {
            return Path.Combine(_filesPath, companyName);
        }

        private bool CompanyExists(string companyName)
        {
            return Directory.Exists(GetCompanyPath(companyName));
        }

        private bool CompanyDataIsValid(string companyName)
        {
            // Company data counts as valid when the password file is present.
            return File.Exists(Path.Combine(GetCompanyPath(companyName), PasswordFileName));
        }

        private bool CompanyPasswordIsCorrect(string companyName, string companyPassword)
        {
            // The whole file text must equal the password exactly and ordinally, so a trailing
            // newline in the file makes every password fail.
            return File.ReadAllText(Path.Combine(GetCompanyPath(companyName), PasswordFileName)) == companyPassword;
        }

        private byte[] GetCompanyFile(string companyName, string fileName)
        {
            // A name with a directory or volume separator is rejected before any path is built.
            if (fileName.Contains(Path.DirectorySeparatorChar) || fileName.Contains(Path.VolumeSeparatorChar))
            {
                return null;
            }

            string path = Path.Combine(GetCompanyPath(companyName), fileName);
            var canonicalFullPath = Path.GetFullPath(path);
            // For example, fileName ".." combines to the files root itself, whose full path lacks
            // the trailing separator, so it is rejected.
            if (!IsInsideFolder(_filesPath, canonicalFullPath))
            {
                return null;
            }

            // File.Exists is false for directories, so naming a subfolder also returns null.
            if (!File.Exists(path))
            {
                return null;
            }

            return File.ReadAllBytes(path);
        }

        #endregion
    }
}
