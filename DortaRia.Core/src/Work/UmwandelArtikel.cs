namespace DortaRia.Core.Work
{
    /// <summary>The article an article may be turned into (replacement or flushing target).</summary>
    public struct UmwandelArtikel
    {
        public int NewArtID { get; set; }
        public string NewArtNr { get; set; }
        public string NewBez { get; set; }
        public string NewKurzBez { get; set; }
        public string NewMengenEinheit { get; set; }

        public override string ToString() => NewKurzBez ?? NewBez;
    }
}
