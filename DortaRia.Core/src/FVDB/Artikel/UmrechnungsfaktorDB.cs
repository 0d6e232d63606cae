/*
 * Reads conversion factors from tFaktor, where rows are keyed by factor ID, temperature and
 * customer mark. GetUmrechnungsfaktor returns one Umrechnungsfaktor, or null if there is no match
 * or an error. GetFaktorTempMinMax gives the temperature range stored for a factor ID, falling
 * back to fixed defaults.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text;
using DortaRia.Core.FVDB.SQL;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.DB;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.Utils;
using DortaRia.Core.Work;

namespace DortaRia.Core.FVDB.Artikel
{
   public class UmrechnungsfaktorDB
   {
      private readonly IDBManager _dbManager;

      //Ctor
      public UmrechnungsfaktorDB()
      {
         _dbManager = FvRegistry.Resolve<IDBManager>();
      }

      public Umrechnungsfaktor GetUmrechnungsfaktor(int faktorID, byte kundenKennz, int temperatur)
      {
         Umrechnungsfaktor faktor = null;

         IDbConnection dbConnection = _dbManager.GetDBConnection();
         try
         {
            using (SQLSelect cmd = DBManageTable.SQLCommandBuilderHelper.GetSelect(dbConnection))
            {
               // Selects every column of tFaktor, but only the ID, the factor value and the
               // quantity unit are read.
               cmd.SELECT(DBTables.tFaktor);
               SQLWhere where = cmd.WHERE();
               where.EQUAL(tFaktor.id, faktorID);
               where.AND();
               where.EQUAL(tFaktor.temperatur, temperatur);
               where.AND();
               where.EQUAL(tFaktor.kennz, kundenKennz);
               using (SQLReader reader = cmd.Do())
               {
                  if (reader.Read())
                  {
                     int id = reader.GetInt32(tFaktor.id);
                     // Calls the reader overloads that take fallbacks, 0.0m and "", for the factor
                     // value and the unit.
                     decimal wert = reader.GetDecimal(tFaktor.faktor, 0.0m);
                     string mengenEinheit = reader.GetString(tFaktor.mengenEinheit, "");
                     faktor = new Umrechnungsfaktor(id, wert, mengenEinheit, kundenKennz, temperatur);
                  }
               }
            }
         }
         catch (DbException dbex)
         {
            Log.Error(dbex);
         }
         return faktor;
      }

      [LocalizationRequired(false)]
      public bool GetFaktorTempMinMax(int faktorID, out int min, out int max)
      {
         // Defaults are -35 to 100, narrowed to -30 to 30 for the Fenlelix configuration.
         min = -35;
         max = 100;
         // The narrower fallback range applies only when the SpecialCompanyConfig flag is set.
         if (SpecialCompanyConfig.Fenlelix)
         {
            min = -30;
            max = 30;
         }

         bool ok = false;
         IDbConnection dbConnection = _dbManager.GetDBConnection();
         try
         {
            using (IDbCommand dbCmd = dbConnection.CreateCommand())
            {
               dbCmd.CommandType = System.Data.CommandType.Text;

               StringBuilder strBuilder = new StringBuilder();
               // MIN and MAX always return one row. If no row has this ID, both columns are NULL,
               // which the check below detects.
               strBuilder.Append("SELECT   MIN(temperatur) as min, MAX(temperatur) as max");
               strBuilder.Append(" FROM  tFaktor ");
               strBuilder.Append("WHERE  id=");
               strBuilder.Append(faktorID);

               dbCmd.CommandText = strBuilder.ToString();

               using (IDataReader reader = dbCmd.ExecuteReader())
               {
                  if (reader.Read())
                  {
                     // Example: temperatures 5, 15 and 20 stored for the ID give min 5, max 20 and
                     // true. With no rows, the default range stays in the out parameters and the
                     // method returns false.
                     if (!reader.IsDBNull(0)
                         && !reader.IsDBNull(1))
                     {
                        min = reader.GetInt32(0);
                        max = reader.GetInt32(1);
                        ok = true;
                     }
                  }
               }
            }
         }
         catch (Exception ex)
         {
            Log.Error(ex);
         }

         // The out parameters are always set, so callers can use min and max even when the method
         // returns false.
         return ok;
      }
   }
}
