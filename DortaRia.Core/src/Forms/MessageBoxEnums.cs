/*
 * Declares message box buttons, default buttons and icons as enums. The numbers from OK to
 * RetryCancel, the default buttons and the icons match the Windows Forms MessageBox values, and
 * Default is an alias of Button1.
 */
namespace DortaRia.Core.Forms
{
    public enum MessageBoxButtons
    {
        OK = 0,
        OKCancel = 1,
        AbortRetryIgnore = 2,
        YesNoCancel = 3,
        YesNo = 4,
        RetryCancel = 5,
        // The message box dialog shows it like YesNoCancel.
        ScanDiskCancel = 6
    }

    public enum MessageBoxDefaultButton
    {
        Button1 = 0,
        Button2 = 256,
        Button3 = 512,
        Default = Button1
    }

    public enum MessageBoxIcon
    {
        None = 0,
        Hand = 16,
        Question = 32,
        Exclamation = 48,
        Asterisk = 64
    }
}
