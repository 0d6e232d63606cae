/*
 * Represents one loading line of a tour as a Product, filled from an SQL row, from a
 * TourLoadingEntry or from an Article. ConfigureSqlColumnsAndJoins must be applied to the select
 * before FillData reads a row, because FillData reads exactly those columns, including ones from
 * joined tables. IsLoading is always true for this type.
 */
using System;
using System.Text;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.SQL;
using DortaRia.Core.Utils;
using DortaRia.Core.Work;
using Newtonsoft.Json;
using DortaRia.Core.DispoInfo;

namespace DortaRia.Core.ViewContracts.Data
{
    [Serializable]
    public partial class ProductLoading : Product, ISqlFillable
    {
        public override bool IsLoading
        {
            get
            {
                return true;
            }
        }
        public override string AmountInfo
        {
            get
            {
                // Once an actual amount is recorded, the sold amount is shown instead of the
                // planned one, in bold with the unit.
                return $"<b>{(Sold ? SoldAmount.ToString() : PlannedAmount.ToString())} {Unit}</b>";
            }
        }

        public ProductLoading()
        {
        }

        public ProductLoading(Article article)
        {
            SetDataFromArticle(article);
        }

        public ProductLoading(TourLoadingEntry dr)
        {

            Set(dr);
        }

        public static void ConfigureSqlColumnsAndJoins(SQLSelect cmd)
        {
            cmd.SelectJoints(tTourBeladungPart.beladeID, tTourBeladungPart.pos, tTourBeladungPart.menge,
                tTourBeladungPart.mengeIst, tTourBeladungPart.compartmentID, tTourBeladungPart.tankId,
                tArtikel.artNr, tArtikel.bez, tArtikel.kurzBez, tArtikel.MengenEinheit, tArtikel.id,
                tLoadLocationTank.tankID
                );

            // Left outer joins keep every loading-part row even when its article, loading header
            // or tank row is missing. FillData's default values then stand in for the absent
            // columns.
            cmd.JOIN(DBTables.tTourBeladungPart, Join.LeftOuter, DBTables.tArtikel)
                .EQUAL(tTourBeladungPart.artID, tArtikel.id);

            // The loading header is matched on both the loading id and the tour id.
            cmd.JOIN(Join.LeftOuter, DBTables.tTourBeladung)
                .EQUAL(tTourBeladungPart.beladeID, tTourBeladung.id)
                .AND()
                .EQUAL(tTourBeladungPart.tourID, tTourBeladung.tourID);

            // The bulk plant tank is found through the header's load location together with the
            // part's tank id, so this join relies on the header join before it.
            cmd.JOIN(Join.LeftOuter, DBTables.tLoadLocationTank)
                .EQUAL(tTourBeladung.loadlocID, tLoadLocationTank.loadLocationID)
                .AND()
                .EQUAL(tTourBeladungPart.tankId, tLoadLocationTank.id);
        }

        public void FillData(SQLReader reader)
        {

            OrderOrLoadingId = reader.GetInt32(tTourBeladungPart.beladeID, 0);
            Pos = reader.GetInt32(tTourBeladungPart.pos, 0);
            ProductNumber = reader.GetString(tArtikel.artNr, null);
            Name = reader.GetString(tArtikel.bez, null);
            ShortName = reader.GetString(tArtikel.kurzBez, null);
            ProductUnit = reader.GetString(tArtikel.MengenEinheit, null);
            PlannedAmount = reader.GetDecimal(tTourBeladungPart.menge, 0m);
            // The query selects no separate planned unit, so the product unit is used for it.
            PlannedUnit = ProductUnit;

            // A NULL actual amount means the line is not yet sold. Testing for NULL keeps a
            // recorded zero distinct from a missing value.
            if (reader.IsDBNull(tTourBeladungPart.mengeIst) == false)
            {
                SoldAmount = (double)reader.GetDecimal(tTourBeladungPart.mengeIst, 0m);
                Sold = true;
            }
            else
            {
                Sold = false;
            }

            TankNumber = reader.GetInt32(tTourBeladungPart.tankId, 0);
            BulkPlantTankId = reader.GetString(tLoadLocationTank.tankID, "");

            ProductId = reader.GetInt32(tArtikel.id, 0);
            // The compartment stays null when the column is NULL, rather than becoming 0.
            CompartmentId = reader.GetValueOrNull<int>(tTourBeladungPart.compartmentID);
        }

        [JsonProperty]
        private decimal? _compartmentInventory;

        private void Set(TourLoadingEntry l)
        {
            ProductId = l.artID;
            ProductNumber = l.artNr;
            ShortName = l.kurzBez;
            PlannedAmount = l.menge.RemoveTrailingZeros();
            OrderedAmount = l.bestellMenge;
            StockAmount = (double)l.lagerStand;
            Pos = l.BeladePos;
            Booked = l.gebucht;
            StockControll = l.standControll;
            CompanyId = l.firmenID;
            CompanyShortDesc = l.firmenKurzBez;
            Name = l.articleName;
            OrderOrLoadingId = l.BeladeId;
            LoadNr = l.ladeNr;
            // A blank or whitespace-only load number becomes null, so later code only needs to
            // test for null.
            if (string.IsNullOrWhiteSpace(LoadNr))
            {
                LoadNr = null;
            }
            ProductUnit = l.mengenEinheit;
            IsLiquid = l.liquid;
            VehicleId = l.kfzID;
            CompartmentId = l.compartmentID;
            _compartmentInventory = l.compartmentInventory;
            // A missing tank id becomes 0, the same default FillData uses for a NULL tank column.
            TankNumber = l.tankId ?? 0;
        }
    }
}
