/*
 * View model with InitCustomers, which takes the tour positions, and a nullable, settable Position
 * holding a single TourPosition.
 */
namespace DortaRia.Core.ViewContracts.Dialogs
{
    using System;
    using System.Collections.Generic;
    using DortaRia.Core.ViewContracts.Data;

    public interface ICustomerDialogViewModel : IDialogViewModel, IDisposable
    {
        TourPosition? Position { get; set; }

        void InitCustomers(List<TourPosition> tourPositions);
    }
}
