/*
 * Lays out a truck and its trailers as CompartmentHolderView children, each drawing the
 * compartments of one vehicle. It also holds the compartment selection state that view-model
 * bindings push in or read out. SetTruck clears the holders and adds the truck, and SetTrailers
 * appends trailers after it, so the truck must be set first. Setting SelectedCompartment undoes
 * the previous compartment's shown adjustment in product-transfer modes, then ReDrawCheck
 * deselects holders that no longer contain the selection, and CreateCompartmentHolderView rebuilds
 * the views of selected holders. Setters announce changes through PropertyChanged and plain
 * events, and CompartmentSelectedItemBinding listens to SelectedCompartmentChanged.
 */
using Android.Content;
using Android.Util;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.Core.View;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using DortaRia.Core.Compartments.Data;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.Work;
using _Microsoft.Android.Resource.Designer;

namespace DortaRia.Droid.ViewHelpers.Controls.CompartmentView;

public class CompartmentInfoView : LinearLayout, INotifyPropertyChanged
{
    private Compartment _selectedCompartment;

    private Compartment _compartmentTransferDestination;

    private Compartment _compartmentTransferSource;

    private CompartmentSelectionMode _selectionMode;

    private Product _selectedProduct;

    /// <summary>
    /// Backing fields are written only in their property setters, so assigning through the
    /// properties is what raises the change notifications.
    /// </summary>
    private decimal _selectedAdjustment;

    private decimal _plannedAdjustment;

    public event EventHandler SelectedVehicleChanged;

