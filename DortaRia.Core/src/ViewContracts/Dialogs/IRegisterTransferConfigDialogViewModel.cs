/*
 * View model with a title and a message text, a get-only List<RegisterConfig> property, and
 * SetRegisterConfigs as the method this interface offers for replacing that list.
 */
using System.Collections.Generic;
using System.Net.Http;
using MvvmCross.ViewModels;
using MvvmCross.Commands;
using DortaRia.Core.Forms;
using DortaRia.Core.Messsystem;
using DortaRia.Core.ViewContracts.Utils;
using DortaRia.Core.ViewContracts.ViewModels;
using DortaRia.Core.ViewContracts.Data;
using MvvmCross;

namespace DortaRia.Core.ViewContracts.Dialogs
{
    public interface IRegisterTransferConfigDialogViewModel : IDialogViewModel
    {
        string Title { get; set; }
        string Message { get; set; }

        List<RegisterConfig> RegisterConfigs { get; }

        void SetRegisterConfigs(List<RegisterConfig> registerConfigs);

    }
}
