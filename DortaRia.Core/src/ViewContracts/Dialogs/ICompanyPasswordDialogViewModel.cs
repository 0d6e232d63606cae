/*
 * View model that pairs each input (company name, password and portal URI) with a flag for its
 * error icon. It also holds an error text, a busy flag, a nullable close callback and Login, which
 * returns a bool.
 */
namespace DortaRia.Core.ViewContracts.Dialogs
{
    using System;

    public interface ICompanyPasswordDialogViewModel : IDialogViewModel, IDisposable
    {
        string CompanyName { get; set; }
        bool ShowCompanyNameErrorIcon { get; set; }
        string Password { get; set; }
        bool ShowPasswordErrorIcon { get; set; }

        string PortalUri { get; set; }
        bool ShowPortalUri { get; set; }
        bool ShowPortalUriErrorIcon { get; set; }
        string ErrorMessageText { get; set; }

        bool IsBusy { get; set; }

        Action? CloseDialogAction { get; set; }

        bool Login();
    }
}
