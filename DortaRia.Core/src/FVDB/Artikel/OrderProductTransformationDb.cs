/*
 * Queries tArtikelUmwandlung for product transformations. LoadTransformationsOfOrderProducts lists
 * the old-to-new article pairs for each position of one order in a tour. It filters by
 * transformation type and mark, and removes repeated rows. LoadTransformationsOfLoadProduct
 * returns the target article IDs of one product for the BeiBeladungAbAufbau type. Neither method
 * catches exceptions, so database errors reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DortaRia.Core.FVDB.SQL;
using DortaRia.Common.DB.Enums;
using DortaRia.Core.Work;
using DortaRia.Core.DB;
using DortaRia.Core.FVDB.DBStructure;

namespace DortaRia.Core.FVDB.Artikel
{
   public class OrderProductTransformationDb : DbBase
   {
      public OrderProductTransformationDb(IDBManager coreDb) : base(coreDb)
      {
      }
        public List<OrderProductTransformation> LoadTransformationsOfOrderProducts(int tourId, int orderId, IList<ArtikelUmwandlungTyp> transformationTypes, int transformationMark)
      {
         var retList = new List<OrderProductTransformation>();

         using SQLSelect select = CreateSelect();
         select.SelectJoints(tBestellInfo.eintrag, tArtikelUmwandlung.oldArtID, tArtikelUmwandlung.newArtID);
         // Order lines are joined to transformations on the old article. Both the old and the new
         // article must also exist in tArtikel; the second tArtikel join is aliased "Artikel2" so
         // it can match the new article.
         select.JOIN(DBTables.tBestellInfo, Join.Inner, DBTables.tArtikelUmwandlung).EQUAL(tBestellInfo.artikelID, tArtikelUmwandlung.oldArtID);
         select.JOIN(Join.Inner, DBTables.tArtikel).EQUAL(tArtikelUmwandlung.oldArtID, tArtikel.id);
         select.JOIN(Join.Inner, DBTables.tArtikel, "Artikel2").EQUAL(tArtikelUmwandlung.newArtID, tArtikel.id, "Artikel2");
         // A transformation matches if its type is one of the requested types and its mark is
         // either 0 or the given transformationMark.
         select.WHERE().EQUAL(tBestellInfo.tourID, tourId).AND().EQUAL(tBestellInfo.id, orderId).AND()
               .IN(tArtikelUmwandlung.typ, transformationTypes.Select(t => (int)t).ToArray()).AND()
               .IN(tArtikelUmwandlung.kennz, new[] { 0, transformationMark });
         // Sorting on all three selected columns puts identical position/old/new triples next to
         // each other, which the duplicate check below relies on.
         select.ORDERBY(new Enum[] { tBestellInfo.eintrag, tArtikelUmwandlung.oldArtID, tArtikelUmwandlung.newArtID }, true);
         using SQLReader reader = select.Do();

         OrderProductTransformation currentTransformation = null;
         while (reader.Read())
         {
            var orderPos = reader.GetInt32(tBestellInfo.eintrag);
            var oldProductId = reader.GetInt32(tArtikelUmwandlung.oldArtID);
            var newProductId = reader.GetInt32(tArtikelUmwandlung.newArtID);

            // The joins can produce the same triple more than once. Because of the sort, comparing
            // each row with the previous one is enough to keep exactly one copy of each triple.
            if (currentTransformation?.OrderPos == orderPos && currentTransformation.OldProductId == oldProductId && currentTransformation.NewProductId == newProductId)
               continue;

            var ret = new OrderProductTransformation(orderPos, oldProductId, newProductId);
            retList.Add(ret);

            currentTransformation = ret;
         }

         return retList;
      }

      public static List<int> LoadTransformationsOfLoadProduct(int productId)
      {
         // Static, so it resolves the database manager from FvRegistry instead of using the
         // instance's DbBase connection.
         var dbConnection = FvRegistry.Resolve<IDBManager>().GetDBConnection();
         using SQLSelect cmd = DBManageTable.SQLCommandBuilderHelper.GetSelect(dbConnection);
         
         cmd.SELECT(tArtikelUmwandlung.newArtID);
         cmd.WHERE().EQUAL(tArtikelUmwandlung.oldArtID, productId).AND().EQUAL(tArtikelUmwandlung.typ, (int)ArtikelUmwandlungTyp.BeiBeladungAbAufbau);
         return cmd.ExecuteQuerySingleColumn<int>();
      }
   }
}
