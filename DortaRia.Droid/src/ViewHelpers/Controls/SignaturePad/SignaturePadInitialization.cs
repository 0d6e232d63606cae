using Android.Content;
using Android.Widget;
using SignaturePad;

namespace DortaRia.Droid.ViewHelpers.Controls.SignaturePad
{
    /// <summary>
    /// Sets up a signature pad and the button that clears it.
    /// </summary>
    public static class SignaturePadInitialization
    {
        public static void Initialize(SignaturePadView signaturePad, ImageButton clearButton, Context context)
        {
            // Clearing raises the pad's Cleared event, so a bound Points value is emptied too.
            if (clearButton != null)
            {
                clearButton.Click += (sender, args) => signaturePad.Clear();
            }
        }
    }
}
