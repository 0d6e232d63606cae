/*
 * Reads load-location tanks from tLoadLocationTank with the query builder: a filtered list with
 * each tank's product short name, or the single tank matching a location and id. Both methods log
 * and swallow errors, so a failure shows up as an empty list or null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using DortaRia.Core.DB;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.SQL;
using DortaRia.Core.Work;
using DortaRia.Common.MobileLogging;

namespace DortaRia.Core.FVDB
{
    /// <summary>
    /// Keeps its own reference to the IDBManager passed to the base class, to get connections.
    /// </summary>
    public class BulkPlantTankDB : DbBase
    {
        private readonly IDBManager _dbManager;

        public BulkPlantTankDB(IDBManager coreDb) : base(coreDb)
        {
            _dbManager = coreDb;
        }

        public List<BulkPlantTank> GetBulkPlantTanks(LoadLocation loadLocation, List<int> filterProductIds)
        {
            var result = new List<BulkPlantTank>();

            try
            {
                var conn = _dbManager.GetDBConnection();
                // The command is disposed after each query; the connection from the manager is
                // not.
                using (var cmd = DBManageTable.SQLCommandBuilderHelper.GetSelect(conn, null))
                {
                    cmd.SelectJoints(
                        tLoadLocationTank.id,
                        tLoadLocationTank.loadLocationID,
                        tLoadLocationTank.tankID,
                        tLoadLocationTank.artikelID,
                        tLoadLocationTank.barcode,
                        tLoadLocationTank.changeDate,
                        tArtikel.kurzBez
                    );
                    // A LEFT OUTER join, so a tank without a matching product is still returned,
                    // just without the product's short name.
                    cmd.JOIN(DBTables.tLoadLocationTank, Join.LeftOuter, DBTables.tArtikel).EQUAL(tLoadLocationTank.artikelID, tArtikel.id);
                    // Only tanks at this load location whose product id is in filterProductIds are
                    // returned.
                    cmd.WHERE().EQUAL(tLoadLocationTank.loadLocationID, loadLocation.ID).AND().IN(tLoadLocationTank.artikelID, filterProductIds);
                    using (var reader = cmd.Do())
                    {
                        while (reader.Read())
                        {
                            result.Add(new BulkPlantTank
                            {
                                ID = reader.GetInt32(tLoadLocationTank.id, 0),
                                LoadLocationID = reader.GetInt32(tLoadLocationTank.loadLocationID, 0),
                                TankID = reader.GetString(tLoadLocationTank.tankID, ""),
                                ArtikelID = reader.GetInt32(tLoadLocationTank.artikelID, 0),
                                ProductShortName = reader.GetString(tArtikel.kurzBez, null),
                                Barcode = reader.GetString(tLoadLocationTank.barcode, ""),
                                ChangeDate = reader.GetDateTime(tLoadLocationTank.changeDate, DateTime.MinValue)
                            });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }

            // Never null: empty when nothing matched, and possibly partial when reading failed
            // part way.
            return result;
        }

        public BulkPlantTank GetBulkPlantTankDetails(LoadLocation loadLocation, int id)
        {
            BulkPlantTank result = null;

            try
            {
                var conn = _dbManager.GetDBConnection();
                using (var cmd = DBManageTable.SQLCommandBuilderHelper.GetSelect(conn, null))
                {
                    // Selects the tank table alone, with no product join as in the list query, and
                    // needs both the location and the id to match.
                    cmd.SELECT(DBTables.tLoadLocationTank);
                    cmd.WHERE().EQUAL(tLoadLocationTank.loadLocationID, loadLocation.ID).AND().EQUAL(tLoadLocationTank.id, id);
                    // The first matching row is mapped to BulkPlantTank.
                    result = cmd.ExecuteQueryFirstRow<BulkPlantTank>();
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }

            // Null when the query fails; what the helper returns when no row matches is up to it.
            return result;
        }
    }
}
