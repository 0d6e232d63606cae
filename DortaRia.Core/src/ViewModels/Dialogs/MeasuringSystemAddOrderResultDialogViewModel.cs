using System.Collections.Generic;
using DortaRia.Core.Messsystem;
using DortaRia.Core.ViewContracts.Dialogs;

namespace DortaRia.Core.ViewModels.Dialogs;

/// <summary>
/// Lists the orders sent to the registers with the state each register reported for them.
/// </summary>
public class MeasuringSystemAddOrderResultDialogViewModel : DortaRiaBaseViewModel, IMeasuringSystemAddOrderResultDialogViewModel
{
    private IEnumerable<RegisterOrderWithStatus> _registerOrders = new List<RegisterOrderWithStatus>();

    public IEnumerable<RegisterOrderWithStatus> RegisterOrders
    {
        get => _registerOrders;
        set => SetProperty(ref _registerOrders, value);
    }
}
