/*
 * Declares an unload location dialog whose view model is set up from a customer ID and position,
 * and whose disposable dialog returns that pair as nullable values.
 */
using MvvmCross.ViewModels;
using System;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Models;

namespace DortaRia.Core.ViewContracts.Dialogs
{
    public interface IUnloadLocationDialogViewModel : IDialogViewModel
    {
        public UnloadLocation Location { get; set; }
        void InitFromCustomer(Int32 customerID, Int32 customerPos);
    }

    public interface IUnloadLocationDialog : IDisposable
    {
        void Init(int customerID, int customerPos);
        (int? customerID, int? customerPos) ShowDialog();
    }
}
