/*
 * Lets the user reconcile on-board stock per product and writes each adjusted quantity to the
 * database with an optional explanation. The constructor builds one line per inventory product,
 * copies allocated stock onto matching lines and loads the selectable explanations. Each line's
 * IsDataValid changes are forwarded so the play button is enabled only while every line is valid.
 * Done applies the changes, starting the tour first when the view mode needs it, then disposes the
 * view model, waits for the view to close and runs the continuation action on a background task.
 * Cancel runs the cancel action instead, and no stock is written.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using DortaRia.Common.DB.Enums;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.FVDB;
using DortaRia.Core.FVDB.Artikel;
using DortaRia.Core.FVDB.DBEnum;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.FVDB.SVZ;
using DortaRia.Core.FVDB.Tour;
using DortaRia.Core.MultiplatformClasses;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Utils;
using DortaRia.Core.Work;
using static DortaRia.Core.FVDB.SVZ.SafetyGroupFlagsHelper;

namespace DortaRia.Core.ViewModels;

/// <summary>
///     A ViewModel for the Stock Reconciliation Page.
/// </summary>
public class StockReconciliationViewModel : DortaRiaBaseViewModel, IStockReconciliationViewModel, IPlayButtonLayout
{
    /// <summary>
    /// Filled by UI.IsWorkContextInitialized in the constructor; when that fails, the constructor
    /// returns early and the rest of the setup is skipped.
    /// </summary>
    private IWorkContext workContext;

    /// <summary>
    ///     A List containing all Stock Reconciliation Lines.
    /// </summary>
    public List<StockReconciliationLine> StockReconciliationLines { get; set; }

    /// <summary>
    ///     If this property is set to true, the user is able to enter an explanation in the
    ///     StockReconciliationPage. Config from svzz config sets this value in constructor.
    /// </summary>
    private bool _explanationIsUsed;

    public bool ExplanationIsUsed
    {
        get => _explanationIsUsed;
        set
        {
            _explanationIsUsed = value;
            RaisePropertyChanged(nameof(ExplanationIsUsed));
        }
    }


    private List<SafetyCheckValue> _possibleExplanations;

    public List<SafetyCheckValue> PossibleExplanations
    {
        // Returns a fresh empty list while nothing has been assigned, so bindings never receive
        // null.
        get => _possibleExplanations ?? new List<SafetyCheckValue>();
        set
        {
            _possibleExplanations = value;
            RaisePropertyChanged(nameof(PossibleExplanations));
        }
    }


    /// <summary>
    /// Both are taken from view parameters in the constructor and may be null, so they are only
    /// invoked with a null check.
    /// </summary>
    private Action _continuationAction, _cancelAction;

    /// <summary>
    ///     If this property is set, it will enable the Cancel button.
    /// </summary>
    public bool CancelEnabled { get; } = true;

    /// <summary>
    ///     Indicates if Play Button is enable.
    /// </summary>
    public bool IsPlayButtonEnabled => StockReconciliationLines.All(it => it.IsDataValid);


    /// <summary>
    ///     Sets command for Play Button.
    /// </summary>
    public IMvxCommand PlayButtonClickedCommand => new MvxCommandWithWaitDialog(Done, ViewIsNotClosing);


    /// <summary>
    ///     Indicates whether the explanation field can be edited.
    /// </summary>
    public bool IsExplanationEditable => workContext.DB.svz.SafetyCheckAdditionalTextUsed.HasFlagOrAll(SafetyGroupFlags.StockReconciliation);


    /// <summary>
    ///     Constructor of StockReconciliationViewModel class.
    /// </summary>
    public StockReconciliationViewModel()
    {
        // On failure every later initialisation is skipped, including the lines, the explanations
        // and CancelEnabled.
        if (!UI.IsWorkContextInitialized(out workContext)) return;

        var firmenliste = FvRegistry.Resolve<FirmenListe>();

        // The explanation input is offered only when the configured reconciliation mode contains
        // the EnterExplanation flag.
        ExplanationIsUsed = workContext.DB.svz.ShowStockReconciliation.HasFlag(StockReconciliationMode.EnterExplanation);

        _continuationAction = workContext.TakeViewParameterOrDefault<Action>(ViewParameterNotSerialized.ActionDone);
        _cancelAction = workContext.TakeViewParameterOrDefault<Action>(ViewParameterNotSerialized.ActionCancel);

        StockReconciliationLines = MultiplatformClasses.DBLoader.LoadInventoryProducts()
            .Select(p =>
            {
                var line = new StockReconciliationLine(this, p);
                return line;
            })
            .ToList();

        var allocatedStocks = AllocatedStockDb.GetAllocatedStocks();

        foreach (var line in StockReconciliationLines)
        {
            // Only IsDataValid changes are forwarded, so IsPlayButtonEnabled is recomputed
            // whenever any line's validity changes.
            line.PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName.Equals(nameof(StockReconciliationLine.IsDataValid)))
                    RaisePropertyChanged(nameof(IsPlayButtonEnabled));
            };

            // FirstOrDefault yields the default pair (0, 0) when the product has no
            // allocated-stock entry.
            var allocatedStockSum = allocatedStocks.FirstOrDefault(x => x.productId == line.Product.ProductId);

            // The default pair means no match, so the line keeps its own AllocatedStock; for
            // example, product 42 with no entry finds (0, 0) and is skipped.
            if (allocatedStockSum.productId == 0 && allocatedStockSum.allocatedStock == 0)
                continue;

            line.AllocatedStock = (double)allocatedStockSum.allocatedStock;
        }


        // Explanations are the safety-check values of the StockReconciliation group for firm 1.
        PossibleExplanations = workContext.DB.SafetyCheck.getSafetyCheck(SafetyGroup.StockReconciliation, 0, firmenliste.GetFirma(1));

        var viewMode = StockReconciliationMode.None;
        // viewMode stays None when the parameter is absent, which leaves Cancel enabled.
        workContext.TryGetViewParameter(ViewParameterNotSerialized.StockReconciliationMode, ref viewMode);
        // Cancelling is not offered at the end of an order or at the end of loading.
        CancelEnabled = viewMode != StockReconciliationMode.EndOfOrder && viewMode != StockReconciliationMode.EndOfLoading;
    }


    private void Done()
    {
        // When applying fails, nothing is disposed and the view stays open.
        if (ApplyChanges() == false) return;

        // Disposal and waiting for the view to close come before the continuation, so the
        // continuation starts only once this view is gone.
        Dispose();
        UI.WaitUntilViewIsClosed(this);

        Task.Run(() => { _continuationAction?.Invoke(); });
    }

    /// <summary>
    ///     Applies changes to database.
    /// </summary>
    private bool ApplyChanges()
    {
        try
        {
            // Only lines showing an explanation line are written; when there are none, the method
            // succeeds without starting the tour.
            var lines = StockReconciliationLines.FindAll(l => l.ShowExplanationLine);
            if (lines.Count == 0) return true;

            // The tour is started before any stock write; if that fails, nothing is written.
            if (TourStart() == false) return false;


            // Loop to set quantities.
            foreach (var line in lines)
            {
                // Calculate stock change.
                var changeAmount = (decimal)(line.Adjustment - line.OnBoard);

                // A selected explanation is stored only if the field text still equals its text;
                // for example, selecting "Broken" and editing it to "Broken glass" saves the
                // edited text as custom text.
                SafetyCheckValue safetyCheck = null;
                if (ExplanationIsUsed)
                    if (line.ExplanationFieldText.Equals(line.SelectedExplanation?.Text))
                        safetyCheck = line.SelectedExplanation;

                UpdateStockWithExplanation(
                    line.Product.ProductId,
                    changeAmount,
                    line.ExplanationFieldText,
                    safetyCheck
                );
            }
        }
        catch (Exception ex)
        {
            // The first exception ends the loop and returns false; this method does not revert
            // lines already written.
            Log.Error(ex, "StockReconciliation: Error changing quantities.");
            return false;
        }

        return true;
    }

    /// <summary>
    /// Static so it can be called without a view model; it resolves the work context and data
    /// objects itself.
    /// </summary>
    public static void UpdateStockWithExplanation(
        int productId,
        decimal changeAmount,
        string customText,
        SafetyCheckValue safetyCheck,
        int? kfzId = null,
        int? compartmentId = null,
        decimal? compartmentInventory = null
    )
    {
        var workContext = UI.Resolve<IWorkContext>();
        var lagerLadungDB = workContext.DB.GetLagerLadungDB();
        var article = new ArtikelDB();
        var activeData = FvRegistry.Resolve<ActiveDataInfo>();
        var product = article.GetArtikelDetails(productId);
        // An unknown product id returns silently without writing anything.
        if (product == null) return;

        var viewParameter = workContext.GetViewParameter<StockReconciliationMode>(ViewParameterNotSerialized.StockReconciliationMode);

        // Because && binds tighter than ||, the Tour parameter is required only for AtInventory;
        // StartOfTrip, EndOfTrip, EndOfOrder and EndOfLoading always use the active tour id, and
        // every other mode uses 0.
        var tourId = workContext.HasViewParameter(ViewParameter.Tour) && viewParameter == StockReconciliationMode.AtInventory ||
                     viewParameter == StockReconciliationMode.StartOfTrip ||
                     viewParameter == StockReconciliationMode.EndOfTrip ||
                     viewParameter == StockReconciliationMode.EndOfOrder ||
                     viewParameter == StockReconciliationMode.EndOfLoading
            ? activeData.TourID
            : 0;

        // The stock change is booked with load type Inventurübernahme, and the returned
        // transaction id links the safety result saved below.
        var transactionId = lagerLadungDB.SetLagerstand(
            changeAmount,
            product,
            true,
            activeData.WorkingDate,
            0,
            tourId,
            0,
            0,
            0,
            LadungTyp.Inventurübernahme,
            kfzId: kfzId,
            compartmentId: compartmentId,
            compartmentInventory: compartmentInventory,
            rememberSetLagerstandAction: true
        );

        // Resets the stock view's data for this article after the change.
        FvRegistry.Resolve<LagerstandsView>().ResetArtikel(product.ID);

        var firmenliste = FvRegistry.Resolve<FirmenListe>();

        // A selected explanation takes precedence over custom text; when both are null, no safety
        // result is saved.
        if (safetyCheck != null)
        {
            workContext.DB.SafetyResult.SaveSafetyResultReconciliation(firmenliste.GetFirma(1), SafetyGroup.StockReconciliation, transactionId, tourId, null, safetyCheck);
        }
        else if (customText != null)
        {
            workContext.DB.SafetyResult.SaveSafetyResultReconciliation(firmenliste.GetFirma(1), SafetyGroup.StockReconciliation, transactionId, tourId, customText, null);
        }
    }

    /// <summary>
    ///     Invokes the cancel action and disposes the view model.
    /// </summary>
    public void Cancel()
    {
        // The cancel action runs before disposal, while the view model is still intact.
        _cancelAction?.Invoke();
        Dispose();
    }

    /// <summary>
    ///     Unload all and set everything to 0.
    /// </summary>
    public void UnloadAll()
    {
        // Since ApplyChanges books Adjustment minus OnBoard, a line with 12 on board becomes a
        // change of -12.
        StockReconciliationLines.ForEach(l => { l.Adjustment = 0; });
    }

    /// <summary>
    /// Returns true unless a tour start is needed and StartingTour reports failure.
    /// </summary>
    public static bool TourStart()
    {
        var workContext = UI.Resolve<IWorkContext>();
        var viewParameter = workContext.GetViewParameter<StockReconciliationMode>(ViewParameterNotSerialized.StockReconciliationMode);

        // A tour is started only when a Tour parameter exists and the mode is AtInventory or
        // StartOfTrip.
        if (workContext.HasViewParameter(ViewParameter.Tour))
        {
            if (viewParameter == StockReconciliationMode.AtInventory ||
                viewParameter == StockReconciliationMode.StartOfTrip)
            {
                return Tour.CommonTourLogic.StartingTour(0, workContext);
            }
        }

        return true;
    }
}
