/*
 * Result returned by signing. It repeats the receipt header and adds the cash box, the signed
 * number and date, the receipt case, the signature payloads, and a success flag with an error
 * message.
 */
using System;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;

namespace JaldeRo.Server.ReceiptSigning.Contract {
	[DataContract]
	public class SignedReceipt : ReceiptBase {
		public SignedReceipt()
		{
			// Empty
		}
		
		/// <summary>
		/// Builds a failure result that carries the request's header. The signature fields stay
		/// null, and SignedReceiptDate stays at its default.
		/// </summary>
		public SignedReceipt(UnsignedReceipt receipt, string errorMessage)
		{
			CopyDataFrom(receipt);
			Success = false;
			ErrorMessage = errorMessage;
		}
		
		[DataMember]
		public Guid CashBoxId { get; set; }
		[DataMember]
		public string CashBoxName { get; set; }
		
		[DataMember]
		public string SignedReceiptNumber { get; set; }
		[IgnoreDataMember]
		[JsonIgnore]
		public DateTimeOffset SignedReceiptDate { get; set; }
		/// <summary>
		/// Serialized like ReceiptDateStr, as a round-trip "o" string that keeps the offset.
		/// </summary>
		[DataMember(Name = "SignedReceiptDate")]
		[JsonPropertyName("SignedReceiptDate")]
		public string SignedReceiptDateStr
		{
			get => SignedReceiptDate.ToString("o");
			set => SignedReceiptDate = DateTimeOffset.ParseExact(value, "o", null);
		}
		
		[DataMember]
		public ReceiptCase ReceiptCase { get; set; }
		
		[DataMember]
		public string SignatureData { get; set; }
		[DataMember]
		public string SignatureResponse { get; set; }

		[DataMember]
		public bool Success { get; set; }
		[DataMember]
		public string ErrorMessage { get; set; }
	}
}
