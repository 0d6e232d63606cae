/*
 * Declares a factory that returns an IDbConnection for a database path and password; all three
 * optional switches default to false.
 */
using System.Data;

namespace DortaRia.Core.FVDB.SQL
{
    public interface IDbConnectionFactory
    {
        IDbConnection Create(string dbPath, string password, bool setThreadingMode = false, bool setJournalMode = false, bool registerFunctions = false);
    }
}
