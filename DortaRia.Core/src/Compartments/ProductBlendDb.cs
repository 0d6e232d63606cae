/*
 * Queries the blend tables for blends built from a given set of products. Both public methods
 * first remove duplicate ids, then use the private helper as an IN subselect. The helper picks
 * blend ids that have a part row for every requested product, optionally limited to planned
 * blends. One method returns every part product of those blends. The other returns the blend
 * products whose parts are exactly the requested set.
 */
using DortaRia.Core.DB;
using DortaRia.Core.FVDB.SQL;
using DortaRia.DB;
using static DortaRia.Core.FVDB.SQL.SqlSelectHelper;
using DortaRia.Core.Helper;
using System.Collections.Generic;
using System.Linq;
using System;
using DortaRia.Core.FVDB.DBStructure;

namespace DortaRia.Core.Compartments
{
    public static class ProductBlendDb
    {

        #region PUBLIC STUFF

        public static List<int> LoadPossibleBlendPartProductIds(IList<int> productIds, IList<int> plannedBlendIds = null)
        {
            // Deduplication matters because the helper's HAVING compares a row count with
            // productIds.Count. For example, [5, 5, 7] would demand 3 matching rows, while a blend
            // with parts 5 and 7 yields only 2.
            productIds = productIds.Distinct().ToList();

            var dbConnection = FvRegistry.Resolve<IDBManager>().GetDBConnection();
            using (var sqlSelect = GetSelect(dbConnection))
            {
                // Returns all parts of the matched blends, including parts not in productIds. The
                // inner join keeps only parts whose blend row exists.
                sqlSelect.SelectJoints(tArtikelBlendPart.partArtikelID);
                sqlSelect.JOIN(DBTables.tArtikelBlendPart, Join.Inner, DBTables.tArtikelBlend)
                    .EQUAL(tArtikelBlendPart.blendID, tArtikelBlend.id);

                sqlSelect.WHERE().IN_SubSelect(tArtikelBlendPart.blendID, subselect =>
                {
                    SelectBlendIdsIncludingAllProductIds(subselect, productIds, plannedBlendIds);
                });

                // A part shared by several matched blends comes back once per blend, so duplicates
                // are removed here.
                return sqlSelect.ExecuteQuerySingleColumn<int>().Distinct().ToList();
            }
        }

        public static List<int> LoadBlendProductIdsThatMatchExactly(IList<int> productIds, IList<int> plannedBlendIds = null)
        {
            productIds = productIds.Distinct().ToList();

            var dbConnection = FvRegistry.Resolve<IDBManager>().GetDBConnection();
            using (var sqlSelect = GetSelect(dbConnection))
            {
                sqlSelect.SELECT(tArtikelBlend.blendArtikelID);

                sqlSelect.WHERE().IN_SubSelect(tArtikelBlend.id, wantedProductBlends =>
                {
                    SelectBlendIdsIncludingAllProductIds(wantedProductBlends, productIds, plannedBlendIds);
                })
                    .AND().NOTIN_SubSelect(tArtikelBlend.id, unwantedProductBlends =>
                    {
                        unwantedProductBlends.SELECT(tArtikelBlendPart.blendID);
                        unwantedProductBlends.WHERE().NOTIN(tArtikelBlendPart.partArtikelID, productIds);
                    });

                return sqlSelect.ExecuteQuerySingleColumn<int>().Distinct().ToList();
            }
        }

        #endregion


        #region PRIVATE STUFF

        /// <remarks> The HAVING part has to be 2nd argument because of preceding WHERE </remarks>
        private static void SelectBlendIdsIncludingAllProductIds(SQLSelect sqlSelect, IList<int> productIds, IList<int> plannedBlendIds)
        {
            sqlSelect.SELECT(tArtikelBlendPart.blendID);
            // Only part rows for the requested products are counted.
            var where = sqlSelect.WHERE().IN(tArtikelBlendPart.partArtikelID, productIds);
            // A null or empty planned list applies no blend restriction.
            if (plannedBlendIds != null && plannedBlendIds.Any())
            {
                where.AND().IN(tArtikelBlendPart.blendID, plannedBlendIds);
            }
                
            // Grouping per blend, then counting rows equal to the number of ids, keeps blends
            // containing all requested products. For example, ids {3, 4} and a blend with parts 3,
            // 4 and 9 give 2 rows, so the blend is kept.
            sqlSelect.GROUPBY(tArtikelBlendPart.blendID);
            sqlSelect.HAVING_COUNT_EQUAL(productIds.Count);
        }

        #endregion

    }



}
