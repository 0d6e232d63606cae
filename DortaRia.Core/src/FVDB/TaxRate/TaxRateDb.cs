using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.SQL;

namespace DortaRia.Core.FVDB.TaxRate
{
    /// <summary>One tax of a tax rate (a tTaxRate row), in the order the rows' sequence gives.</summary>
    [Serializable]
    public class TaxRateValue
    {
        public decimal Rate { get; set; }
        public byte Type { get; set; }
        public string Description { get; set; }
        public string TaxClass { get; set; }
        public int Sequence { get; set; }
    }

    /// <summary>The tax rate of a product for a customer: tax group and rate id, and its taxes once loaded.</summary>
    [Serializable]
    public class TaxRates
    {
        public string TaxGroup { get; set; }
        public string TaxId { get; set; }
        public bool Liquid { get; set; }

        /// <summary>Null until loaded; empty when tTaxRate holds no row for the group and id.</summary>
        public List<TaxRateValue> Values { get; set; }
    }

    /// <summary>Reads tax rates (tTaxRate) by tax group and rate id.</summary>
    public class TaxRateDb
    {
        /// <summary>
        /// The unload point's tax group and rate id win over the customer's group and the product's
        /// rate id; the values are read at once.
        /// </summary>
        public TaxRates GetTaxRates(bool liquid, string taxId, string customerTaxGroup, string unloadPointTaxGroup, string unloadPointTaxId)
        {
            var taxRates = new TaxRates
            {
                Liquid = liquid,
                TaxGroup = string.IsNullOrEmpty(unloadPointTaxGroup) ? customerTaxGroup : unloadPointTaxGroup,
                TaxId = string.IsNullOrEmpty(unloadPointTaxId) ? taxId : unloadPointTaxId,
            };
            LoadTaxRateValues(taxRates);
            return taxRates;
        }

        /// <summary>Reads the taxes of the group and rate id; without both nothing is read and Values stays null.</summary>
        public void LoadTaxRateValues(TaxRates taxRates)
        {
            if (taxRates == null || string.IsNullOrEmpty(taxRates.TaxGroup) || string.IsNullOrEmpty(taxRates.TaxId))
                return;
            var values = new List<TaxRateValue>();
            using (var select = DBManageTable.SQLCommandBuilderHelper.GetSelect(CoreDb.GetDBConnection()))
            {
                select.SELECT(tTaxRate.rate, tTaxRate.type, tTaxRate.description, tTaxRate.taxClass, tTaxRate.sequence);
                select.WHERE().EQUAL(tTaxRate.taxGroup, taxRates.TaxGroup).AND().EQUAL(tTaxRate.id, taxRates.TaxId);
                select.ORDERBY(tTaxRate.sequence, true);
                using (var reader = select.Do())
                {
                    while (reader.Read())
                    {
                        values.Add(new TaxRateValue
                        {
                            Rate = reader.GetDecimal(tTaxRate.rate, 0m),
                            Type = reader.GetByte(tTaxRate.type, 0),
                            Description = reader.GetString(tTaxRate.description, null),
                            TaxClass = reader.GetString(tTaxRate.taxClass, null),
                            Sequence = reader.GetInt32(tTaxRate.sequence, 0),
                        });
                    }
                }
            }

            taxRates.Values = values;
        }
    }
}
