/*
 * Shared receipt header for the unsigned request and the signed result. Its date is held as a
 * DateTimeOffset but travels in both data-contract and System.Text.Json serialization as a
 * round-trip "o" string, so the offset survives. CopyDataFrom and DataEquals both cover the same
 * six header fields, so they must be kept in step.
 */
using System;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;

namespace JaldeRo.Server.ReceiptSigning.Contract {
	[DataContract]
	public abstract class ReceiptBase {
		[DataMember]
		public int DeviceId { get; set; }
		[DataMember]
		public int SaleId { get; set; }
		[DataMember]
		public int CompanyId { get; set; }
		[DataMember]
		public string ReceiptNumber { get; set; }
		[IgnoreDataMember]
		[JsonIgnore]
		public DateTimeOffset ReceiptDate { get; set; }
		[DataMember(Name = "ReceiptDate")]
		[JsonPropertyName("ReceiptDate")]
		public string ReceiptDateStr
		{
			// The "o" format writes the full offset, for example
			// 2021-03-04T10:15:00.0000000+01:00.
			get => ReceiptDate.ToString("o");
			// Parsed as DateTimeOffset so the written offset is kept; an unparseable value throws.
			set => ReceiptDate = DateTimeOffset.ParseExact(value, "o", null);
		}
		[DataMember]
		public bool Cancel { get; set; }
		
		/// <summary>
		/// Copies only the header fields. Fields declared in derived classes are left as they are.
		/// </summary>
		public void CopyDataFrom(ReceiptBase other)
		{
			DeviceId = other.DeviceId;
			SaleId = other.SaleId;
			CompanyId = other.CompanyId;
			ReceiptNumber = other.ReceiptNumber;
			ReceiptDate = other.ReceiptDate;
			Cancel = other.Cancel;
		}
		
		/// <summary>
		/// Compares the dates as DateTimeOffset, which compares instants, so the same moment
		/// written with different offsets is still equal.
		/// </summary>
		public bool DataEquals(ReceiptBase other)
		{
			return DeviceId == other.DeviceId &&
				SaleId == other.SaleId &&
				CompanyId == other.CompanyId &&
				ReceiptNumber == other.ReceiptNumber &&
				ReceiptDate == other.ReceiptDate &&
				Cancel == other.Cancel;
		}
	}
}
