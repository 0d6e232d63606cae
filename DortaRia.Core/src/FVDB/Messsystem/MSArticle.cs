/*
 * One ordered article as read by MessSystemDB, with order quantity and price next to the article
 * numbers; the MS fields come from the device article table.
 */
using DortaRia.Common.DB.Enums;

namespace DortaRia.Core.FVDB.Messsystem
{
	public class MSArticle
	{
		public int ArtID { get; set; }
		public decimal Menge { get; set; }
		public decimal Preis { get; set; }
		public decimal ProMenge { get; set; }
		public string ArtNr { get; set; }
		public string ArtBez { get; set; }
		public string MSArtNr { get; set; }		
		public string MSMengenEinheit { get; set; }
		public int BestellEintrag { get; set; }
		public int Tanknr { get; set; }
		/// <summary>
		/// Set only by GetBestellData when it swaps an ordered article for its content article; it
		/// then holds the ordered article's ID.
		/// </summary>
		public int SprayFillCylinderId { get; set; }
		public BestellInfoFillType? FillType;
	}
}
