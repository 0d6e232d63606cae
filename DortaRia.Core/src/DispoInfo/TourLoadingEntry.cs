/*
 * Serializable data holder for one product line of a tour's loading. It only carries values and
 * has no behaviour.
 */
namespace DortaRia.Core.DispoInfo
{
    /// <summary>One product of a tour's loading (a tTourBeladungPart with its product, company and stock).</summary>
    [Serializable]
    public class TourLoadingEntry
    {
        public int BeladeId { get; set; }
        public int BeladePos { get; set; }
        public string ladeNr { get; set; }
        public int artID { get; set; }
        public string artNr { get; set; }
        public string kurzBez { get; set; }
        public string articleName { get; set; }
        public string mengenEinheit { get; set; }
        public bool liquid { get; set; }
        /// <summary>
        /// menge and bestellMenge are separate decimal values; nothing here keeps them in step.
        /// </summary>
        public decimal menge { get; set; }
        public decimal bestellMenge { get; set; }
        public decimal lagerStand { get; set; }
        public bool standControll { get; set; }
        public DrBooked gebucht { get; set; }
        public int firmenID { get; set; }
        public string firmenKurzBez { get; set; }
        /// <summary>
        /// The vehicle, compartment, compartment inventory and tank values are nullable, so an
        /// entry may have none of them set.
        /// </summary>
        public int? kfzID { get; set; }
        public int? compartmentID { get; set; }
        public decimal? compartmentInventory { get; set; }
        public int? tankId { get; set; }
    }
}
