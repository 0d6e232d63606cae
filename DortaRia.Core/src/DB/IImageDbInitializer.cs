/*
 * Image database setup: an existence check, a splash-screen db, and connections with optional
 * threading and journal settings.
 */
using System.Data;

namespace DortaRia.Core.DB;
public interface IImageDbInitializer
{
    bool IsInitialized { get; }
    void CheckDBExists();
    void CreateSplashScreenImageFileDb();
    IDbConnection CreateImageDBConn(bool setThreadingMode, bool setJournalMode);
}
