/*
 * Disposable dialog with two Initialize overloads that both need a minimum pixel count; ShowDialog
 * returns a byte array, a uri and an email flag.
 */
namespace DortaRia.Core.ViewContracts.Dialogs
{
    using System.Collections.Generic;

    public interface ISignatureDialog : System.IDisposable
    {
        (byte[] data, string uri, bool sendViaEmail) ShowDialog();

        void Initialize(int minPixelSignature);
        void Initialize(IEnumerable<string> additionalInfos, int minPixelSignature, bool enterName, string?defaultName=null);
    }
}
