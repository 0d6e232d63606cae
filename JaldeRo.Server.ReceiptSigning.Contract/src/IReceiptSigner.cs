/*
 * Contract for a service that turns an unsigned receipt into a signed one.
 */
namespace JaldeRo.Server.ReceiptSigning.Contract {
	public interface IReceiptSigner {
		SignedReceipt Sign(UnsignedReceipt receipt);
	}
}
