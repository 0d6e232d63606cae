using System.Data;
using DortaRia.Core.DB;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.SVZ;
using DortaRia.Core.FVDB.Helper;

namespace DortaRia.Core.FVDB
{
    /// <summary>
    /// Base of the table accessors: commands, selects and updates on the app database, and the
    /// current device and session.
    /// </summary>
    public abstract class DbBase
    {
        protected readonly IDBManager DbManager;

        protected DbBase(IDBManager dbManager)
        {
            DbManager = dbManager;
        }

        protected int DeviceId => DbManager.GetDeviceID();

        protected int SessId => DbManager.GetSessID();

        protected IDbConnection Connection => DbManager.GetDBConnection();

        protected IDbCommand CreateCommand() => Connection.CreateCommand();

        protected SQL.SQLSelect CreateSelect(IDbTransaction transaction = null) =>
            DBManageTable.SQLCommandBuilderHelper.GetSelect(Connection, transaction);

        protected SQL.SqlUpdate CreateUpdate(DBTables table) => new SQL.SqlUpdate(Connection, table);

        protected SQL.SqlInsert CreateInsert(DBTables table) => new SQL.SqlInsert(Connection, table);

        /// <summary>Prices are left off printed receipts when the setting hides them for the customer's payment mode.</summary>
        protected static bool HidePricesForPrinting(SVZ.SVZ svz, PaymentModes zahlungsMode) =>
            SvzHelpers.HidePricesForPrinting(svz, zahlungsMode);
    }

    public static class CoreDb
    {
        public static IDbConnection GetDBConnection() => FvRegistry.Resolve<IDBManager>().GetDBConnection();
    }
}
