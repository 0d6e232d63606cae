using System;
using System.Collections.Generic;
using System.Data;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.DB;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.SQL;

namespace DortaRia.Core.FVDB.Localize
{
    /// <summary>
    /// Product names of one language (tArtikelResourceText). Seek places it on a product's row;
    /// the indexer then reads that row's texts.
    /// </summary>
    public class TableStrings
    {
        private (string kurzBez, string bez, string mengenEinheit)? _current;

        public string CultureInfo { get; }
        public Dictionary<int, (string kurzBez, string bez, string mengenEinheit)> Texts { get; } =
            new Dictionary<int, (string, string, string)>();

        public TableStrings(string cultureInfo)
        {
            CultureInfo = cultureInfo;
        }

        /// <summary>The product's texts, or null when the language has none for it.</summary>
        public object Seek(int artikelId)
        {
            _current = Texts.TryGetValue(artikelId, out var texts) ? texts : null;
            return _current;
        }

        public string this[tArtikelResourceText column]
        {
            get
            {
                if (_current == null)
                    return null;
                switch (column)
                {
                    case tArtikelResourceText.kurzBez: return _current.Value.kurzBez;
                    case tArtikelResourceText.bez: return _current.Value.bez;
                    case tArtikelResourceText.MengenEinheit: return _current.Value.mengenEinheit;
                    default: return null;
                }
            }
        }
    }

    /// <summary>
    /// Localizes the data to one language: the setting and safety check texts whose resource text
    /// (tResourceText) exists in the language get it, product names come from tArtikelResourceText.
    /// </summary>
    public class LocalizeDB
    {
        public const string DefaultCulture = "de-DE";

        private static readonly HashSet<string> LocalizedTables = new HashSet<string>();

        public LocalizeDB(string cultureInfo)
        {
            CultureInfo = string.IsNullOrEmpty(cultureInfo) ? DefaultCulture : cultureInfo;
        }

        public string CultureInfo { get; }

        /// <summary>When set, each table is localized only the first time for a language.</summary>
        public bool LocalizeEachTableOnlyOnce { get; set; }

        public TableStrings ArtikelStrings { get; private set; }

        private static IDbConnection Connection => FvRegistry.Resolve<IDBManager>().GetDBConnection();

        /// <summary>Takes the language's texts into the setting and safety check tables; false on an error.</summary>
        public bool LoadCultureInfo()
        {
            try
            {
                Localize(DBTables.tSVZ, tSVZ.value, tSVZ.resourceTextID);
                Localize(DBTables.tSVZDevice, tSVZDevice.value, tSVZDevice.resourceTextID);
                Localize(DBTables.tSVZFahrer, tSVZFahrer.value, tSVZFahrer.resourceTextID);
                Localize(DBTables.tSafetyCheckTxt, tSafetyCheckTxt.text, tSafetyCheckTxt.textResourceID);
                return true;
            }
            catch (Exception e)
            {
                Log.Error(e);
                return false;
            }
        }

        private void Localize(DBTables table, Enum textColumn, Enum resourceColumn)
        {
            if (LocalizeEachTableOnlyOnce && !LocalizedTables.Add(table + "/" + CultureInfo))
                return;
            using (var cmd = Connection.CreateCommand())
            {
                cmd.CommandText =
                    $"UPDATE {table} SET {textColumn} = (SELECT r.{tResourceText.text} FROM {DBTables.tResourceText} r " +
                    $"WHERE r.{tResourceText.id} = {table}.{resourceColumn} AND r.{tResourceText.cultureInfo} = @culture) " +
                    $"WHERE EXISTS (SELECT 1 FROM {DBTables.tResourceText} r WHERE r.{tResourceText.id} = {table}.{resourceColumn} " +
                    $"AND r.{tResourceText.cultureInfo} = @culture)";
                cmd.Parameters.Add(DbParameterFactory.Create("@culture", CultureInfo));
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>Reads the product names of the language; false when there are none.</summary>
        public bool LoadCustomerCultureInfo()
        {
            var strings = new TableStrings(CultureInfo);
            try
            {
                using (var select = DBManageTable.SQLCommandBuilderHelper.GetSelect(Connection))
                {
                    select.SELECT(tArtikelResourceText.artikelID, tArtikelResourceText.kurzBez, tArtikelResourceText.bez,
                        tArtikelResourceText.MengenEinheit);
                    select.WHERE().EQUAL(tArtikelResourceText.cultureInfo, CultureInfo);
                    using (var reader = select.Do())
                    {
                        while (reader.Read())
                        {
                            strings.Texts[reader.GetInt32(tArtikelResourceText.artikelID, 0)] =
                                (reader.GetString(tArtikelResourceText.kurzBez, null), reader.GetString(tArtikelResourceText.bez, null),
                                    reader.GetString(tArtikelResourceText.MengenEinheit, null));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Log.Error(e);
                return false;
            }

            ArtikelStrings = strings;
            return strings.Texts.Count > 0;
        }
    }
}
