using System;
using System.Collections.Generic;
using System.Linq;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.SQL;

namespace DortaRia.Core.FVDB.Artikel
{
    /// <summary>Reads the products (tArtikel).</summary>
    public partial class ArtikelDB
    {
        /// <summary>
        /// Columns of tArtikel joined a second time as the substitute (content) product of a product.
        /// </summary>
        public enum tArtikelSubstitute
        {
            id = tArtikel.id,
            artNr = tArtikel.artNr,
            proMenge = tArtikel.proMenge
        }

        /// <summary>A product with number and names.</summary>
        public class ArtInfo
        {
            public int ID { get; set; }
            public string ArtNr { get; set; }
            public string KurzBez { get; set; }
            public string Bez { get; set; }

            public override string ToString() => $"{ArtNr} {KurzBez}";
        }

        private static System.Data.IDbConnection Connection => CoreDb.GetDBConnection();

        /// <summary>Id and name of the product; name empty when it is unknown.</summary>
        public (int artikelId, string bezeichnung) LoadProductName(int artikelId) =>
            LoadProductNames(new List<int> { artikelId }).FirstOrDefault(p => p.artikelId == artikelId) is var found && found.bezeichnung != null
                ? found
                : (artikelId, "");

        /// <summary>Ids and names of the products, in the order asked.</summary>
        public List<(int artikelId, string bezeichnung)> LoadProductNames(IEnumerable<int> artikelIds)
        {
            var ids = artikelIds.ToList();
            var names = new Dictionary<int, string>();
            using (var select = DBManageTable.SQLCommandBuilderHelper.GetSelect(Connection))
            {
                select.SELECT(tArtikel.id, tArtikel.bez);
                select.WHERE().IN(tArtikel.id, ids.Distinct().ToList());
                using (var reader = select.Do())
                {
                    while (reader.Read())
                        names[reader.GetInt32(tArtikel.id, 0)] = reader.GetString(tArtikel.bez, "");
                }
            }

            return ids.Where(names.ContainsKey).Select(id => (id, names[id])).ToList();
        }

        /// <summary>The content product standing in for the product (tArtikel.inhaltsArt), 0 without one.</summary>
        public int GetSubstituteId(int artikelId)
        {
            using (var select = DBManageTable.SQLCommandBuilderHelper.GetSelect(Connection))
            {
                select.SELECT(tArtikel.inhaltsArt);
                select.WHERE().EQUAL(tArtikel.id, artikelId);
                return select.ExecuteScalar<int>() ?? 0;
            }
        }
    }
}
