/*
 * Builds the shared table definitions using reflection and gives access to them through static
 * helpers. First, every non-public static method whose name starts with "Create_t" is called with
 * the builder. Then every DBTables value still without a definition gets a default one. Finally
 * tArtikelSubstitute is registered as an alias of tArtikel.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using DortaRia.Core.FVDB.SQL;

namespace DortaRia.Core.FVDB.DBStructure
{
    public partial class DBManageTable
    {
        /// <summary>
        /// Returns the one shared builder; every query helper and GetTableDef uses it.
        /// </summary>
        public static SQLCommandBuilder SQLCommandBuilderHelper => _sqlCommandBuilderHelper;

        public static SQLCommandBuilder.TableDef GetTableDef(DBTables table) => _sqlCommandBuilderHelper.GetTableDef(table);

        public static void CreateTable(IDbCommand cmd, DBTables table, Enum[] columnsToCreate) =>
            _sqlCommandBuilderHelper.CreateTable(cmd, table, columnsToCreate);

        /// <summary>
        /// Registers every table: those with a Create_ method by it, the others from their column enum.
        /// </summary>
        private static SQLCommandBuilder CreateTableDef()
        {
            var builder = new SQLCommandBuilder();
            // Methods are found by name alone. Each is invoked with the builder as its only
            // argument, so a matching method with a different parameter list throws at Invoke.
            foreach (var method in typeof(DBManageTable).GetMethods(BindingFlags.NonPublic | BindingFlags.Static)
                         .Where(m => m.Name.StartsWith("Create_t")))
            {
                method.Invoke(null, new object[] { builder });
            }

            // This runs after the explicit definitions, so defaults only fill the gaps and never
            // replace a Create_ definition.
            foreach (DBTables table in Enum.GetValues(typeof(DBTables)))
            {
                // NotInit is never given a definition.
                if (table != DBTables.NotInit && !HasTableDef(builder, table))
                {
                    DBHelper.AddDefaultTableDef(builder, table);
                }
            }

            builder.AddTableAlias(typeof(Artikel.ArtikelDB.tArtikelSubstitute), DBTables.tArtikel);
            return builder;
        }

        private static bool HasTableDef(SQLCommandBuilder builder, DBTables table)
        {
            try
            {
                // A missing table may either throw KeyNotFoundException or return null; both count
                // as having no definition.
                return builder.GetTableDef(table) != null;
            }
            catch (System.Collections.Generic.KeyNotFoundException)
            {
                return false;
            }
        }
    }
}
