/*
 * View model that holds the RegisterOrderWithStatus entries as a settable IEnumerable, the same
 * type the dialog's Init receives.
 */
using System.Collections.Generic;
using MvvmCross.Commands;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.Messsystem;
using DortaRia.Core.ViewContracts.Utils;
using System.Collections.Generic;

namespace DortaRia.Core.ViewContracts.Dialogs
{
    public interface IMeasuringSystemAddOrderResultDialogViewModel : IDialogViewModel
    {
        IEnumerable<RegisterOrderWithStatus> RegisterOrders { get; set; }
    }

}
