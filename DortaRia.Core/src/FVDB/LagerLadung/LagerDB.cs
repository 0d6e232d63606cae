/*
 * Reads one article's stock level and loading stock level from the tLager table through the
 * registered database manager.
 */
using System.Data;
using System.Data.Common;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.DB;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.SQL;

namespace DortaRia.Core.FVDB.LagerLadung;

public class LagerDB
{
    private readonly IDBManager _dbManager;

    public LagerDB()
    {
        _dbManager = FvRegistry.Resolve<IDBManager>();
    }

    #region GetLagerStand
    /// <summary>
    /// Only the first matching row is read, and the method returns true when it exists; otherwise
    /// the ref arguments keep their incoming values. Missing column values read as 0.
    /// </summary>
    public bool GetLagerStand(int artID, ref decimal lagerStand, ref decimal beladeLagerStand)
    {
        bool output = false;
        IDbConnection con = _dbManager.GetDBConnection();

        try
        {
            using (SQLSelect select = DBManageTable.SQLCommandBuilderHelper.GetSelect(con, null))
            {
                select.SELECT(tLager.STAND, tLager.BeladungsStand);
                select.WHERE().EQUAL(tLager.artID, artID);

                using (SQLReader reader = select.Do())
                {
                    if (reader.Read())
                    {
                        lagerStand = reader.GetDecimal(tLager.STAND, 0.0M);
                        beladeLagerStand = reader.GetDecimal(tLager.BeladungsStand, 0.0M);
                        output = true;
                    }
                }
            }
        }
        catch (DbException ex)
        {
            Log.Error(ex);
        }

        return output;

    }
    #endregion
}
