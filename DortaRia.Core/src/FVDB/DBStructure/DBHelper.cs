using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace DortaRia.Core.FVDB.DBStructure
{
    /// <summary>
    /// Table helpers over the column enums: each table's columns are the enum named like the table
    /// (tTour for DBTables.tTour), numbered in column order.
    /// </summary>
    public static class DBHelper
    {
        public static Type GetColumnEnumType(DBTables table) =>
            typeof(DBTables).Assembly.GetType(typeof(DBTables).Namespace + "." + table);

        public static Enum[] GetColumnEnums(DBTables table) =>
            GetColumnEnumType(table)?.GetEnumValues().Cast<Enum>().ToArray() ?? new Enum[0];

        /// <summary>
        /// Column type for a table that has no Create_ definition, taken from the column's name:
        /// ids, positions, numbers of kind and state are integers, dates are dates, quantities,
        /// values and coordinates are floats, flags (also "...required") bits, everything else text. No column is
        /// required.
        /// </summary>
        public static ColDef DefaultColDef(Enum column)
        {
            string name = column.ToString();
            string lower = name.ToLowerInvariant();
            if (lower.EndsWith("date") || lower.EndsWith("datum") || lower.EndsWith("datetime") || lower.EndsWith("time")
                || lower == "von" || lower == "bis" || lower.StartsWith("datum") || lower.EndsWith("datevon") || lower.EndsWith("datebis")
                || lower.EndsWith("datumvon") || lower.EndsWith("datumbis") || lower == "beginn" || lower == "ende")
                return new ColDef(SqlDbType.DateTime, true);
            if (lower == "id" || name.EndsWith("ID") || name.EndsWith("Id") || lower.EndsWith("pos") || lower == "eintrag"
                || lower.EndsWith("typ") || lower.EndsWith("type") || lower == "state" || lower == "status" || lower == "skz"
                || lower == "version" || lower == "sortierung" || lower == "sort" || lower.EndsWith("count") || lower == "mode"
                || lower.StartsWith("anz") || lower == "zeile" || lower == "art" || lower.EndsWith("kz")
                || lower.EndsWith("start") || lower == "deleted" || lower == "gesperrt" || lower == "freigabe")
                return new ColDef(SqlDbType.Int, true);
            // A plain value column (wert) holds its value as text, whatever the value's kind.
            if (lower.EndsWith("einheit") || lower == "wert")
                return new ColDef(SqlDbType.NVarChar, 4000, true);
            if (lower.Contains("menge") || lower.Contains("preis") || lower.Contains("wert") || lower.Contains("stand")
                || lower.Contains("betrag") || lower.Contains("amount") || lower.Contains("quantity") || lower.StartsWith("km")
                || lower.Contains("latitude") || lower.Contains("longitude") || lower == "lat" || lower == "lon"
                || lower.Contains("rabatt") || lower.Contains("skonto") || lower.Contains("faktor") || lower.Contains("mwst")
                || lower.Contains("temperature") || lower.Contains("volume") || lower.Contains("size"))
                return new ColDef(SqlDbType.Float, true);
            if (lower.StartsWith("is") || lower.StartsWith("has") || lower.StartsWith("use") || lower.StartsWith("allow")
                || lower.StartsWith("hat") || lower.StartsWith("muss") || lower.EndsWith("locked") || lower.Contains("require") || lower == "liquid")
                return new ColDef(SqlDbType.Bit, true);
            if ((lower.StartsWith("sign") && !lower.EndsWith("name")) || lower.EndsWith("image") || lower.EndsWith("data") || lower == "bild")
                return new ColDef(SqlDbType.Image, true);
            return new ColDef(SqlDbType.NVarChar, 4000, true);
        }

        /// <summary>Table definition from the column enum alone, keyed like the first columns up to id.</summary>
        public static void AddDefaultTableDef(SQL.SQLCommandBuilder builder, DBTables table)
        {
            var columns = GetColumnEnums(table);
            if (columns.Length == 0)
                return;
            var colDefs = columns.ToDictionary(c => c, DefaultColDef);
            builder.AddTableDef(table, colDefs, new List<Enum>());
        }
    }
}
