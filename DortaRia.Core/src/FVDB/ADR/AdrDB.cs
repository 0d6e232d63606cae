/*
 * Reads the ADR reference table through the SQL command builder on the connection supplied by the
 * injected IDBManager. GetADR loads every row as Work.ADR objects, and GetAdrInfo fetches the info
 * text of a single ID. Errors are logged rather than thrown, so callers get an empty or partial
 * list, or an empty string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using DortaRia.Core.FVDB.SQL;
using DortaRia.Common.DB.Enums;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.DB;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.Work;
using AdrTyp = DortaRia.Core.FVDB.DBEnum.AdrTyp;

namespace DortaRia.Core.FVDB.ADR
{
   public class AdrDB
   {
      private readonly IDBManager _dbManager;

      //Ctor
      public AdrDB(IDBManager dbManager)
      {
         _dbManager = dbManager;
      }


      public List<Work.ADR> GetADR()
      {
         List<Work.ADR> adrList = new List<Work.ADR>();

         IDbConnection dbConnection = _dbManager.GetDBConnection();
         try
         {
            using (SQLSelect cmd = DBManageTable.SQLCommandBuilderHelper.GetSelect(dbConnection))
            {
               cmd.SELECT(tADR.id, tADR.unNr, tADR.unSubGroup, tADR.info, tADR.mengenTyp);
               // The rows are sorted by UN number and then by subgroup, so the list comes back
               // grouped by UN number.
               cmd.ORDERBY(new Enum[] { tADR.unNr, tADR.unSubGroup }, true);
               using (SQLReader reader = cmd.Do())
               {
                  while (reader.Read())
                  {
                     int id = reader.GetInt32(tADR.id);
                     int unNr = reader.GetInt32(tADR.unNr);
                     string unSubNr = reader.GetString(tADR.unSubGroup);
                     string info = reader.GetString(tADR.info);
                     // The quantity type is stored as a byte and cast straight to AdrTyp, with no
                     // range check.
                     AdrTyp typ = (AdrTyp)reader.GetByte(tADR.mengenTyp);

                     Work.ADR ADR = new Work.ADR() { ID = id, Info = info, UnNr = unNr, UnSubNr = unSubNr, Typ = typ };
                     adrList.Add(ADR);
                  }
               }
            }
         }
         catch (DbException dbex)
         {
            // If a DbException occurs partway through, the rows already read are still returned,
            // so the list may be partial.
            Common.MobileLogging.Log.Error(dbex);
         }
         return adrList;
      }


      /// <summary>
      /// Get ADR infotext for adrID
      /// </summary>
      /// <returns>Adr info or empty string</returns>
      public string GetAdrInfo(int adrID)
      {
         string info = string.Empty;
         IDbConnection dbConnection = _dbManager.GetDBConnection();
         try
         {
            using (SQLSelect cmd = DBManageTable.SQLCommandBuilderHelper.GetSelect(dbConnection))
            {
               cmd.SELECT(tADR.info);
               cmd.WHERE().EQUAL(tADR.id, adrID);
               using (SQLReader reader = cmd.Do())
               {
                  // Only the first matching row is used. An ID with no row keeps the initial empty
                  // string.
                  if (reader.Read())
                  {
                     info = reader.GetString(tADR.info);
                  }
               }
            }
         }
         catch (Exception ex)
         {
            // Any exception, not just a DbException, is logged and turned into an empty result.
            Log.Error(ex);
         }

         return info;
      }
   }
}
