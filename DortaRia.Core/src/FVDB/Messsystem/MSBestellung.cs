/*
 * Groups an order ID with the list of its article rows.
 */
using System.Collections.Generic;

namespace DortaRia.Core.FVDB.Messsystem
{
	internal class MSBestellung
	{
		public int bestellID { get; set; }
		public List<MSArticle> artikelList { get; set; }
	}
}
