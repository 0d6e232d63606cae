/*
 * Builds the list of printable tour documents and sends the chosen one to the tour printer.
 * CreatePrintOptions filters the static Options table by the configured flags and by
 * ActiveTourExists, fills PrintOptionsList with display texts and preselects the first one.
 * ProcessPrintDialogResult maps the selected text back through the same table to its PrintSelect
 * value. ActiveTourExists must therefore be set before CreatePrintOptions is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MvvmCross.Commands;
using Dortaria.TextMessage;
using DortaRia.Core.FVDB.SVZ;
using DortaRia.Core.FVDB.DBEnum;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Dialogs;

namespace DortaRia.Core.ViewModels.Dialogs;

/// <summary>
/// Chooses which tour document to print. The options come from the configured tour print options;
/// without an active tour only those that need no tour are offered. OK prints the chosen one.
/// </summary>
public class TourPrintDialogViewModel : DortaRiaBaseViewModel, ITourPrintDialogViewModel
{
    /// <summary>
    /// One row per option: its configuration flag, the print selection it triggers and its display
    /// text. The order of the table is the order shown in the list.
    /// </summary>
    private static readonly (TourPrintOption Option, PrintSelect Print, Func<string> Text)[] Options =
    {
        (TourPrintOption.TourPaper, PrintSelect.TourPapiere, () => TextMsgNg.TourPrintOption_TourPaper),
        (TourPrintOption.SaleProtocol, PrintSelect.Verkaufsprotokoll, () => TextMsgNg.TourPrintOption_SaleProtocol),
        (TourPrintOption.TransportDocument, PrintSelect.Befoerderungspapier, () => TextMsgNg.TourPrintOption_TransportDocument),
        (TourPrintOption.CollectiveSettlement, PrintSelect.Sammelabrechnung, () => TextMsgNg.TourPrintOption_CollectiveSettlement),
        (TourPrintOption.CashBalance, PrintSelect.CashBalance, () => TextMsgNg.TourPrintOption_CashBalance),
        (TourPrintOption.LoadingReceipt, PrintSelect.LoadingReceipt, () => TextMsgNg.TourPrintOption_LoadingReceipt),
        (TourPrintOption.LoadPlan, PrintSelect.LoadPlan, () => TextMsgNg.TourPrintOption_LoadPlan),
    };

    private string _selectedPrintOption;

    public List<string> PrintOptionsList { get; set; } = new List<string>();

    public bool ActiveTourExists { get; set; }

    public string SelectedPrintOption
    {
        get => _selectedPrintOption;
        set => SetProperty(ref _selectedPrintOption, value);
    }

    public IMvxCommand<string> SelectPrintOptionCommand => new MvxCommand<string>(option => SelectedPrintOption = option);

    public void CreatePrintOptions()
    {
        TourPrintOption configured = UI.Resolve<IWorkContext>().DB.svz.GetEnum<TourPrintOption>(SvzValues.TourPrintOptions);
        // An option is kept only when its flag is set in the configured value, and without an
        // active tour it must also need no tour. When nothing is left, SelectedPrintOption becomes
        // null.
        PrintOptionsList = Options
            .Where(o => configured.HasFlag(o.Option) && (ActiveTourExists || o.Option.DoesNotRequireActiveTour()))
            .Select(o => o.Text())
            .ToList();
        SelectedPrintOption = PrintOptionsList.FirstOrDefault();
        RaisePropertyChanged(nameof(PrintOptionsList));
    }

    public void ProcessPrintDialogResult()
    {
        // The choice is matched by its display text, so the texts of the options must be distinct.
        var chosen = Options.FirstOrDefault(o => o.Text() == SelectedPrintOption);
        if (SelectedPrintOption == null || chosen.Print == PrintSelect.None)
        {
            return;
        }

        // The WithoutUserConfirmation flag is added to the chosen selection, and the displayed
        // text is passed along with it.
        UI.Resolve<IWorkContext>().TM.PrintTour(chosen.Print | PrintSelect.WithoutUserConfirmation, SelectedPrintOption);
    }

    public void SelectPrinter(Action onCompleteAction = null)
    {
        var dialog = UI.Resolve<ISelectBluetoothPrinterDialog>();
        dialog.ViewModel.OnCompleteAction = onCompleteAction;
        dialog.ShowDialogNonBlocking();
    }
}
