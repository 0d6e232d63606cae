/*
 * Holder for an order entry and a new article ID, with MSArt filled in by
 * MessSystemDB.GetMSArticles.
 */
namespace DortaRia.Core.FVDB.Messsystem
{
	public class MSArtUmw
	{
		public int bestellEintrag { get; set; }
		public int NewArtID { get; set; }
		public MSArticle MSArt { get; set; }
		public decimal PriceChange { get; set; }
	}
}
