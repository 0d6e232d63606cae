/*
 * Shows a customer tank for a sale line and collects the delivered amount, a dipping range and the
 * ullage. The constructor reads the tour position, customer, order action type, tour and sale line
 * from the view parameters. It uses the tour's positions to find the planned amount and the unload
 * point for the tank data. It then builds three editable fields whose setters update each field's
 * validity, and the play button is enabled only while every field is valid. The play button and
 * Cancel both just dispose the view model, and a separate command navigates to the tour position
 * or the customer's address.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MvvmCross.Commands;
using DortaRia.Common.DB.Enums;
using DortaRia.Core.FVDB;
using DortaRia.Core.FVDB.DBEnum;
using DortaRia.Core.FVDB.LagerLadung;
using DortaRia.Core.Forms;
using DortaRia.Core.MultiplatformClasses;
using DortaRia.Core.Tour;
using DortaRia.Core.Utils;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Data.EditableDataFields;
using DortaRia.Core.ViewContracts.Utils;
using DortaRia.Core.Work;
using Dortaria.TextMessage;

namespace DortaRia.Core.ViewModels;

public class TankDetailViewModel : DortaRiaBaseViewModel, ITankDetailViewModel, IPlayButtonLayout
{
    /// <summary>
    /// Filled by UI.IsWorkContextInitialized; when that fails, the constructor returns and no
    /// fields are built.
    /// </summary>
    private readonly IWorkContext workContext;
    /// <summary>
    /// Empty when no Tour view parameter was passed, which makes the planned amount 0.
    /// </summary>
    private UiSafeObservableCollection<TourPosition> _tourPositions;
    public bool IsTankPhotoVisible;
    public TourPosition TourPosition { get; }
    public string TankNr { get; set; }
    public float Capacity { get; set; }
    public float FillLimit { get; set; }
    public string Barcode { get; set; }
    public string ProductName { get; set; }
    public VerkTempLine SaleTempLine { get; private set; }

    /// <summary>
    /// Coordinates count as missing when the position is null or either latitude or longitude is
    /// exactly 0.
    /// </summary>
    public bool HasUnloadPointCoordinates =>
        ActualCustomer?.Abladestelle?.GeoPosition != null &&
        ActualCustomer.Abladestelle.GeoPosition.Latitude != 0 &&
        ActualCustomer.Abladestelle.GeoPosition.Longitude != 0;

    /// <summary>
    ///     Sets command for Play Button.
    /// </summary>
    public IMvxCommand PlayButtonClickedCommand => new MvxCommand(Cancel);

    /// <summary>
    /// RunningInternalAction is set while navigating; if route navigation returns false, it falls
    /// back to the customer's address.
    /// </summary>
    public IMvxCommand NavigateToAddressCommand => new MvxCommandWithWaitDialog(() =>
    {
        RunningInternalAction = true;
        if (!NavigationHelper.NavigateRoute(TourPosition))
            NavigationHelper.NavigateToAddress(Type, ActualCustomer);

        RunningInternalAction = false;
    });

    /// <summary>
    /// Amount and ullage become valid only through their setters, and every setter that notifies
    /// raises a change for this property.
    /// </summary>
    public bool IsPlayButtonEnabled => DataFields.All(f => f.IsValid);
    public bool RunningInternalAction { get; set; }

    public Customer ActualCustomer { get; set; }

    public OrderActionTyp Type { get; set; }


    private readonly List<EditableDataField> _standardFields;

    /// <summary>
    /// Returns a new copy on each read, so callers cannot change the internal field list.
    /// </summary>
    public List<EditableDataField> DataFields => new(_standardFields);

    private EditableDataFieldRange _dippingField;

    /// <summary>
    /// Unlike DippingEnd, setting this raises no property change.
    /// </summary>
    public decimal DippingStart
    {
        get => _dippingStart;
        set
        {
            if (_dippingStart != value)
                _dippingStart = value;
        }
    }

    public decimal DippingEnd
    {
        get => _dippingEnd;
        set
        {
            _dippingEnd = value;
            // Only IsPlayButtonEnabled is notified; no change is raised for DippingEnd itself.
            RaisePropertyChanged(nameof(IsPlayButtonEnabled));
        }
    }

    private decimal _dippingStart;
    private decimal _dippingEnd;

    private EditableDataField _amountField;
    private EditableDataField _ullageField;

    private decimal _ullage;

    public decimal Ullage
    {
        get => _ullage;
        set
        {
            _ullage = value;
            // Only a strictly positive ullage is valid, so 0 or a negative value disables the play
            // button.
            _ullageField.IsValid = _ullage > 0;
            RaisePropertyChanged(nameof(IsPlayButtonEnabled));
        }
    }

    private decimal _amount;

    public decimal Amount
    {
        get => _amount;
        set
        {
            _amount = value;
            // Same rule as ullage: an amount of 0 or less marks the amount field invalid.
            _amountField.IsValid = _amount > 0;
            RaisePropertyChanged(nameof(Amount));
            RaisePropertyChanged(nameof(IsPlayButtonEnabled));
        }
    }

    /// <summary>
    /// Articles that are not liquid have no dipping type, whatever the form setting is.
    /// </summary>
    private DippingType CurrentDippingType => SaleTempLine.article.liquid ? FormSettings.DippingType : DippingType.none;

    /// <summary>
    /// Returns the amount when the configured flags contain the given flag, otherwise the supplied
    /// default.
    /// </summary>
    private decimal? GetDisplayQuantity(decimal amount, ShowQuantityOnFields type, decimal? defaultValue) => _quantityDisplayConfig.HasFlag(type) ? amount : defaultValue;

    /// <summary>
    /// Both flags are set, so the WithHint lookup for the amount hint returns the planned amount.
    /// </summary>
    private ShowQuantityOnFields _quantityDisplayConfig = ShowQuantityOnFields.Prefilled | ShowQuantityOnFields.WithHint;
    
    public TankDetailViewModel()
    {
        if (!UI.IsWorkContextInitialized(out workContext)) return;

        ViewContracts.Data.Tour tour = null;

        // The stored object is cast to TourPositionOrder, while the property is typed as
        // TourPosition.
        if (workContext.ViewParameters.TryGetValue(ViewParameter.TourPosition, out var tp))
            TourPosition = (TourPositionOrder)tp;

        if (workContext.ViewParameters.TryGetValue(ViewParameter.Customer, out var obj))
            ActualCustomer = (Customer)obj;

        // Unlike the other parameters, the order action type is read without checking that it is
        // present.
        Type = (OrderActionTyp)workContext.ViewParameters[ViewParameter.OrderActionTyp];

        if (workContext.ViewParameters.TryGetValue(ViewParameter.Tour, out var t))
            tour = (ViewContracts.Data.Tour)t;

        _tourPositions = tour == null ? new UiSafeObservableCollection<TourPosition>() : TourPositionsLoader.LoadTourPositions(workContext, tour.Id, false, false, false);

        SaleTempLine = workContext.GetViewParameter<VerkTempLine>(ViewParameter.SaleTmpLine);

        // The planned amount comes from the first product across all tour positions whose id
        // matches the article; without a tour or an order for the article it is zero.
        var plannedAmount = _tourPositions.ToList().SelectMany(p => p.Products).ToList()
            .FirstOrDefault(p => p.ProductId == SaleTempLine.article.ID)?.PlannedAmount ?? 0;

        // The unload point is looked up by the article's customer, tank number and the customer's
        // POS.
        var unloadPoint = workContext.DB.UnloadPoint.GetAbladestelle(SaleTempLine.article.Customer, SaleTempLine.article.TankNr, SaleTempLine.article.Customer.POS);

        TankNr = unloadPoint.TankNr;
        Capacity = unloadPoint.TankGroesse;
        FillLimit = unloadPoint.TankFillLimit;
        Barcode = unloadPoint.Barcode;
        ProductName = SaleTempLine.article.KurzBez;
        _standardFields = new List<EditableDataField>();

        // Dipping text is parsed as an int and unparsable input is ignored: "12" sets 12, but
        // "12.5" leaves the previous value.
        _dippingField = new EditableDataFieldRange(this,
            nameof(DippingStart), () => DippingStart, a =>
            {
                if (int.TryParse((string)a, out var value))
                    DippingStart = value;
            },
            nameof(DippingEnd), () => DippingEnd, a =>
            {
                if (int.TryParse((string)a, out var value))
                    DippingEnd = value;
            })
        {
            // The title switches to the percentage label only when the current dipping type is
            // Integration.
            Title = CurrentDippingType == DippingType.Integration ? TextMsgNg.OrderProductDetail_Dipping_Percentage_Label : TextMsgNg.OrderProductDetail_dipping,
            ValueType = DataFieldValueType.Int,
            Unit = unloadPoint.DippingType.GetValueOrDefault().GetDippingUnit(),
            Editable = true
        };

        // The incoming object is cast directly to decimal, so the field must supply a decimal.
        _ullageField = new EditableDataField(this, nameof(Ullage), () => Ullage, a => { Ullage = (decimal)a; })
        {
            Title = TextMsgNg.OrderProductDetail_ullage,
            Unit = SaleTempLine.article.MengeEinheit,
            ValueType = DataFieldValueType.Double,
            MaxDecimalPlaces = 4,
            Editable = true
        };


        _amountField = new EditableDataField(this, nameof(Amount), () => Amount, a => { Amount = (decimal)a; })
        {
            Title = TextMsgNg.Ordered_Quantity,
            Unit = SaleTempLine.article.MengeEinheit,
            ValueType = SaleTempLine.AllowDecimalInput ? DataFieldValueType.Double : DataFieldValueType.Int,
            MaxDecimalPlaces = SaleTempLine.article.QuantityDecimalPlaces,
            Editable = true,
            Hint = GetDisplayQuantity(plannedAmount, ShowQuantityOnFields.WithHint, null)?.ToString(),
            IconType = DataFieldIconType.Unloading
        };
        
        // Written to the backing field, so the setter's validity update and notifications do not
        // run for this initial value.
        _amount = plannedAmount;

        // DataFields returns the fields in this order: amount, dipping range, ullage.
        _standardFields.Add(_amountField);
        _standardFields.Add(_dippingField);
        _standardFields.Add(_ullageField);
    }

    public void Cancel()
    {
        // The play button command calls this too, so confirming and cancelling both end by
        // disposing the view model.
        Dispose();
    }

    public void Complete()
    {
    }
}
