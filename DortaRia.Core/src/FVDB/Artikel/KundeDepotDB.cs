/*
 * Loads a customer's depot entries from tKundeDepot and groups them by article ID. Rows for the
 * customer's own position and rows for position 0 are both read. For each article, only the rows
 * whose position matches the first row read for that article are kept. A null customer or a
 * database error gives an empty or partial dictionary rather than an exception.
 */
using DortaRia.Common.DB.Enums;
using DortaRia.Core.Work.Articles;
using DortaRia.Core.Work;
using System;
using System.Collections.Generic;
using System.Linq;
using DortaRia.Core.FVDB.SQL;
using System.Data;
using System.Data.Common;
using DortaRia.Common.DB.Core;
using DortaRia.Common.DB.Enums;
using DortaRia.Core.DB;
using DortaRia.Core.FVDB.DBStructure;

namespace DortaRia.Core.FVDB.Artikel
{
   public class KundeDepotDB
   {
      private readonly IDBManager _dbManager;

      public KundeDepotDB()
      {
         _dbManager = FvRegistry.Resolve<IDBManager>();
      }

      /// <summary>
      /// Returns the depot infos of the customer grouped by article id
      /// </summary>
      public Dictionary<int, List<KundeDepotInfo>> GetDepotInfos(DortaRia.Core.Work.Customer customer)
      {

         Dictionary<int, List<DortaRia.Core.Work.Articles.KundeDepotInfo>> retdata = new Dictionary<int, List<DortaRia.Core.Work.Articles.KundeDepotInfo>>();

         if (customer != null)
         {
            IDbConnection dbConnection = _dbManager.GetDBConnection();

            try
            {
               using (SQLSelect cmd = DBManageTable.SQLCommandBuilderHelper.GetSelect(dbConnection))
               {
                  cmd.SELECT(tKundeDepot.artikelID, tKundeDepot.mengeMax, tKundeDepot.mengeIst, tKundeDepot.fromDate, tKundeDepot.price, tKundeDepot.kundenPos);
                  // Matches the customer's ID and either the customer's own position or position
                  // 0. Position 0 rows act as entries that apply to the customer as a whole.
                  cmd.WHERE().EQUAL(tKundeDepot.kundenID, customer.ID).AND().BracketOpen().EQUAL(tKundeDepot.kundenPos, customer.POS).OR().EQUAL(tKundeDepot.kundenPos, 0).BracketClose();
                  // This ordering on position and then fromDate decides which position's rows are
                  // read first for each article, and so which position wins in the grouping below.
                  cmd.ORDERBY(new Enum[] { tKundeDepot.kundenPos, tKundeDepot.fromDate }, false, true);
                  using (SQLReader reader = cmd.Do())
                  {
                     while (reader.Read())
                     {
                        DortaRia.Core.Work.Articles.KundeDepotInfo data = new DortaRia.Core.Work.Articles.KundeDepotInfo();
                        int KundeDepotInfoId = reader.GetInt32(tKundeDepot.artikelID);
                        data.MengeIst = reader.GetInt32(tKundeDepot.mengeIst);
                        data.MengeMax = reader.GetValueOrNull<int>(tKundeDepot.mengeMax);
                        data.FromDate = reader.GetDateTime(tKundeDepot.fromDate);
                        data.Price = reader.GetValueOrNull<decimal>(tKundeDepot.price);
                        data.CustomerPos = reader.GetInt32(tKundeDepot.kundenPos);

                        List<DortaRia.Core.Work.Articles.KundeDepotInfo> infoList;

                        if (!retdata.TryGetValue(KundeDepotInfoId, out infoList)) //TryGetValue returns false if there isnt anything in the collection
                        {
                           retdata.Add(KundeDepotInfoId, new List<DortaRia.Core.Work.Articles.KundeDepotInfo>() { data });
                        }
                        else
                        {
                           // Rows are kept only if they share the position of the first row stored
                           // for that article. Example: if article 7 first arrives with position
                           // 3, later rows for article 7 with position 0 are dropped, and rows
                           // with position 3 are appended.
                           if (infoList.First().CustomerPos == data.CustomerPos)
                           {
                              infoList.Add(data);
                           }
                        }
                     }
                  }
               }
            }
            catch (DbException dbex)
            {
               // On a DbException, the articles grouped so far are returned.
               Common.MobileLogging.Log.Error(dbex);
            }
         }
         else
         {
            // A null customer is logged, not thrown; the caller receives an empty dictionary.
            Common.MobileLogging.Log.Error("Cannot get depot infos because customer is null");
         }
         return retdata;
      }
   }
}
