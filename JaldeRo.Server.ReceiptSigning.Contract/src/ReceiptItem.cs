/*
 * A single line of a receipt, carrying position, product data, quantity, gross amount and tax
 * rate, serialized by data contract.
 */
using System.Runtime.Serialization;

namespace JaldeRo.Server.ReceiptSigning.Contract {
	[DataContract]
	public class ReceiptItem {
		[DataMember]
		public int Position { get; set; }
		[DataMember]
		public string Description { get; set; }
		[DataMember]
		public string ProductNumber { get; set; }
		[DataMember]
		public string ProductUnit { get; set; }
		[DataMember]
		public decimal Quantity { get; set; }
		[DataMember]
		public decimal AmountIncl { get; set; }
		[DataMember]
		public decimal TaxPercent { get; set; }
		
		/// <summary>
		/// A memberwise copy is enough here because every field is a value type or an immutable
		/// string.
		/// </summary>
		public ReceiptItem Clone() => (ReceiptItem) MemberwiseClone();
	}
}
