/*
 * Signing request with the payment type, totals, user, customer and line items. Clone gives a copy
 * whose items are independent, and InvertAmounts flips the signs in place.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace JaldeRo.Server.ReceiptSigning.Contract {
	[DataContract]
	public class UnsignedReceipt : ReceiptBase {
		[DataMember]
		public ReceiptType Type { get; set; }
		[DataMember]
		public bool LateSigning { get; set; }
		[DataMember]
		public decimal AmountIncl { get; set; }
		[DataMember]
		public decimal AmountCashDiscount { get; set; }
		
		[DataMember]
		public string Username { get; set; }
		[DataMember]
		public string Customer { get; set; }
		
		[DataMember]
		public List<ReceiptItem> Items { get; set; }
		
		public UnsignedReceipt Clone()
		{
			var clone = (UnsignedReceipt) MemberwiseClone();
			// Items are cloned one by one so that changing the copy, for example with
			// InvertAmounts, leaves the original's items untouched. Items must not be null.
			clone.Items = Items.Select(i => i.Clone()).ToList();
			return clone;
		}
		
		/// <summary>
		/// Negates both totals and each item's quantity and amount; for example, 12.50 becomes
		/// -12.50. TaxPercent and Position are kept. A second call restores the original values.
		/// </summary>
		public void InvertAmounts()
		{
			AmountIncl *= decimal.MinusOne;
			AmountCashDiscount *= decimal.MinusOne;
			
			foreach (var item in Items) {
				item.Quantity *= decimal.MinusOne;
				item.AmountIncl *= decimal.MinusOne;
			}
		}
	}
}
