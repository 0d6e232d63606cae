/*
 * Lets the user pick one bulk plant tank for a product at the current load location. The
 * constructor reads the load location from the view parameters. InitializeBulkPlantTanks loads the
 * tanks for the product, its substitute and its transformation products. It keeps the full list in
 * BulkPlantTanks and copies it into the bound Collection, optionally selecting the previously
 * chosen tank and moving it to the top. Setting SearchName refilters Collection from
 * BulkPlantTanks. OnItemClicked moves the selection flag from the old item to the clicked one.
 */
using System;
using MvvmCross.Commands;
using DortaRia.Core.FVDB.Artikel;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Core.Work;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using MvvmCross.ViewModels;
using System.Linq;

namespace DortaRia.Core.ViewModels.Dialogs;
public class BulkPlantTankSelectionViewModel : DortaRiaBaseViewModel, IBulkPlantTankSelectionViewModel
{
    private readonly IWorkContext _wc;
    private string _searchName;
    public SelectableItem<object> SelectedBulkPlantTank { get; set; }

    public ObservableCollection<SelectableItem<object>> Collection { get; set; }

    public bool CancelEnabled
    {
        get => _cancelEnabled;
        set => SetProperty(ref _cancelEnabled, value);
    }
    private bool _cancelEnabled = true;
    public Action CloseAction { get; set; }

    public bool AllowSearch { get; set; }


    public string SearchName
    {
        get => _searchName;
        set
        {
            _searchName = value;
            SearchBulkPlantTanks();
        }
    }

    public LoadLocation LoadLocation { get; set; }
    private List<SelectableItem<object>> BulkPlantTanks { get; set; }
    /// <summary>
    /// Combines a null check with the item's own flag.
    /// </summary>
    public bool IsSelected => SelectedBulkPlantTank != null && SelectedBulkPlantTank.IsSelected;

    public string Message { get; set; }

    /// <summary>
    /// A new command instance is built on each read of the property.
    /// </summary>
    public IMvxCommand OnItemClickedCommand => new MvxCommand<SelectableItem<object>>(OnItemClicked);

    public BulkPlantTankSelectionViewModel()
    {
        _wc = UI.Resolve<IWorkContext>();
        Collection = new ObservableCollection<SelectableItem<object>>();
        // The placeholder lets OnItemClicked read SelectedBulkPlantTank.Number without a null
        // check. Its Number is 1, not -1, so the first click clears the placeholder's IsSelected
        // flag.
        SelectedBulkPlantTank = new SelectableItem<object> { Name = "???", Number = 1 };
        LoadLocation = ViewParameterHelpers.GetViewParameter<LoadLocation>(_wc, ViewParameter.LoadLocation);
    }

    public void InitializeBulkPlantTanks(int selectedProductId, bool showPreviousSelectedTank = false)
    {
        ArtikelDB articleDb = new ArtikelDB();
        // Without a load location nothing is loaded and Collection stays empty.
        if (LoadLocation == null) return;

        int? substitute = articleDb.GetSubstituteId(selectedProductId);
        List<int> transformations = OrderProductTransformationDb.LoadTransformationsOfLoadProduct(selectedProductId);
        // For example, product 10 with substitute 12 and transformations 20 and 21 gives the list
        // [10, 12, 20, 21].
        List<int> productsToLoad = new List<int> { selectedProductId };
        if (substitute.HasValue)
        {
            productsToLoad.Add(substitute.Value);
        }

        if (transformations.Any())
        {
            productsToLoad.AddRange(transformations);
        }

        List<BulkPlantTank> bulkPlantTanks = _wc.DB.BulkPlantTank.GetBulkPlantTanks(LoadLocation, productsToLoad);

        BulkPlantTanks = bulkPlantTanks.Select(a => CreateItem(a)).ToList();

        // The previous tank is the item whose Number equals the TankNr of the sale temp line's
        // article. That line is read from the view parameters again in each predicate call.
        if (showPreviousSelectedTank && BulkPlantTanks.Any(a =>
            a.Number == ViewParameterHelpers.GetViewParameter<VerkTempLine>(_wc, ViewParameter.SaleTmpLine).article.TankNr))
        {
            SelectableItem<object> selectedTank = BulkPlantTanks.First(a =>
                a.Number == ViewParameterHelpers.GetViewParameter<VerkTempLine>(_wc, ViewParameter.SaleTmpLine).article.TankNr);
            selectedTank.IsSelected = true;
            SelectedBulkPlantTank = selectedTank;
            // Removing the tank and reinserting it at index 0 puts it first in Collection.
            BulkPlantTanks.Remove(selectedTank);
            BulkPlantTanks.Insert(0, selectedTank);
        }

        foreach (SelectableItem<object> bulkPlantTank in BulkPlantTanks)
        {
            Collection.Add(bulkPlantTank);
        }
    }

    private void SearchBulkPlantTanks()
    {
        // Rebuilt from BulkPlantTanks each time, so narrowing the search never loses items. Before
        // InitializeBulkPlantTanks has made the list, nothing is found.
        Collection.Clear();
        if (BulkPlantTanks == null) return;
        // Case-insensitive substring match on the tank name; an empty search string matches every
        // tank.
        foreach (SelectableItem<object> bulkPlantTank in BulkPlantTanks.Where(item =>
                     item.Name.IndexOf(SearchName, StringComparison.OrdinalIgnoreCase) != -1))
        {
            Collection.Add(bulkPlantTank);
        }
    }

    /// <summary>
    /// Number carries the tank's ID, which the previous-tank lookup compares with TankNr.
    /// </summary>
    private SelectableItem<object> CreateItem(BulkPlantTank bulkPlantTank)
    {
        return new SelectableItem<object>
        {
            Name = bulkPlantTank.TankID,
            Number = bulkPlantTank.ID,
            Info1 = bulkPlantTank.ProductShortName, IsEnabled = true
        };
    }

    public void OnItemClicked(SelectableItem<object> newTank)
    {
        // An item numbered -1 keeps its selection flag.
        if (SelectedBulkPlantTank.Number != -1)
        {
            SelectedBulkPlantTank.IsSelected = false;
        }
        newTank.IsSelected = true;
        SelectedBulkPlantTank = newTank;
        // Only IsSelected is raised, because SelectedBulkPlantTank is a plain property without
        // notification.
        RaisePropertyChanged("IsSelected");
    }



}
