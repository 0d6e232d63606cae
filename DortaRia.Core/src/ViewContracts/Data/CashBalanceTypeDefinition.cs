/*
 * Describes one cash balance type definition loaded from the database; missing values fall back to
 * 0 or an empty name.
 */
using System;
using System.Text;
using DortaRia.Common.DB.Enums;
using DortaRia.Core.FVDB;
using DortaRia.Core.FVDB.SQL;

namespace DortaRia.Core.ViewContracts.Data
{
    public class CashBalanceTypeDefinition : ISqlFillable
    {
        public CashBalanceType Type { get; set; }

        public int Id { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Returns Name, so any control that displays objects by their string form shows the
        /// definition's name.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        public void FillData(SQLReader reader)
        {
            Type = (CashBalanceType)reader.GetInt32(DBStructure.tCashBalanceDef.type, 0);
            Id = reader.GetInt32(DBStructure.tCashBalanceDef.id, 0);
            Name = reader.GetString(DBStructure.tCashBalanceDef.name, string.Empty);
        }
    }
}
