using System;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.SQL;
using DortaRia.Core.Work;

namespace DortaRia.Core.ViewContracts.Data
{
    /// <summary>
    /// Sale line of an order: a planned line of the order (tBestellInfo) with what was sold of it
    /// (the sale line it was booked to), or a line built from an article.
    /// </summary>
    [Serializable]
    public class ProductOrder : Product, ISqlFillable
    {
        /// <summary>Stands for "no product chosen" in product lists.</summary>
        public static readonly ProductOrder UnknownProduct = new ProductOrder { ProductId = 0, Name = "", ShortName = "" };

        public ProductOrder()
        {
        }

        public ProductOrder(Article article)
        {
            SetDataFromArticle(article);
        }

        public override bool IsLoading => false;

        public override string AmountInfo => $"<b>{(Sold ? SoldAmount.ToString() : PlannedAmount.ToString())} {Unit}</b>";

        /// <summary>Name and barcode of the unload point (tank) the line is delivered to.</summary>
        public string UnloadLocationName { get; set; }
        public string UnloadLocationBarcode { get; set; }

        /// <summary>Takes a line of the sale being entered, column by column (TONr).</summary>
        public override object this[int columnIndex]
        {
            set => ProductColumns.Set(this, (TONr)columnIndex, value);
        }

        /// <summary>
        /// Order lines with their product, and the sale line each was booked to; lines of orders
        /// not sold yet read no sale columns. With addedLines the lines of the orders' sales that no order line was
        /// booked to (added during the sale), read as their order's sold lines with nothing planned.
        /// </summary>
        public static void ConfigureSqlColumnsAndJoins(SQLSelect cmd, bool addedLines = false)
        {
            cmd.SelectJoints(tBestellInfo.tourID, tBestellInfo.id, tBestellInfo.eintrag, tBestellInfo.artikelID, tBestellInfo.preis,
                tBestellInfo.menge, tBestellInfo.MengenEinheit, tBestellInfo.proMenge, tBestellInfo.text, tBestellInfo.tanknr,
                tBestellInfo.mwst, tBestellInfo.productName,
                tArtikel.artNr, tArtikel.bez, tArtikel.kurzBez, tArtikel.MengenEinheit, tArtikel.liquid, tArtikel.color,
                tArtikel.leergut, tArtikel.noLager, tArtikel.quantityDecimalPlaces, tArtikel.gesgewicht, tArtikel.MwSt,
                tVerkauflinie.Menge, tVerkauflinie.Preis, tBestellung.id, tVerkauflinie.artID);

            if (addedLines)
            {
                cmd.JOIN(DBTables.tBestellung, Join.Inner, DBTables.tVerkauflinie).EQUAL(tBestellung.verkaufID, tVerkauflinie.verkaufID);
                cmd.JOIN(Join.LeftOuter, DBTables.tBestellInfo).EQUAL(tBestellInfo.tourID, tBestellung.tourID).AND()
                    .EQUAL(tBestellInfo.id, tBestellung.id).AND().EQUAL(tBestellInfo.verkLinieEintrag, tVerkauflinie.eintrag);
                cmd.JOIN(Join.LeftOuter, DBTables.tArtikel).EQUAL(tVerkauflinie.artID, tArtikel.id);
                return;
            }

            cmd.JOIN(DBTables.tBestellInfo, Join.LeftOuter, DBTables.tArtikel).EQUAL(tBestellInfo.artikelID, tArtikel.id);
            cmd.JOIN(Join.LeftOuter, DBTables.tBestellung)
                .EQUAL(tBestellInfo.id, tBestellung.id).AND().EQUAL(tBestellInfo.tourID, tBestellung.tourID);
            cmd.JOIN(Join.LeftOuter, DBTables.tVerkauflinie)
                .EQUAL(tBestellung.verkaufID, tVerkauflinie.verkaufID).AND().EQUAL(tBestellInfo.verkLinieEintrag, tVerkauflinie.eintrag);
        }

        public void FillData(SQLReader reader)
        {
            OrderOrLoadingId = reader.GetInt32(tBestellInfo.id, reader.GetInt32(tBestellung.id, 0));
            Pos = reader.GetInt32(tBestellInfo.eintrag, 0);
            ProductId = reader.GetInt32(tBestellInfo.artikelID, reader.GetInt32(tVerkauflinie.artID, 0));
            ProductNumber = reader.GetString(tArtikel.artNr, null);
            // A name given on the order line wins over the product's name.
            string productName = reader.GetString(tBestellInfo.productName, null);
            Name = string.IsNullOrEmpty(productName) ? reader.GetString(tArtikel.bez, null) : productName;
            ShortName = reader.GetString(tArtikel.kurzBez, null);
            ProductUnit = reader.GetString(tArtikel.MengenEinheit, null);
            PlannedUnit = reader.GetString(tBestellInfo.MengenEinheit, ProductUnit);
            PlannedAmount = reader.GetDecimal(tBestellInfo.menge, 0m);
            OrderedAmount = PlannedAmount;
            PricePerUnitExcl = (double)reader.GetDecimal(tBestellInfo.preis, 0m);
            AmountFactor = (double)reader.GetDecimal(tBestellInfo.proMenge, 1m);
            if (AmountFactor == 0)
                AmountFactor = 1;
            TankNumber = reader.GetInt32(tBestellInfo.tanknr, 0);
            TaxFromProduct = reader.GetDecimal(tArtikel.MwSt, 0m);
            if (!reader.IsDBNull(tBestellInfo.mwst))
                TaxFromOrder = reader.GetDecimal(tBestellInfo.mwst, 0m);
            string text = reader.GetString(tBestellInfo.text, null);
            if (!string.IsNullOrEmpty(text))
                Text = text;
            IsTextProduct = ProductId == 0 && !string.IsNullOrEmpty(text);
            IsLiquid = reader.GetBool(tArtikel.liquid, false);
            Color = reader.GetInt32(tArtikel.color, DefaultColor);
            IsEmptyProduct = reader.GetBool(tArtikel.leergut, false);
            NoStock = reader.GetBool(tArtikel.noLager, false);
            QuantityDecimalPlaces = reader.GetByte(tArtikel.quantityDecimalPlaces, 0);
            Weight = (double)reader.GetDecimal(tArtikel.gesgewicht, 0m);

            if (!reader.IsDBNull(tVerkauflinie.Menge))
            {
                SoldAmount = (double)reader.GetDecimal(tVerkauflinie.Menge, 0m);
                PricePerUnitExcl = (double)reader.GetDecimal(tVerkauflinie.Preis, (decimal)PricePerUnitExcl);
                Sold = true;
            }
        }
    }
}
