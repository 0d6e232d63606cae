/*
 * Dialog fragment with setters for title, message, register configs and a cancel callback, plus
 * Close; it accepts the configs as an IEnumerable, while its view model takes a List.
 */
namespace DortaRia.Core.ViewContracts.Dialogs
{
    using System;
    using System.Collections.Generic;
    using DortaRia.Core.ViewContracts.Data;

    public interface IRegisterTransferConfigDialog : IDialogFragmentBase
    {
        void SetTitle(string title);

        void SetMessage(string message);

        void SetRegisterConfigs(IEnumerable<RegisterConfig> registerConfigs);

        void SetCancelAction(Action cancelAction);

        void Close();
    }
}
