/*
 * Payment kind of an unsigned receipt.
 */
namespace JaldeRo.Server.ReceiptSigning.Contract {
	public enum ReceiptType {
		Cash,
		Bankcard,
		Creditcard,
		PaymentReceipt,
	}
}
