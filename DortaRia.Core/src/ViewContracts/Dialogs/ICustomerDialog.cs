/*
 * Disposable dialog: Init takes a list of tour positions, and ShowDialog returns a TourPosition or
 * null.
 */
namespace DortaRia.Core.ViewContracts.Dialogs
{
    using System;
    using System.Collections.Generic;
    using DortaRia.Core.ViewContracts.Data;

    public interface ICustomerDialog : IDisposable
    {
        void Init(List<TourPosition> tourPositions);

        TourPosition? ShowDialog();
    }
}
