/*
 * Delivery authorization screen: header and confirm texts, a signature name and timestamp, a
 * not-authorized flag with a toggle command, the orders concerned, and cancel.
 */
using MvvmCross.Commands;
using System;
using System.Collections.Generic;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Utils;

namespace DortaRia.Core.ViewContracts
{
    public interface IDeliveryAuthorizationViewModel : IViewModel, IPlayButtonLayout
    {
        string HeaderMessage { get; set; }
        string ConfirmMessage { get; set; }
        string SignatureName { get; set; }
        bool DeliveryNotAuthorized { get; set; }
        DateTime DateAndTime { get; set; }
        List<DeliveryAuthorizationOrder> Orders { get; }

        IMvxCommand ToggleDeliveryNotAuthorizedCommand { get; }

        void Cancel();
    }
}
