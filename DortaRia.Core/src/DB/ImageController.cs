/*
 * Loads images by id from a separate image database table, decodes them into SkiaSharp bitmaps and
 * keeps them in a per-instance cache, so only the first request for an id reads the database. It
 * also copies the two splash-screen images from the database to files and raises a static flag
 * when a written file's size differs from the previous one. All database work goes through the
 * single `_conn` field: each operation opens it through connOpen and closes it in a finally block.
 * SetConnectionSettings supplies the path and password used by CreateImageDBConn. The controller
 * also serves as the IDBConnectionAccess handed to DBManager.DBExists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using DortaRia.Common.DB.Enums;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.FVDB.SQL;
using DortaRia.Core.Utils;
using DortaRia.Core.Work.Helper.Image;
using SkiaSharp;

namespace DortaRia.Core.DB
{
    public class ImageController : IImageDbInitializer, IDBConnectionAccess
    {
        /// <summary>
        /// Set to true only by SaveDBImageToFile, when a freshly written splash file's length
        /// differs from the old file's length; nothing in this class resets it.
        /// </summary>
        public static bool SplashScreenImagesReloaded;

        private readonly IDBManagerDataAccess _lvDb;
        private string _dbPath = null;
        private string _dbPass = null;
        private IDbConnection _conn;

        /// <summary>
        /// Created lazily by GetImage and keyed by id alone. Bitmaps stay in it for the
        /// controller's lifetime, and ids that failed to load are never added, so they are queried
        /// again on every call.
        /// </summary>
        private Dictionary<int, SKBitmap> _imageList;

        public string DBPath
        {
            get { return _dbPath; }
        }

        public bool IsInitialized
        {
            get { return _dbPath != null; }
        }

        public void SetConnectionSettings(string _dbPath, string _dbPass)
        {
            // A different path is logged but still applied, so the next connection uses the new
            // path.
            if (this._dbPath is not null && this._dbPath != _dbPath)
                Log.Error("Image DB path change during runtime?");
            this._dbPath = _dbPath;
            this._dbPass = _dbPass;
        }

        public ImageController(IDBManagerDataAccess lvDB)
        {
            _lvDb = lvDB;
        }      

        public SKBitmap GetImage(ImageValues aImageVal)
		{
			return GetImage((int)aImageVal, true);
		}

		/// <summary>
		/// Returns the cached bitmap if present; otherwise it opens a connection, loads and decodes
		/// the grayscale entry, caches it on success and closes the connection. If nothing can be
		/// loaded, it returns a new 1x1 placeholder or null, depending on createTempImage.
		/// </summary>
		public SKBitmap GetImage(int imageID, Boolean createTempImage)
        {
            //Check if this image was already loaded, in some cases for business logic it could be preferable to keep images in RAM instead of loading over and over again from DB               
            if (_imageList is not null && _imageList.ContainsKey(imageID))         
                return _imageList[imageID];
            
            //Image List was not created yet
            if (_imageList is null)               
                _imageList = new Dictionary<int, SKBitmap>();
            
            // The return value is ignored. If opening fails, LoadImageAsBytes sees no open
            // connection and yields null, which leads to the placeholder or null result below.
            connOpen();
            try
            {
                // The type is always ImageGrayScale here, whereas the splash export uses the
                // configured `_lvDb.imageType`.
                var bitmap = LoadBitmap(imageID, ImageType.ImageGrayScale);
                if (bitmap is not null)
                {                   
                    // Only real bitmaps are cached, so a missing id gets a new placeholder
                    // instance on every call.
                    _imageList.Add(imageID, bitmap);
                    return bitmap;
                }
            }
            catch (Exception e)
            {
                Log.Error(e);
            }
            finally
            {
                // Closing after every cache miss means each new id pays for opening a fresh
                // connection.
                connClose();
            }
            if(createTempImage)
                return CreateSinglePixelGrayBitmap();
            return null;
        }

        public ImageWithMultipleRefs GetImageWithMultipleRefs(int imageID, Boolean createTempImage)
        {
            // The wrapped bitmap may be the same cached instance held by the cache and by other
            // wrappers.
            var image = new ImageWithMultipleRefs(GetImage(imageID, createTempImage)); 
            image.IncrementNumberOfReferences();
            return image;
        }

        /// <summary>
        /// Closes first so the file is not held open, deletes it, then rebuilds an empty database
        /// with its table through CheckDBExists.
        /// </summary>
        void DeleteDB()
        {
            connClose();
            if (File.Exists(_dbPath))
                File.Delete(_dbPath);
            CheckDBExists();
        }

        public void CheckDBExists()
        {
            // After DBManager.DBExists is called with this controller as its connection access,
            // the tImage table is created if absent. Failures are only logged, so callers get no
            // signal.
            DBManager.DBExists(_dbPath, _dbPass, true, this); //Does Image DB need to be accessed from multiple devices/threads?
            try
            {
                connOpen();
                using (var cmd = _conn.CreateCommand())
                    if (!DBUtils.DBTableExists(cmd, DBTables.tImage))
                    {
                        DBManageTable.CreateTable(cmd, DBTables.tImage, null);
                    }
            }
            catch (Exception exc)
            {
                Log.Error(exc);                
            }
            finally
            {
                connClose();
            }
        }        

        /// <summary>
        /// Exports the portrait splash first, then the horizontal one. Each call opens and closes
        /// its own connection when none is held.
        /// </summary>
        public void CreateSplashScreenImageFileDb()
        {
            var portraitFilePath = FvApplication.GetSplashScreenPath();
			
            SaveDBImageToFile((int)ImageValues.splash, _lvDb.imageType, portraitFilePath);            

            var horizontalFilePath = FvApplication.GetSplashScreenPathHorizontal();
            SaveDBImageToFile((int)ImageValues.splash_horizontal, _lvDb.imageType, horizontalFilePath);
        }

        public IDbConnection CreateImageDBConn(bool setThreadingMode, bool setJournalMode)
        {
            // Falls back to FvApplication.ImageDbPath when SetConnectionSettings has not yet
            // supplied a path.
            return DbConnectionFactory.Create(_dbPath ?? FvApplication.ImageDbPath, _dbPass, setThreadingMode, setJournalMode, false);
        }

        /// <summary>
        /// Returns true only when it created a new connection. It returns false both on failure and
        /// when the existing connection is in any state other than Closed or Broken, so false does
        /// not by itself mean no connection is available.
        /// </summary>
        bool connOpen() //Do not use multithreaded conn for image connection
        {
            if(_conn is null || _conn.State == ConnectionState.Broken || _conn.State == ConnectionState.Closed)                
            {                
                try
                {
                    _conn = CreateImageDBConn(true, true); //Image DB can only be accessed from one thread at the same time, images always are requested by UI thread!
                }
                catch (Exception ex)
                {
                    // Kept for IDBConnectionAccess users, since this method reports failure only
                    // through its return value.
                    LastConnectionException = ex;
                    Log.Error(ex, "Info", "Unable to open image DB connection.");
                    ProgramStartErrorCodes.SetCurrentIfNull(ProgramStartErrorCodes.ErrorOpeningImageDatabase(ex.Message));
                    return false;
                }
                return true;
            }
            return false;
        }

        void connClose()
        {
            // The finally clears `_conn` even if Close throws, so the next connOpen builds a new
            // connection; the exception still propagates to the caller.
            if (_conn is not null)
            {
                try { _conn.Close(); }
                finally { _conn = null; }
            }
        }

        void SaveDBImageToFile(int id, ImageType imageType, string fileName)
        {
            // Opens and closes a connection only when none exists, leaving a connection that the
            // caller already holds untouched.
            var custOpen = (_conn is null);
            try
            {
                if (custOpen)
                    connOpen();

                if (_conn is not null && _conn.State == ConnectionState.Open)
                {
                    using (IDbCommand lvCommand = _conn.CreateCommand())
                    {                        
                        lvCommand.CommandText = "select image from timage where id=" + id + " and bw=" + (byte)imageType + ";";

                        using (IDataReader reader = lvCommand.ExecuteReader(CommandBehavior.SequentialAccess))
                        {
                            if (reader.Read())
                            {
                                // The old file's length, or 0 when the file is missing, is
                                // compared after writing to decide whether the splash changed.
                                long lvOrgLength = 0;
                                var org = new FileInfo(fileName);
                                if (org is not null && org.Exists)                               
                                    lvOrgLength = org.Length;

                                // A null buffer makes GetBytes return the field's total length
                                // without copying, which is used to size the buffer.
                                long lvLengthInDB = reader.GetBytes(0, 0, null, 0, 0);                                
                                if (lvLengthInDB > 0)
                                {
                                    byte[] lvBuffer = new byte[lvLengthInDB];
                                    if (reader.GetBytes(0, 0, lvBuffer, 0, (int)lvLengthInDB) > 0)
                                    {
                                        // Removed first because FileMode.CreateNew throws if the
                                        // file exists.
                                        if (File.Exists(fileName))
                                            File.Delete(fileName);

                                        FileStream lvFile = new FileStream(fileName, FileMode.CreateNew);
                                        lvFile.Write(lvBuffer, 0, lvBuffer.Length);
                                        lvFile.Flush();
                                        lvFile.Close();
                                        // Only the size is compared. A new 20480-byte image
                                        // replacing a 20480-byte file leaves the flag unset even
                                        // if the pixels differ, while writing any non-empty image
                                        // where no file existed (old length 0) sets it.
                                        if (lvLengthInDB != lvOrgLength)                                        
                                            SplashScreenImagesReloaded = true;                                        
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch(Exception e)
            {
                Log.Error(e);
            }
            finally
            {
                if (custOpen)
                    connClose();
            }
        }

        public static SKBitmap CreateSinglePixelGrayBitmap()
        {
            var grayBitmap = new SKBitmap(new SKImageInfo(1, 1));
            grayBitmap.SetPixel(0, 0, new SKColor(0xD3, 0xD3, 0xD3));
            return grayBitmap;
        }

        /// <summary>
        /// Expects the caller to have opened `_conn`. It returns null when the connection is not
        /// open, no row matches, the column is NULL or the query throws.
        /// </summary>
        byte[] LoadImageAsBytes(int id, ImageType imageType)
        {
            byte[] lvImageBytes = null;

            try
            {
                if (_conn is not null && _conn.State == ConnectionState.Open)
                {                    
                    using (IDbCommand lvCommand = _conn.CreateCommand())
                    {
                        lvCommand.CommandText = "SELECT image FROM tImage WHERE id=" + id + " AND bw=" + (byte)imageType;

                        using (IDataReader reader = lvCommand.ExecuteReader(CommandBehavior.SequentialAccess))
                        {                           
                            if (reader.Read() && !reader.IsDBNull(0))
                                lvImageBytes = (byte[])reader.GetValue(0);
                        }
                    }
                }
            }
            catch(Exception e)
            {
                Log.Error(e);
            }
            return lvImageBytes;
        }

        SKBitmap LoadBitmap(int id, ImageType imageType)
        {
            SKBitmap bmImage = null;

            try
            {
                var bytes = LoadImageAsBytes(id, imageType);

                // An empty byte array is treated like a missing image. If SKBitmap.Decode cannot
                // read the data, bmImage stays null and GetImage falls back to the placeholder.
                if (bytes is not null && bytes.Length > 0)
                {                    
                    var ms = new MemoryStream();
                    ms.Write(bytes, 0, bytes.Length);
                    ms.Position = 0;
                    
                    bmImage = SKBitmap.Decode(ms);
                    
                    ms.Close();
                }
            }
            catch (Exception e)
            {
                Log.Error(e);
            }
            return bmImage;
        }

        #region IDBConnectionAccess

        /// <summary>
        /// May return null when no connection existed and opening fails.
        /// </summary>
        IDbConnection IDBConnectionAccess.GetDBConnection()
        {
            connOpen();
            return _conn;
        }

        void IDBConnectionAccess.CloseDBConnection()
        {
            connClose();
        }

        public Exception LastConnectionException { get; set; }

        bool IDBConnectionAccess.CreateDBConnection()
        {
            // Because of connOpen's rule, this returns false when a usable connection is already
            // held.
            return connOpen();
        }

        #endregion

    }
}
