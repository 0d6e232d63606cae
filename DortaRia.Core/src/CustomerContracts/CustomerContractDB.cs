/*
 * Reads and updates customer contract rows for one customer through a connection resolved from
 * FvRegistry on every call. LoadCustomerContractsForProduct builds a filtered select and attaches
 * the matching contracts to a product. GetCustomerContractDetails fetches a single contract by
 * customer and id. UpdateCustomerContractQuantity writes the available quantity either inside a
 * transaction the caller passes in or inside one it opens itself.
 */
using System.Data;
using System.Data.Common;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.DB;
using DortaRia.Core.FVDB.DBStructure;
using static DortaRia.Core.FVDB.DBStructure.DBManageTable;
using DortaRia.Core.FVDB.SQL;
using DortaRia.Core.Utils;
using DortaRia.Core.ViewContracts.Data;

namespace DortaRia.Core.CustomerContracts
{
    public class CustomerContractDB
    {
        /// <summary>
        /// Attaches the customer's active contracts that have not ended to the product. A contract
        /// qualifies when its article is this product or NULL and its position is this one or NULL.
        /// A database error is only logged, and product.CustomerContracts is then left unchanged.
        /// </summary>
        public static void LoadCustomerContractsForProduct(int kundenId, int kundenPos, Product product, string unit)
        {
            try
            {
                var sqlCon = FvRegistry.Resolve<IDBManager>().GetDBConnection();
                using (var sql = sqlCon.GetSelect())
                {
                    // Selects the columns CustomerContract defines before the filter is appended
                    // to the same statement.
                    CustomerContract.ConfigureSqlColumns(sql);
                    sql.WHERE()
                        // Core filter: Customer ID
                        .EQUAL(tCustomerContract.kundenID, kundenId)
                        .AND()
                        // Only active contracts
                        .EQUAL(tCustomerContract.isActive, 1)
                        .AND()
                        // Match either exact article or NULL (articleId might be NULL)
                        .BracketOpen()
                        .EQUAL(tCustomerContract.articleID, product.ProductId)
                        .OR()
                        .ISNULL(tCustomerContract.articleID)
                        .BracketClose()
                        .AND()
                        // Match either exact pos or NULL
                        .BracketOpen()
                        .EQUAL(tCustomerContract.kundenPos, kundenPos)
                        .OR()
                        .ISNULL(tCustomerContract.kundenPos)
                        .BracketClose()
                        .AND()
                        // Check validity (NULL end date or future)
                        .BracketOpen()
                        .ISNULL(tCustomerContract.endDate)
                        .OR()
                        .Test(tCustomerContract.endDate, Op.GreaterOrEqual, DateTime.Now)
                        .BracketClose()
                        ;
                    var customerContracts = sql.ExecuteQuery<CustomerContract>();
                    // The unit is not read from the row, so every loaded contract gets the unit
                    // the caller passes in.
                    customerContracts.ForEach(c => c.Unit = unit);
                    // An empty result is stored as null, not as an empty list, so readers must
                    // handle null.
                    product.CustomerContracts = customerContracts.Count > 0 ? customerContracts : null;
                }
            }
            catch (DbException dbe)
            {
                Log.Error(dbe);
            }
        }

        /// <summary>
        /// A null contractId returns null without querying. Otherwise it returns the first row
        /// matching both the customer and the id, or null. Database exceptions are not caught here.
        /// </summary>
        public static CustomerContract? GetCustomerContractDetails(int kundenId, int? contractId)
        {
            if (contractId == null) return null;
            var sqlCon = FvRegistry.Resolve<IDBManager>().GetDBConnection();
            using (var sql = sqlCon.GetSelect())
            {
                CustomerContract.ConfigureSqlColumns(sql);
                sql.WHERE()
                    // Core filter: Customer ID
                    .EQUAL(tCustomerContract.kundenID, kundenId)
                    .AND()
                   .EQUAL(tCustomerContract.id, contractId)
                    ;
                return sql.ExecuteQuery<CustomerContract>().FirstOrDefault();
            }
        }

        /// <summary>
        /// Overwrites quantityAvailable with contractQuantity rather than adding to it, for the row
        /// matching both contract id and customer.
        /// </summary>
        public static void UpdateCustomerContractQuantity(int kundenId, int contractId, decimal contractQuantity, IDbTransaction? sqlTrans = null)
        {
            var sqlCon = FvRegistry.Resolve<IDBManager>().GetDBConnection();
            // With no transaction passed in, the method begins, commits and disposes its own. A
            // caller's transaction is never committed or disposed here.
            bool ownsTransaction = sqlTrans == null;
            if (ownsTransaction)
                sqlTrans = sqlCon.BeginTransaction();
            try
            {
                using (SqlUpdate sql = new SqlUpdate(sqlCon, DBTables.tCustomerContract))
                {
                    sql.SetTransaction(sqlTrans);
                    sql.SetCondition(tCustomerContract.id, contractId);
                    sql.SetCondition(tCustomerContract.kundenID, kundenId);
                    sql.Set(tCustomerContract.quantityAvailable, contractQuantity);
                    sql.Execute(default(ExpectAffectedRows?));
                }
                if (ownsTransaction)
                    sqlTrans!.Commit();
            }
            catch (DbException dbe)
            {
                // With a caller's transaction, the DbException is rethrown so the caller decides
                // on rollback. With an owned one, it is logged, rolled back and the method returns
                // normally.
                if (!ownsTransaction)
                    throw;

                Log.Error(dbe);
                sqlTrans!.Rollback();
            }
            // Runs after both the commit and the rollback paths, so an owned transaction is
            // disposed either way.
            if (ownsTransaction)
            {
                sqlTrans!.Dispose();
                sqlTrans = null;
            }
        }
    }
}
