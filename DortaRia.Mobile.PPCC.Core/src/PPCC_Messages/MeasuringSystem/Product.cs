/*
 * One product line of an order: article identifiers and name, fill type, unit, quantity, price
 * data, temperature and density, start and end times, receipt ID, the preceding product's article,
 * and per-compartment registrations. GrossQuantity is nullable and Compartments stays null until
 * assigned; the other numbers default to 0 and the times to DateTime.MinValue.
 */
using System;
using System.Collections.Generic;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.MeasuringSystem
{
    [Serializable]
    public class Product
    {
        public int PpccProductId { get; set; }
        public string MSysArticleId { get; set; }
        public string ArticleShortNumber { get; set; }
        public string ArticleName { get; set; }
        public ProductFillType FillType { get; set; }
        public string UnitsOfMeasurement { get; set; }
        public bool MeasuredByVolumeOrWeight { get; set; }

        public decimal Quantity { get; set; }

        public decimal Price { get; set; }
        public decimal PriceFactor { get; set; }
        public bool FixedPriceWithBrutto { get; set; }

        public decimal AvgTmp { get; set; }
        public decimal DensityAt15C { get; set; }

        public DateTime Start { get; set; }
        public DateTime End { get; set; }

        public string ReceiptID { get; set; }
        public string MSysArticleIdProductBefore { get; set; }
        public string ArticleNameProductBefore { get; set; }
        public decimal? GrossQuantity { get; set; }
        public List<RegisterCompartment> Compartments { get; set; }
    }
}