    private void OnSelectedVehicleChanged()
    {
        SelectedVehicleChanged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Raised last in the SelectedCompartment setter, after the redraw check, so listeners see
    /// holders already updated for the new selection.
    /// </summary>
    public event EventHandler SelectedCompartmentChanged;

    private void OnSelectedCompartmentChanged()
    {
        SelectedCompartmentChanged?.Invoke(this, EventArgs.Empty);
    }

    public event EventHandler SelectedProductChanged;

    private void OnSelectedProductChanged()
    {
        SelectedProductChanged?.Invoke(this, EventArgs.Empty);
    }

    public event EventHandler SelectedAdjustmentChanged;

    private void OnSelectedAdjustmentChanged()
    {
        SelectedAdjustmentChanged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Raised before PropertyChanged and after PreviousSelectionMode already holds the replaced
    /// mode, so handlers can compare old and new.
    /// </summary>
    public event EventHandler SelectionModeChanged;

    private void OnSelectionModeChanged()
    {
        SelectionModeChanged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Holders in display order: after SetTruck then SetTrailers, the truck sits at index 0
    /// followed by the trailers in the order given. The constructor creates it empty.
    /// </summary>
    public List<CompartmentHolderView> CompartmentHolderList { get; set; }

    /// <summary>
    /// The field target puts NonSerialized on the event's backing delegate, so subscribers are not
    /// serialized along with the view.
    /// </summary>
    [field: NonSerialized]
    public event PropertyChangedEventHandler PropertyChanged;
    /// <summary>
    /// CallerMemberName fills in the calling property's name, so each setter can call this without
    /// arguments.
    /// </summary>
    protected void RaisePropertyChanged([CallerMemberName] string propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    public Compartment SelectedCompartment
    {
        get { return _selectedCompartment; }
        // Only when the value really changes during ReloadToCompartment or TransferToCompartment
        // is the previous compartment reset: its available quantity goes back to its compartment
        // quantity and its shown adjustment to 0. After that, every entry in
        // CompartmentAdjustments is zeroed.
        set
        {
            // Adjust last selected compartment.
            if (_selectedCompartment != value && IsProductTransfer())
            {
                // The old compartment is looked up by vehicle id and then compartment id. If no
                // holder or compartment matches, or Compartments is null, that reset is skipped.
                if (_selectedCompartment != null)
                {
                    var holderView = CompartmentHolderList?.FirstOrDefault(h => h.VehicleId == _selectedCompartment.VehicleId);
                    var compartment = holderView?.Compartments?.FirstOrDefault(c => c.Id == _selectedCompartment.Id);
                    if (compartment != null)
                    {
                        compartment.QuantityAvailable = compartment.CompartmentQuantity;
                        holderView.UpdateAdjustment(compartment, 0);
                    }
                }

                // CompartmentAdjustments must be set before the selection changes in a transfer
                // mode, because ClearCompartmentAdjustmentView loops over it without a null check.
                ClearCompartmentAdjustmentView();
            }

            // The field is assigned before ReDrawCheck, which compares holders against the new
            // selection. Assigning null skips the redraw check but still raises both
            // notifications.
            _selectedCompartment = value;
            RaisePropertyChanged();
            ReDrawCheck();
            OnSelectedCompartmentChanged();
        }
    }

    /// <summary>
    /// Read only by ClearCompartmentAdjustmentView, which uses each entry's vehicle and compartment
    /// id to zero that compartment's shown adjustment.
    /// </summary>
    public List<CompartmentAdjustment> CompartmentAdjustments { get; set; }

    public ArticleCompensation SelectedProductCompensation { get; set; }

    public List<int> BlendPartProductIds { get; set; }

    public Compartment CompartmentTransferDestination
    {
        get { return _compartmentTransferDestination; }
        set
        {
            _compartmentTransferDestination = value;
            RaisePropertyChanged();
        }
    }

    public Compartment CompartmentTransferSource
    {
        get { return _compartmentTransferSource; }
        set
        {
            _compartmentTransferSource = value;
            RaisePropertyChanged();
        }
    }

    public CompartmentSelectionMode SelectionMode
    {
        get { return _selectionMode; }
        set
        {
            // The replaced mode is saved even when the new value is the same, so setting one mode
            // twice makes PreviousSelectionMode equal to SelectionMode.
            PreviousSelectionMode = _selectionMode;

            _selectionMode = value;
            OnSelectionModeChanged();

            RaisePropertyChanged();
        }
    }

    public CompartmentSelectionMode PreviousSelectionMode { get; set; }

    /// selectionMode oder adjustment sind wg. zeitversatz ggf nicht auf dem neusten stand
    /// adjustment muss entsprechend durchgereicht werden
    public bool IsLoading(decimal adjustment = 0)
    {
        // VehicleTransfer never counts as loading and UnloadCompensation always does. Otherwise
        // the sign of the passed adjustment decides, or PlannedAdjustment when 0 is passed: zero
        // or more means Loading or a product transfer, and less than zero means Unloading.
        if (SelectionMode == CompartmentSelectionMode.VehicleTransfer)
            return false;

        if (SelectionMode == CompartmentSelectionMode.UnloadCompensation)
            return true;

        // Example: in Loading mode with adjustment 0 and planned -50, the value -50 is below zero,
        // so the result is whether the mode is Unloading, which is false. Passing 20 instead gives
        // 20 >= 0 and mode Loading, so the result is true.
        if ((adjustment != 0 ? adjustment : _plannedAdjustment) >= 0)
            return SelectionMode == CompartmentSelectionMode.Loading || IsProductTransfer();

        return SelectionMode == CompartmentSelectionMode.Unloading;
    }

    public Product SelectedProduct
    {
        get { return _selectedProduct; }
        // Unlike the other state setters, this one raises only SelectedProductChanged and no
        // PropertyChanged.
        set
        {
            _selectedProduct = value;
            OnSelectedProductChanged();
        }
    }

    public decimal SelectedAdjustment
    {
        get { return _selectedAdjustment; }
        set
        {
            // CreateCompartmentHolderView shows this amount on the selected compartment of each
            // selected holder.
            _selectedAdjustment = value;
            OnSelectedAdjustmentChanged();

            RaisePropertyChanged();
        }
    }

    public decimal PlannedAdjustment
    {
        get { return _plannedAdjustment; }
        set
        {
            // IsLoading falls back to this value when it is called with no adjustment or with 0.
            _plannedAdjustment = value;
            RaisePropertyChanged();
        }
    }

    public void FindSelectedCompartment()
    {
        // With no selection nothing is marked. Otherwise the loops require CompartmentHolderList
        // and every holder's Compartments to be non-null.
        if (SelectedCompartment == null)
            return;

        foreach (var holderView in CompartmentHolderList)
        {
            foreach (var compartment in holderView.Compartments)
            {
                if (SelectedCompartment.Equals(compartment))
                {
                    // A match marks the holder as selected with that compartment, then rebuilds
                    // all selected holders at once; this runs again for every further match.
                    holderView.Selected = true;
                    holderView.RightNowSelected = true;
                    holderView.SelectedCompartment = compartment;
                    CreateCompartmentHolderView();
                }
            }
        }
    }
    /// <summary>
    /// Position handed to the next trailer holder. SetTrailers resets it to 1 and
    /// CreateTrailerHolder increments it after each use, so three trailers get positions 1, 2 and
    /// 3.
    /// </summary>
    public int CompartmentTrailerIndex = 1;

    public void CreateCompartmentHolderView()
    {
        int i = 0;
        // Selected holders have their compartment views rebuilt from scratch, with the holder's
        // SelectedCompartment drawn as selected and kept as LastClickedView. Holders that are not
        // selected keep their views and only refresh their adjustments.
        foreach (var holderView in CompartmentHolderList)
        {
            if (holderView.Selected)
            {
                holderView.RightNowSelected = false;
                // Children are removed and CompartmentIndex is reset first, so each CreateView
                // call adds to an empty holder and no views are duplicated.
                holderView.RemoveAllViews();
                holderView.CompartmentIndex = 0;
                foreach (var compartment in holderView.Compartments)
                {
                    bool isFirstCompartment = i == 0;

                    // der kompartimentview-holder kann schon eine selected-compartimentview verlinken, diese holen
                    if (i == 0)
                    {
                        // Every selected holder must have a non-null SelectedCompartment, because
                        // Equals is called on it for each compartment.
                        if (holderView.SelectedCompartment.Equals(compartment))
                        {
                            holderView.CreateView(holderView, compartment, isFirstCompartment, true);
                            // After CreateView, the view reference stored on the compartment is
                            // read and cast to LinearLayout to become the holder's last clicked
                            // view.
                            holderView.LastClickedView = (LinearLayout)holderView.SelectedCompartment.CompartmentViewReference;
                        }
                        else
                        {
                            holderView.CreateView(holderView, compartment, isFirstCompartment, false);
                        }
                    }
                    else
                    {
                        if (holderView.SelectedCompartment.Equals(compartment))
                        {
                            holderView.CreateView(holderView, compartment, isFirstCompartment, true);
                            holderView.LastClickedView = (LinearLayout)holderView.SelectedCompartment.CompartmentViewReference;
                        }
                        else
                        {
                            holderView.CreateView(holderView, compartment, isFirstCompartment, false);
                        }
                    }

                    // Outside VehicleTransfer, each compartment first gets the one-argument
                    // UpdateAdjustment, and the selected compartment is then overwritten with
                    // SelectedAdjustment. In VehicleTransfer, only the selected compartment gets
                    // an UpdateAdjustment call.
                    if (SelectionMode != CompartmentSelectionMode.VehicleTransfer)
                        holderView.UpdateAdjustment(compartment);

                    if (holderView.SelectedCompartment.Equals(compartment))
                        holderView.UpdateAdjustment(compartment, SelectedAdjustment);

                    i++;
                }
            }
            else
            {
                // Unselected holders keep their existing views and only refresh adjustments, which
                // again is skipped in VehicleTransfer.
                foreach (var compartment in holderView.Compartments)
                {
                    if (SelectionMode != CompartmentSelectionMode.VehicleTransfer)
                        holderView.UpdateAdjustment(compartment);
                }

            }
        }
    }

    /// <summary>
    /// The Context and IAttributeSet signature is the one Android uses when inflating the view from
    /// an XML layout.
    /// </summary>
    public CompartmentInfoView(Context context, IAttributeSet attrs)
        : base(context, attrs)
    {
        CompartmentHolderList = new List<CompartmentHolderView>();
    }

    /// <summary>
    /// Set the truck holder to the layout
    /// </summary>
    /// <param name="holder"></param>
    public void SetTruck(CompartmentHolder holder)
    {
        // Clears child views and CompartmentHolderList, so a new truck replaces any holders
        // already listed.
        RemoveAllViews();
        CompartmentHolderList.Clear();
        // The background follows the image type, and the vehicle id and name are copied so later
        // lookups can match holders by vehicle id.
        var compartmentHolder = CreateTruckHolder(holder.ImageType);
        compartmentHolder.VehicleId = holder.VehicleId;
        compartmentHolder.Name = holder.VehicleName;
        var i = 0;

        // The truck holder is always listed, but it becomes a child view only if it has
        // compartments.
        CompartmentHolderList.Add(compartmentHolder);

        compartmentHolder.Compartments = holder.CompartmentList;
        // The scale factor is set before any compartment view is created from the holder.
        compartmentHolder.ScaleFactor = GetCompartmentScaleFactor(holder);

        // The flag passed to CreateView is true only for the holder's first compartment.
        foreach (var compartment in holder.CompartmentList)
            compartmentHolder.CreateView(compartmentHolder, compartment, i++ == 0, false);


        if (holder.CompartmentList.Count > 0)
            // Add the views
            AddView(compartmentHolder);
    }

    /// <summary>
    /// Appends trailer holders after whatever SetTruck left in the list and layout, without
    /// clearing anything. SetTruck clears both, so it must run before this. Unlike the truck, a
    /// trailer is added as a child even when it has no compartments.
    /// </summary>
    public void SetTrailers(List<CompartmentHolder> holderlist)
    {
        //Set all trailers to the layout
        CompartmentTrailerIndex = 1;

        foreach (var trailer in holderlist)
        {
            var compartmentHolder = CreateTrailerHolder(trailer.ImageType);

            compartmentHolder.Name = trailer.VehicleName;
            compartmentHolder.VehicleId = trailer.VehicleId;
            CompartmentHolderList.Add(compartmentHolder);

            compartmentHolder.Compartments = trailer.CompartmentList;
            compartmentHolder.ScaleFactor = GetCompartmentScaleFactor(trailer);
            int i = 0;
            foreach (var compartment in trailer.CompartmentList)
                compartmentHolder.CreateView(compartmentHolder, compartment, i++ == 0, false);


            // Add the views
            AddView(compartmentHolder);
            compartmentHolder = null;
        }
    }

    /// <summary>
    /// Update the FillingLevels and stuff
    /// </summary>
    /// <param name="compartmentInfo"></param>
    public void UpdateCompartmentData(CompartmentInfo compartmentInfo)
    {
        // Copies quantities, product, unit and color from compartmentInfo onto the compartment
        // objects the holders already hold, matched by vehicle id and compartment id. A null list
        // or null info does nothing.
        if (CompartmentHolderList != null && compartmentInfo != null)
        {
            foreach (var holderView in CompartmentHolderList)
            {
                foreach (var compartment in holderView.Compartments)
                {
                    // compartmentInfo must contain every listed compartment, because newComp is
                    // used without a null check.
                    var newComp = compartmentInfo.GetCompartment(holderView.VehicleId, compartment.Id);

                    compartment.QuantityAvailable = newComp.QuantityAvailable;
                    compartment.CompartmentQuantity = newComp.CompartmentQuantity;
                    compartment.ProductId = newComp.ProductId;
                    compartment.ProductUnit = newComp.ProductUnit;
                    compartment.CompartmentColor = newComp.CompartmentColor;
                }
            }
        }
    }

    /// <summary>
    /// Returns the multiplier that fits a vehicle's compartment sizes to its image type's minimum
    /// size. A zero size sum keeps 1.
    /// </summary>
    private decimal GetCompartmentScaleFactor(CompartmentHolder holder)
    {
        decimal factor = 1;
        decimal compartmentSizeSum = holder.CompartmentList.Sum(c => c.CompartmentSize);

        if (compartmentSizeSum == 0)
            return factor;

        int minimumSize = GetMinimumCompartmentHolderSize(holder.ImageType);

        // When the sum is too small, the sizes are stretched to the minimum, but the smallest
        // compartment must grow by at least 1000. For Truck1 (minimum 18000) with sizes 9000 and
        // 8000, the factor 18000/17000 grows 8000 by only about 470, so the factor becomes 1 +
        // 1000/8000 = 1.125. With sizes 3000 and 5000, the factor stays 2.25.
        if (compartmentSizeSum < minimumSize)
        {
            factor = minimumSize / compartmentSizeSum;

            decimal minCompSize = holder.CompartmentList.Min(c => c.CompartmentSize);

            if (minCompSize * (factor - 1) < 1000)
                factor = 1 + 1000 / minCompSize;
        }
        else
        {
            // Otherwise the sizes are shrunk only if the largest compartment exceeds the minimum.
            // For example, 20000 against 18000 gives a factor of 0.9, and if no compartment
            // exceeds the minimum the factor stays 1.
            decimal maxCompSize = holder.CompartmentList.Max(c => c.CompartmentSize);

            if (maxCompSize > minimumSize)
                factor = minimumSize / maxCompSize;
        }

        return factor;
    }

    public int GetMinimumCompartmentHolderSize(CompartmentDrawable holderDrawable)
    {
        int minimumSize = 0;
        // Matches on the enum value's name, and any name not listed here leaves 0.
        switch (holderDrawable.ToString())
        {
            case "Truck1":
                minimumSize = 18000;
                break;
            case "Truck2":
                minimumSize = 20000;
                break;
            case "Trailer1":
                minimumSize = 15000;
                break;
            case "Trailer2":
                minimumSize = 15000;
                break;
            case "Trailer3":
                minimumSize = 20000;
                break;
        }

        return minimumSize;
    }

    /// <summary>
    /// Creates a wrap-content holder with the type's drawable as background and a reference back to
    /// this view. Unlike a trailer, it gets no margins and no trailer position.
    /// </summary>
    public CompartmentHolderView CreateTruckHolder(CompartmentDrawable imageType)
    {
        var holderView = new CompartmentHolderView(Context);
        LayoutParams p = new LinearLayout.LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
        var background = ContextCompat.GetDrawable(Context, GetBackground(imageType));

        holderView.LayoutParameters = p;
        holderView.CompartmentInfoViewReference = this;
        ViewCompat.SetBackground(holderView, background);

        return holderView;
    }

    /// <summary>
    /// Create the trailer holder
    /// </summary>
    /// <param name="imageType"></param>
    public CompartmentHolderView CreateTrailerHolder(CompartmentDrawable imageType)
    {
        var holderView = new CompartmentHolderView(Context);
        LayoutParams p = new LinearLayout.LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
        var background = ContextCompat.GetDrawable(Context, GetBackground(imageType));

        // SetMargins takes pixels: 20 on the left and 25 on the right separate a trailer from its
        // neighbors.
        p.SetMargins(20, 0, 25, 0);
        holderView.LayoutParameters = p;

        holderView.CompartmentInfoViewReference = this;
        holderView.CompartmentTrailerPosition = CompartmentTrailerIndex;
        ViewCompat.SetBackground(holderView, background);

        // The index is incremented after it has been assigned, so each trailer in one SetTrailers
        // pass gets the next position.
        CompartmentTrailerIndex += 1;
        return holderView;
    }

    /// <summary>
    /// For each selected holder, it stays selected only if one of its compartments equals
    /// SelectedCompartment. Otherwise it is deselected, its last clicked view is removed and
    /// CompartmentIndex is reset. RightNowSelected serves only as a scratch flag and is left false
    /// on every holder visited. With no selection, nothing happens.
    /// </summary>
    public void ReDrawCheck()
    {
        if (SelectedCompartment == null)
            return;

        foreach (var holderView in CompartmentHolderList)
        {
            if (holderView.Selected)
            {
                foreach (var compartment in holderView.Compartments)
                {
                    if (SelectedCompartment.Equals(compartment))
                    {
                        holderView.RightNowSelected = true;
                    }

                }

                if (!holderView.RightNowSelected)
                {
                    holderView.Selected = false;
                    holderView.RemoveLastClickedView();
                    holderView.CompartmentIndex = 0;

                }

                holderView.RightNowSelected = false;
            }
        }
    }

    /// <summary>
    /// Sets the shown adjustment to 0 on each compartment listed in CompartmentAdjustments, matched
    /// by vehicle id and compartment id; entries with no matching holder or compartment are
    /// skipped.
    /// </summary>
    private void ClearCompartmentAdjustmentView()
    {
        foreach (var adjustment in CompartmentAdjustments)
        {
            var holderView = CompartmentHolderList?.FirstOrDefault(h => h.VehicleId == adjustment.VehicleId);
            var compartment = holderView?.Compartments?.FirstOrDefault(c => c.Id == adjustment.CompartmentId);
            if (compartment != null)
                holderView.UpdateAdjustment(compartment, 0);
        }
    }
    
    /// <summary>
    /// Any value not listed falls back to the first truck drawable.
    /// </summary>
    public int GetBackground(CompartmentDrawable e)
    {
        switch (e)
        {
            case CompartmentDrawable.Truck1:
                return Resource.Drawable.compartment_truck1;
            case CompartmentDrawable.Truck2:
                return Resource.Drawable.compartment_truck2;
            case CompartmentDrawable.Trailer1:
                return Resource.Drawable.compartment_trailer1;
            case CompartmentDrawable.Trailer2:
                return Resource.Drawable.compartment_trailer2;
            case CompartmentDrawable.Trailer3:
                return Resource.Drawable.compartment_trailer3;

        }

        return Resource.Drawable.compartment_truck1;
    }

    /// <summary>
    /// Reload and transfer into a compartment both count as a product transfer. IsLoading treats
    /// them as loading for non-negative amounts, and only in these modes does the
    /// SelectedCompartment setter reset the old compartment.
    /// </summary>
    public bool IsProductTransfer()
    {
        return SelectionMode == CompartmentSelectionMode.ReloadToCompartment ||
               SelectionMode == CompartmentSelectionMode.TransferToCompartment;
    }

    /// <summary>
    /// Asks each listed holder, in list order, to update its compartments' foreground.
    /// </summary>
    public void RefreshCompartmentsForeground()
    {
        foreach (var holderView in CompartmentHolderList)
        {
            holderView.UpdateCompartmentsForeground();
        }
    }
}
