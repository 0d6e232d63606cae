/*
 * Keeps one lazily loaded copy in memory of the main settings and one of the changeable settings.
 * Each is read from a password-protected zip archive that holds a single entry with the object
 * serialized as XML. Loading finds that entry, copies it into memory, checks its CRC32 against the
 * entry header and deserializes it. Save writes a temporary archive first and then swaps it into
 * place by way of an old-file rename. The Settings and ChangeableSettings getters, Save, Exists,
 * ClearMemoryCopy and Delete each take LockObj.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using ICSharpCode.SharpZipLib.Checksum;
using ICSharpCode.SharpZipLib.Zip;
using DortaRia.Common.MobileLogging;

namespace DortaRia.Mobile.Ppcc.Core.Configuration
{
  public static class Config
  {
    public const string ConfigFileName = "ppcc.cfg.dll";
    public const string ConfigFileNameTmp = "ppcc.cfg.tmp.dll";
    public const string ConfigFileNameOld = "ppcc.cfg.old.dll";
    private const string ChangeableSettingsFileName = "ppcc2.cfg.dll";
    public const string ConfigFileNameInZip = "ppcc.cfg";
    /// <summary>
    /// Passed to every load and save in this class, so archives are read back with the same value
    /// they were written with.
    /// </summary>
    public static string Password = "CONFIG_ZIP_PASSWORD";

    /// <summary>
    /// Every path below is recomputed from this on each access, so it must be set before first use,
    /// because Path.Combine throws on null.
    /// </summary>
    public static string SettingsPathDefault { get; set; }
    public static string SettingsFilePath => Path.Combine(SettingsPathDefault, ConfigFileName);
    public static string ChangeableSettingsFilePath => Path.Combine(SettingsPathDefault, ChangeableSettingsFileName);
    private static string SettingsFilePathTmp => Path.Combine(SettingsPathDefault, ConfigFileNameTmp);
    private static string SettingsFilePathOld => Path.Combine(SettingsPathDefault, ConfigFileNameOld);

    public static string PathStorageCard => Path.Combine(SettingsPathDefault, "files");
    public static string RegisterSerialStreamLogDir => Path.Combine(SettingsPathDefault, "SerialStreamLogDir");

    internal static object LockObj = new object();

    private static Settings _settings;
    private static ChangeableSettings _changeableSettings;

    public static Settings Settings
    {
      get
      {
        lock (LockObj)
        {
          if (_settings != null)
          {
            return _settings;
          }

          // Exists takes LockObj again, which Monitor allows on the same thread.
          if (Exists)
          {
            try
            {
              _settings = LoadFileAndReturnSettings<Settings>(SettingsFilePath, Password);
            }
            catch (Exception ex)
            {
              Log.Error(ex, "Config.Settings - Config file found, but error reading it.");
            }
          }

          // A missing or unreadable file both end here: defaults are used, and written out only when
          // no file exists; a write failure is only logged so the getter still returns them.
          if (_settings == null)
          {
            _settings = new Settings();
            if (!Exists) { try { Save(); } catch (Exception ex) { Log.Error(ex, "Config.Settings - Error creating the (default) config file."); } }
          }

          return _settings;
        }
      }
    }

    public static ChangeableSettings ChangeableSettings
    {
      get {
        lock (LockObj)
        {
          if (_changeableSettings == null)
          {
            // LoadChangeableSettings always leaves a non-null instance, so this getter never
            // returns null.
            LoadChangeableSettings();
          }
          return _changeableSettings;
        }
      }
    }
    /// <summary>
    /// A read that throws is only logged and keeps any earlier copy. A missing file, a missing
    /// entry or no earlier copy falls back to a new default instance.
    /// </summary>
    public static void LoadChangeableSettings()
    {
      if (File.Exists(ChangeableSettingsFilePath))
      {
        try
        {
          // The flag is set for the duration of deserialization and cleared in finally, even when
          // the read throws.
          ChangeableSettings.IsLoading = true;
          _changeableSettings = LoadFileAndReturnSettings<ChangeableSettings>(ChangeableSettingsFilePath, Password);
        }
        catch (Exception ex)
        {
          Log.Error(ex, "Config.ChangeableSettings - ChangeableConfig file found, but error reading it.");
        }
        finally
        {
          ChangeableSettings.IsLoading = false;
        }
      }
      else
      {
        Log.Event("Config.LoadChangeableSettings- ChangeableConfig file not found!", new Dictionary<string, string> { {"Path", ChangeableSettingsFilePath}});
      }
      if (_changeableSettings == null) { 
        _changeableSettings = new ChangeableSettings();
      }
    }

    public static bool Exists
    {
      get
      {
        lock (LockObj)
        {
          return File.Exists(SettingsFilePath);
        }
      }
    }

    /// <summary>
    /// Opens the file read-only. Returns null when no entry with the expected name exists, and
    /// throws IOException when the CRC32 does not match.
    /// </summary>
    public static T LoadFileAndReturnSettings<T>(string filePath, string password) where T : class
    {
      var xs = new XmlSerializer(typeof(T));

      using (var fs = File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
      {
        using (var zis = new ZipInputStream(fs) { IsStreamOwner = false, Password = password })
        {
          ZipEntry theEntry;
          // When the loop ends, theEntry is either the matching entry or null after the last
          // entry.
          while ((theEntry = zis.GetNextEntry()) != null)
          {
            if (theEntry.Name == ConfigFileNameInZip)
            {
              break;
            }
          }

          if (theEntry != null)
          {
            using (var ms = new MemoryStream())
            {
              // Copies at most the uncompressed size recorded in the entry header.
              CopyStream(zis, ms, theEntry.Size);
              ms.Seek(0, SeekOrigin.Begin);
              // The checksum is taken over the decompressed bytes, which is what the header CRC
              // describes.
              long crc = GenerateCrc32(ms, ms.Length);
              ms.Seek(0, SeekOrigin.Begin);

              if (theEntry.Crc != crc) { throw new IOException("Error extracting file CRC32 mismatch."); }

              return (T)xs.Deserialize(ms);
            }
          }
        }
      }

      return null;
    }

    /// <summary>
    /// Serializes whatever _settings currently holds. The finally block removes the tmp file even
    /// if writing or a move fails, and any exception still propagates to the caller.
    /// </summary>
    public static void Save() 
    {
      lock (LockObj)
      {
        try
        {
          SaveSettingsToFile(_settings, SettingsFilePathTmp, Password);

          // Copy to Old, Remove old config, move new into place.
          if (File.Exists(SettingsFilePath))
          {
            // File.Move cannot overwrite an existing target, so a leftover old file must be
            // removed first.
            if (File.Exists(SettingsFilePathOld))
            {
              File.Delete(SettingsFilePathOld);
            }
            File.Move(SettingsFilePath, SettingsFilePathOld);
          }

          // The live path is free at this point because the previous file was moved aside.
          File.Move(SettingsFilePathTmp, SettingsFilePath);

          // Remove Old
          if (File.Exists(SettingsFilePathOld))
          {
            File.Delete(SettingsFilePathOld);
          }
        }
        finally
        {
          if (File.Exists(SettingsFilePathTmp))
          {
            File.Delete(SettingsFilePathTmp);
          }
        }
      }
    }

    public static void SaveSettingsToFile<T>(T settingsToSave, string filePath, string password) where T : class
    {
      using (var ms = new MemoryStream())
      {
        var xs = new XmlSerializer(typeof(T));
        xs.Serialize(ms, settingsToSave);

        SaveToFile(ms, filePath, password);
      }
    }

    /// <summary>
    /// Writes one entry named ConfigFileNameInZip stamped with the current time. IsStreamOwner is
    /// false, so the FileStream is closed by its own using.
    /// </summary>
    private static void SaveToFile(MemoryStream msData, string filePath, string password)
    {
      using (var fs = File.Open(filePath, FileMode.Create, FileAccess.Write, FileShare.Read))
      {
        using (var zip = new ZipOutputStream(fs) { IsStreamOwner = false, Password = password })
        {
          msData.Seek(0, SeekOrigin.Begin);
          var entry = new ZipEntry(ConfigFileNameInZip) { DateTime = DateTime.Now };
          zip.PutNextEntry(entry);
          // The memory stream was rewound just before, so the whole serialized XML is copied.
          CopyStream(msData, zip, (int)msData.Length);
          zip.Finish();
        } 
      }
    }

    /// <summary>
    /// The next Settings access reads from disk again.
    /// </summary>
    public static void ClearMemoryCopy()
    {
      lock (LockObj)
      {
        _settings = null;
      }
    }

    /// <summary>
    /// After this, the next Settings access finds no file and so creates defaults and saves them.
    /// </summary>
    public static void Delete()
    {
      lock (LockObj)
      {
        if (File.Exists(SettingsFilePath))
        {
          File.Delete(SettingsFilePath);
        }

        ClearMemoryCopy();
      }
    }

    /// <summary>
    /// Reads 512-byte chunks until dataLength bytes are consumed or the stream returns 0. For
    /// example, 1300 bytes are read as 512, 512 and 276.
    /// </summary>
    private static long GenerateCrc32(Stream stream, long dataLength)
    {
      var buffer = new byte[512];
      var crc32 = new Crc32();
      crc32.Reset();

      int currentBytesRead;
      do
      {
        var bufferCount = Math.Min((int)dataLength, buffer.Length);
        currentBytesRead = stream.Read(buffer, 0, bufferCount);

        crc32.Update(new ArraySegment<byte>(buffer, 0, bufferCount));

        dataLength -= currentBytesRead;
      } while (dataLength > 0 && currentBytesRead > 0);

      return crc32.Value;
    }

    /// <summary>
    /// Uses the same chunking as GenerateCrc32. It stops early if the source returns 0 before
    /// dataLength bytes have arrived.
    /// </summary>
    private static void CopyStream(Stream fromStream, Stream toStream, long dataLength)
    {
      var buffer = new byte[512];
      int currentBytesRead;
      do
      {
        var bufferCount = Math.Min((int)dataLength, buffer.Length);
        currentBytesRead = fromStream.Read(buffer, 0, bufferCount);
        toStream.Write(buffer, 0, currentBytesRead);

        dataLength -= currentBytesRead;
      } while (dataLength > 0 && currentBytesRead > 0);
    }
  }

  /// <summary>
  /// Serializable pair of a nullable address and an integer id.
  /// </summary>
  [Serializable]
  public class MSysDeviceBluetoothAddress
  {
    public long? Address { get; set; }
    public int Id { get; set; }
  }
}
