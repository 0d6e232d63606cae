/*
 * Declares the tour print dialog contracts: a view model that builds print options, processes the
 * dialog result and selects a printer, plus a dialog shown without blocking.
 */
using MvvmCross.ViewModels;
using System;
using System.Collections.Generic;
using DortaRia.Core.ViewContracts.Activities;

namespace DortaRia.Core.ViewContracts.Dialogs
{
    public interface ITourPrintDialogViewModel : IDialogViewModel
    {
        List<String> PrintOptionsList { get; set; }
        Boolean ActiveTourExists { get; set; }

        void CreatePrintOptions();
        void ProcessPrintDialogResult();
        /// <summary>
        /// onCompleteAction defaults to null, so callers may leave out a completion callback.
        /// </summary>
        void SelectPrinter(Action onCompleteAction = null);
    }

    public interface ITourPrintDialog
    {
        bool ActiveTourExists { get; set; }

        void ShowDialogNonBlocking();
    }
}
