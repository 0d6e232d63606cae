/*
 * Finds the article ID of the latest load record in tLadung, or -1 when there is none or when the
 * query fails.
 */
using System;
using System.Data;
using System.Data.Common;
using DortaRia.Core.FVDB.SQL;
using DortaRia.Core.DB;
using DortaRia.Core.FVDB.DBStructure;

namespace DortaRia.Core.FVDB.Artikel
{
   public class SpuelungDB
   {
      private readonly IDBManager _dbManager;

      //Ctor
      public SpuelungDB(IDBManager dbManager)
      {
         _dbManager = dbManager;
      }

      public int GetLastArtID()
      {

         IDbConnection dbConnection = _dbManager.GetDBConnection();
         SQLCommandBuilder cmdBld = DBManageTable.SQLCommandBuilderHelper;

         int artikelId = -1;

         using (SQLSelect cmd = cmdBld.GetSelect(dbConnection))
         {
            cmd.SELECT(tLadung.artID);
            // Only the first row of this ordering on tLadung.DateTime is read, so the sort
            // direction decides which load counts as the last one.
            cmd.ORDERBY(tLadung.DateTime, false);

            try
            {
               using (SQLReader reader = cmd.Do())
               {
                  if (reader.Read())
                  {
                     artikelId = reader.GetInt32(tLadung.artID);
                  }
               }
            }
            catch (DbException dbex)
            {
               DortaRia.Common.MobileLogging.Log.Error(dbex);
            }
         }
         return artikelId;
      }


   }
}
