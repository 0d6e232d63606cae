/*
 * Draws one vehicle or trailer's compartments as a horizontal row of fixed-height cells. Each
 * cell's width follows the scaled compartment size, and an inner colored block rising from the
 * bottom shows how full it is, with a number and any pending adjustment drawn on the cell's
 * overlay. CreateView must be called once per compartment in the same order as the Compartments
 * list, because the running CompartmentIndex becomes each cell's tag and its click lookup. The
 * holder listens to the attached CompartmentInfoView for product, adjustment and selection-mode
 * changes, and reacts by redrawing overlays, backgrounds and enabled states. Most drawing is
 * posted to run after layout, so measured view edges are available; each compartment object keeps
 * a reference to its cell and receives position and label text from here.
 */
using AndroidX.Core.Content;
using AndroidX.Core.View;
using AndroidX.RecyclerView.Widget;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using DortaRia.Core.Compartments.Data;
using DortaRia.Core.Interfaces;
using DortaRia.Core.Utils.Helper;
using DortaRia.Droid.Extensions;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using _Microsoft.Android.Resource.Designer;

namespace DortaRia.Droid.ViewHelpers.Controls.CompartmentView
{
    /// <summary>
    /// Property setters raise PropertyChanged with the caller's member name, so bound listeners
    /// learn of changes to Name, ScaleFactor, selection and position values.
    /// </summary>
    public class CompartmentHolderView : LinearLayout, INotifyPropertyChanged
    {
        /// <summary>
        /// The cell currently painted with a selected background. RemoveLastClickedView restores
        /// its default background and clears it, and UpdateLastClickedView repaints it when the
        /// adjustment changes.
        /// </summary>
        public LinearLayout LastClickedView { get; set; }

        private CompartmentInfoView _compartmentInfoViewReference;
        /// <summary>
        /// Matched together with the compartment Id when looking up stored adjustments, so an
        /// adjustment only applies to compartments of this vehicle.
        /// </summary>
        public int VehicleId { get; set; }

        /// <summary>
        /// Holds a reference to the CompartmentInfoView
        /// It is used to access the SelectedProduct, SelectedCompartment and SelectedAdjustment properties
        /// </summary>
        public CompartmentInfoView CompartmentInfoViewReference
        {
            get => _compartmentInfoViewReference;
            set
            {
                // Handlers are removed from the previous view before it is replaced, so
                // reassigning, even to the same view, never leaves this holder listening to two
                // views or subscribed twice to one.
                if (_compartmentInfoViewReference != null)
                {
                    _compartmentInfoViewReference.SelectedProductChanged -= OnSelectedProductChanged;
                    _compartmentInfoViewReference.SelectedCompartmentChanged -= OnSelectedCompartmentChanged;
                    _compartmentInfoViewReference.SelectedAdjustmentChanged -= OnSelectedAdjustmentChanged;
                    _compartmentInfoViewReference.SelectionModeChanged -= OnSelectionModeChanged;
                }

                _compartmentInfoViewReference = value;

                if (value != null)
                {
                    value.SelectedProductChanged += OnSelectedProductChanged;
                    value.SelectedCompartmentChanged += OnSelectedCompartmentChanged;
                    value.SelectedAdjustmentChanged += OnSelectedAdjustmentChanged;
                    value.SelectionModeChanged += OnSelectionModeChanged;
                }
            }
        }

        /// <summary>
        /// Running count of cells created by CreateView. It must be zero before the first call,
        /// because each call increments it and the result is both the 1-based tag and, minus one,
        /// the index into Compartments used by the click handler.
        /// </summary>
        public int CompartmentIndex;

        private bool _rightNowSelected;
        public bool RightNowSelected
        {
            get => _rightNowSelected;
            set
            {
                _rightNowSelected = value;
                RaisePropertyChanged();
            }
        }

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private string _name;
        public string Name
        {
            get => _name;
            set
            {
                _name = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Trailer number used in the trailer label text that CreateView writes onto each
        /// compartment; truck compartments leave it out of that label.
        /// </summary>
        private int _compartmentTrailerPosition = 0;
        public int CompartmentTrailerPosition
        {
            get => _compartmentTrailerPosition;
            set
            {
                _compartmentTrailerPosition = value;
                RaisePropertyChanged();
            }
        }

        public List<Compartment> Compartments { get; set; }

        private Compartment _selectedCompartment;
        public Compartment SelectedCompartment
        {
            get { return _selectedCompartment; }
            set
            {
                _selectedCompartment = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Multiplied with CompartmentSize in CreateView before GetCompartmentWidth converts the
        /// result to pixels, so it stretches or shrinks every cell of the holder uniformly.
        /// </summary>
        private decimal _scaleFactor;
        public decimal ScaleFactor
        {
            get => _scaleFactor;
            set
            {
                _scaleFactor = value;
                RaisePropertyChanged();
            }
        }

        public const decimal CompartmentSizePer15Pixels = 1000;
        /// <summary>
        /// Lower bound on the scaled size passed to GetCompartmentWidth, so no cell is narrower
        /// than that: at density 2 it yields 1.666 × 15 × 2 + 0.5 = 50.48, truncated to 50 pixels.
        /// </summary>
        public const decimal MinimumCompartmentSize = 1666;

        /// <summary>
        /// Cache of the last hatch bitmap built by GetProductAdjustmentPattern, reused while the
        /// requested size stays the same.
        /// </summary>
        private Bitmap _productAdjustmentPattern;

        public CompartmentHolderView(Context context) : base(context)
        {
        }

        /// <summary>
        /// Builds the cell for one compartment, appends it to layout, and writes back into comp its
        /// holder position, trailer position, name, label strings and view reference, which later
        /// updates rely on. listStarts marks the first cell, which gets the first-item background
        /// and extra width. holderSelected paints it with a selected background and then requires
        /// CompartmentInfoViewReference to be set.
        /// </summary>
        public void CreateView(CompartmentHolderView layout, Compartment comp, bool listStarts, bool holderSelected)
        {
            // 118 dp converted to pixels and rounded; at density 2.0 that is 236.5, truncated to
            // 236.
            int compartmentHeightInPixels = (int)(118f * GetDensity() + 0.5f); //the standard height is 118 density independant pixels
            LinearLayout compartmentLayout = new LinearLayout(Context);
            decimal compartmentWidth = comp.CompartmentSize * ScaleFactor;
            LayoutParams layoutParams = new LinearLayout.LayoutParams(GetCompartmentWidth(listStarts, compartmentWidth), compartmentHeightInPixels);
            // Filled percentage, capped at 100; for example, size 5000 and quantity 2500 give 2500
            // / 50 = 50.
            decimal percentage = GetCompartmentHeight(comp.CompartmentSize, comp.QuantityAvailable);//the filled percentage of the compartment
            compartmentLayout.LayoutParameters = layoutParams;
            CompartmentIndex += 1; //compartment numbering uses a one based index
            // The tag is read back in the click handler and in RemoveLastClickedView and
            // UpdateLastClickedView, where a tag of 1 selects the first-item backgrounds.
            compartmentLayout.Tag = CompartmentIndex;
            comp.CompartmentHolderPosition = CompartmentIndex;
            compartmentLayout.ContentDescription = $"Compartment_{CompartmentIndex}";

            if (holderSelected)
            {
                ViewCompat.SetBackground(compartmentLayout, GetSelectedItemBackground(listStarts, CompartmentInfoViewReference.SelectedAdjustment));
            }
            else
            {
                int backgroundResId = listStarts
                    ? Resource.Drawable.Compartment_FirstItemBackground
                    : Resource.Drawable.Compartment_DefaultBackground;
                ViewCompat.SetBackground(compartmentLayout, ContextCompat.GetDrawable(Context, backgroundResId));
            }

            //Defining the inner square visualizing the filling level in the compartment color
            AnalyzeDensity(GetDensity(), compartmentLayout, comp.CompartmentColor.ToAndroidColor(), compartmentHeightInPixels, percentage, comp.CompartmentHolderPosition);

            // These labels are stored on the compartment, not the view, so they use the holder's
            // Name and trailer position at creation time; later changes to Name or
            // CompartmentTrailerPosition do not rewrite them.
            comp.CompartmentTrailerPosition = CompartmentTrailerPosition;
            comp.Name = Name;

            var compartmentIndex = $"{Resources.GetString(Resource.String.Compartment)} {CompartmentIndex}";
            // Truck compartments get the truck word and index; trailer ones get the trailer word,
            // trailer position and index.
            comp.CompartmentHolderDefinition = comp.IsTruck
                ? Resources.GetString(Resource.String.Compartment_Truck) + ", " + compartmentIndex
                : $"{Resources.GetString(Resource.String.Compartment_Trailer)} {CompartmentTrailerPosition}, {compartmentIndex}";
            comp.VehicleDefinition = comp.Name + ", " + compartmentIndex;

            // Clicking maps the cell back to its compartment through the tag, hands the choice to
            // the info view, and moves the selected background from the previous cell to this one.
            compartmentLayout.Click += (s, e) =>
            {
                layout.Selected = true;

                int index = (int)compartmentLayout.Tag;
                SelectedCompartment = Compartments[index - 1];

                // During product transfer, clicking the compartment already selected in the info
                // view does nothing, so its selection and background stay as they are.
                if (CompartmentInfoViewReference.IsProductTransfer() &&
                    SelectedCompartment.Equals(CompartmentInfoViewReference.SelectedCompartment))
                {
                    return;
                }

                // Setting the info view's property passes the choice on to it. The previous cell
                // is reset before this one is repainted, so only one cell shows a selected
                // background.
                CompartmentInfoViewReference.SelectedCompartment = SelectedCompartment;
                RemoveLastClickedView();
                ViewCompat.SetBackground(compartmentLayout, GetSelectedItemBackground(index == 1,CompartmentInfoViewReference.SelectedAdjustment));

                LastClickedView = compartmentLayout;
            };

            layout.AddView(compartmentLayout);
            comp.CompartmentViewReference = compartmentLayout;

            // Deferred because the number is centered using the inner block's measured Right and
            // Bottom, which are only known after layout.
            compartmentLayout.Post(() =>
            {
                AddNumberToCompartmentView(compartmentLayout, comp.CompartmentHolderPosition);
            });

            // The cell's appearance is recomputed against the current product and mode only when
            // this holder already has a selection; otherwise it keeps the plain background.
            if (SelectedCompartment != null)
            {
                UpdateForeground(comp);
            }

            // Cells already marked unselectable are covered in gray and disabled right away.
            if (!comp.Selectable)
            {
                CompartmentGrayOut(comp);
            }
        }

        public void UpdateAdjustment(Compartment compartment)
        {
            // Takes the first stored adjustment matching this compartment and this holder's
            // VehicleId; with no info view, no list or no match, nothing is drawn.
            var adjustment = CompartmentInfoViewReference?.CompartmentAdjustments?.FirstOrDefault(a => a.CompartmentId == compartment.Id && a.VehicleId == VehicleId);

            if (adjustment != null)
            {
                UpdateAdjustment(compartment, adjustment.QuantityChange);
            }
        }

        public void RemoveLastClickedView()
        {
            if (LastClickedView == null)
            {
                return;
            }

            // The tag is compared as text, so this relies on the tag set in CreateView. Tag 1
            // restores the first-item background; any other tag restores the default one.
            int resource = LastClickedView.Tag?.ToString() == "1" ? Resource.Drawable.Compartment_FirstItemBackground : Resource.Drawable.Compartment_DefaultBackground;
            var originalBackground = ContextCompat.GetDrawable(Context, resource);
            ViewCompat.SetBackground(LastClickedView, originalBackground);
            LastClickedView = null;
        }

        public void UpdateLastClickedView(decimal currentAdjustment)
        {
            if (LastClickedView == null)
            {
                return;
            }

            // Keeps the cell selected but lets the arrow variant follow the new adjustment.
            bool isFirstCompartment = LastClickedView.Tag?.ToString() == "1";
            ViewCompat.SetBackground(LastClickedView, GetSelectedItemBackground(isFirstCompartment, currentAdjustment));
        }

        /// <summary>
        /// Gets the appropriate selected item background based on whether it's the first compartment and selection mode
        /// </summary>
        /// <param name="firstCompartment">True if this is the first compartment in the list</param>
        /// <param name="currentAdjustment"></param>
        /// <returns>Drawable resource for the selected item background</returns>
        private Drawable GetSelectedItemBackground(bool firstCompartment, decimal currentAdjustment)
        {
            // The plain selected background is used when no selection mode is active or when
            // IsLoading reports true for the adjustment; otherwise the arrow-up variant is chosen.
            bool showEmptyArrow = CompartmentInfoViewReference.SelectionMode == CompartmentSelectionMode.None
                                  || CompartmentInfoViewReference.IsLoading(currentAdjustment);

            int backgroundResId;
            if (firstCompartment)
            {
                backgroundResId = showEmptyArrow
                    ? Resource.Drawable.Compartment_FirstSelectedItemBackground
                    : Resource.Drawable.Compartment_FirstSelectedItemArrowUpBackground;
            }
            else
            {
                backgroundResId = showEmptyArrow
                    ? Resource.Drawable.Compartment_SelectedItemBackground
                    : Resource.Drawable.Compartment_SelectedItemArrowUpBackground;
            }

            return ContextCompat.GetDrawable(Context, backgroundResId);
        }

        /// <summary>
        /// Adds the inner block that shows the fill level as the last child of ll; later code
        /// treats the last child as this block. It fills the cell minus density-dependent margins,
        /// and its top margin is pushed down by the unfilled part of the inner height, so the block
        /// rises from the bottom.
        /// </summary>
        public void AnalyzeDensity(float density, LinearLayout ll, Color c, int height, decimal percentage, int holderPosition)
        {
            //creating an inner layout for the filling level
            LinearLayout.LayoutParams layoutParams =
                    new LinearLayout.LayoutParams(RecyclerView.LayoutParams.MatchParent, RecyclerView.LayoutParams.MatchParent);
            var margins = CompartmentInnerMargins.GetMarginsForDensity(density, holderPosition == 1);
            // Example with assumed margins of 10 top and 10 bottom, height 236 and 50 %: inner
            // height 216, unfilled 108, so the block starts 118 pixels from the top.
            var topMargin = margins.Top + CalculateOverallFillment(height, percentage, margins.Top, margins.Bottom);
            layoutParams.SetMargins(margins.Left, topMargin, margins.Right, margins.Bottom);
            LinearLayout resultLayout = new LinearLayout(Context) {LayoutParameters = layoutParams};
            resultLayout.SetBackgroundColor(c);
            ll.AddView(resultLayout);
        }

        /// <summary>
        /// Returns the unfilled height in pixels of the area between the margins: 0 % gives the
        /// whole inner height and 100 % gives 0. The result is truncated toward zero.
        /// </summary>
        public int CalculateOverallFillment(int height, decimal percentage, int topMargin, int bottomMargin)
        {
            decimal innerCompartmentAreaHeight = height - topMargin - bottomMargin;
            decimal percentagedHeight = (innerCompartmentAreaHeight / 100) * percentage;
            return (int)(innerCompartmentAreaHeight - percentagedHeight);
        }

        public int GetCompartmentWidth(bool listStarts, decimal compsize)
        {
            if (compsize < MinimumCompartmentSize)
                compsize = MinimumCompartmentSize;
            // Each 1000 of scaled size becomes 15 dp, rounded to pixels; for example, 4000 at
            // density 1.5 gives 4 × 15 × 1.5 + 0.5 = 90.5, so 90.
            var size = (int)(((float)(compsize / 1000) * 15f * GetDensity()) + 0.5f);

            if (listStarts)
            {
                //Adding a few pixels because the first item in the list starts more to the right.
                size += ((int)((8f * GetDensity()) + 0.5f));
            }

            return size;
        }

        /// <summary>
        /// Returns how full the compartment is in percent, capped at 100 but not floored. A
        /// compartment size of 0 makes the decimal division throw DivideByZeroException.
        /// </summary>
        public decimal GetCompartmentHeight(decimal compartmentSize, decimal compartmentQuantity)
        {
            return Math.Min(compartmentQuantity / (compartmentSize / 100), 100);
        }

        /// <summary>
        /// Display density factor (1.0 at 160 dpi) used for every dp-to-pixel conversion here.
        /// </summary>
        public float GetDensity()
        {
            return Resources.DisplayMetrics.Density;
        }

        public void OnSelectedCompartmentChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// EventHandler for changed selectedAdjustment. Performs the visual adjustment.
        /// </summary>
        public void OnSelectedAdjustmentChanged(object sender, EventArgs e)
        {
            if (CompartmentInfoViewReference == null)
            {
                return;
            }

            // With a selected compartment, the new adjustment is drawn on it and its background
            // arrow is updated. Without one, but with a transfer source, the negated adjustment is
            // drawn on the source, so it shows there in the opposite direction.
            if (CompartmentInfoViewReference.SelectedCompartment != null)
            {
                UpdateAdjustment(CompartmentInfoViewReference.SelectedCompartment,
                    CompartmentInfoViewReference.SelectedAdjustment);

                UpdateLastClickedView(CompartmentInfoViewReference.SelectedAdjustment);

                //update the foreground of the source compartment during a product transfer
                if (CompartmentInfoViewReference.SelectedCompartment.ProductId != CompartmentInfoViewReference.SelectedProduct.ProductId  && CompartmentInfoViewReference.SelectedAdjustment == 0)
                {
                    UpdateForeground(CompartmentInfoViewReference.SelectedCompartment);
                }
            }
            else if (CompartmentInfoViewReference.CompartmentTransferSource != null)
            {
                UpdateAdjustment(CompartmentInfoViewReference.CompartmentTransferSource, -CompartmentInfoViewReference.SelectedAdjustment);
            }
        }

        public void OnSelectedProductChanged(object sender, EventArgs e)
        {
            // Nothing is refreshed until a product is chosen; once one is, every compartment's
            // selectable state and appearance is recomputed.
            var selectedProductId = CompartmentInfoViewReference?.SelectedProduct?.ProductId;
            if (selectedProductId == null)
            {
                return;
            }

            UpdateCompartmentsForeground();
        }

        public void UpdateCompartmentsForeground()
        {
            foreach (var compartment in Compartments)
            {
                UpdateForeground(compartment);
            }
        }

        public void OnSelectionModeChanged(object sender, EventArgs e)
        {
            if (CompartmentInfoViewReference == null)
            {
                return;
            }

            // The check covers both entering and leaving that mode, so the appearance set on entry
            // is recomputed again on exit.
            if (CompartmentInfoViewReference.SelectionMode == CompartmentSelectionMode.ProductTransferDestination ||
            CompartmentInfoViewReference.PreviousSelectionMode == CompartmentSelectionMode.ProductTransferDestination)
            {
                //Only product transfer is necessary because this is the only operation which has a limited number of compartments to select (destination)
                UpdateCompartmentsForeground();
            }
        }

        /// <summary>
        /// Draws the pending adjustment as an overlay on the compartment's cell: a colored, hatched
        /// band above the fill for loading, or a hatched band cut down from the top of the fill for
        /// unloading. It does nothing without a selected product or when the selection mode is
        /// None. Measured sizes are read inside a posted action, after layout.
        /// </summary>
        public void UpdateAdjustment(Compartment compartment, decimal adjustment)
        {
            var selectedProductId = CompartmentInfoViewReference?.SelectedProduct?.ProductId;

            if (selectedProductId == null || CompartmentInfoViewReference.SelectionMode == CompartmentSelectionMode.None)
            {
                return;
            }

            LinearLayout view = (LinearLayout)compartment.CompartmentViewReference;

            if (CompartmentInfoViewReference.IsProductTransfer())
            {
                //Clear the view from the product adjustment view in case of the product transfer mode before actually calculating the product adjustment view
                //This will ensure that the product adjustment is based on the actual size of the compartment without the already added adjustment view
                view.RemoveAllViews();
                AnalyzeDensity(GetDensity(),view, compartment.CompartmentColor.ToAndroidColor(), (int)(118f * GetDensity() + 0.5f),GetCompartmentHeight(compartment.CompartmentSize, compartment.QuantityAvailable), compartment.CompartmentHolderPosition);
            }

            // The last child is the fill block added by AnalyzeDensity; a cell without children
            // falls back to its own bounds.
            View childView = view.ChildCount >= 1 ? view.GetChildAt(view.ChildCount - 1) : view;
            var innerMargins = CompartmentInnerMargins.GetMarginsForDensity(GetDensity(), compartment.CompartmentHolderPosition == 1);

            view.Post(() =>
            {
                decimal overlayWidth = 0;
                // if width is larger than the compartment set it to the actual width of the innner compartment view.
                int width = childView.Right <= view.Width - innerMargins.Right
                    ? childView.Right
                    : view.Width - innerMargins.Right;

                // In this mode the fill block itself is rebuilt for quantity plus adjustment, and
                // no overlay is drawn.
                if (CompartmentInfoViewReference.SelectionMode == CompartmentSelectionMode.ShortHaulDestination)
                {
                    //Adding the adjustment directly because no existing adjustment is allowed for this mode
                    LinearLayout compartmentView = (LinearLayout)compartment.CompartmentViewReference;
                    compartmentView.RemoveAllViews();
                    AnalyzeDensity(GetDensity(), compartmentView, compartment.CompartmentColor.ToAndroidColor(), (int)(118f * GetDensity() + 0.5f),
                        GetCompartmentHeight(compartment.CompartmentSize, compartment.QuantityAvailable + adjustment),
                        compartment.CompartmentHolderPosition);
                    return;
                }

                // IsLoading decides the direction. A loading adjustment into a full compartment
                // falls through and draws nothing, leaving any earlier overlay in place.
                if (CompartmentInfoViewReference.IsLoading(adjustment))
                {
                    if (compartment.QuantityAvailable < compartment.CompartmentSize)
                    {
                        //load into compartment
                        view.Overlay.Clear();

                        //calculate free percentage
                        decimal freePercentage = (compartment.CompartmentSize - compartment.QuantityAvailable) * 100 / compartment.CompartmentSize;
                        // The band is capped at the free space: size 5000 and quantity 3000 leave
                        // 40 % free, so a load of 3000 (60 %) is drawn as 40 %.
                        overlayWidth = Math.Min(Math.Abs(adjustment) * 100 / compartment.CompartmentSize, freePercentage);

                        //calculate heights of the adjustment overlay (equal to addition of the product)
                        decimal overlayPixelHeight = Math.Abs(innerMargins.Top - childView.Bottom) *
                                                     (overlayWidth / 100.0m);
                        // Despite its name, this is the band's upper edge: the band spans upward
                        // from the fill's top by overlayPixelHeight, which is that share of the
                        // distance from the top margin to the fill's bottom.
                        int yBottom = (int)(childView.Top - overlayPixelHeight);

                        ColorDrawable colorDrawable = new ColorDrawable(compartment.CompartmentColor.ToAndroidColor());
                        BitmapDrawable patternDrawable = new BitmapDrawable(Resources, GetProductAdjustmentPattern(Math.Abs(width - innerMargins.Left), (int)overlayPixelHeight));

                        colorDrawable.SetBounds(innerMargins.Left, yBottom, width, childView.Top);
                        patternDrawable.SetBounds(innerMargins.Left, yBottom, width, childView.Top);

                        view.Overlay.Add(colorDrawable);
                        view.Overlay.Add(patternDrawable);

                        // The number is added again because Overlay.Clear removed it.
                        AddNumberToCompartmentView(view, compartment.CompartmentHolderPosition);

                        // During product transfer, the source cell's fill is rebuilt without any
                        // adjustment, and this cell stays enabled only when it is not the source
                        // itself.
                        if (CompartmentInfoViewReference.IsProductTransfer() && CompartmentInfoViewReference.CompartmentTransferSource != null)
                        {
                            // in Product Transfer the previous compartment view must be refreshed because compartment kann not be adjusted and loaded at the same time
                            var source = CompartmentInfoViewReference.CompartmentTransferSource;
                            LinearLayout compartmentView = (LinearLayout)source.CompartmentViewReference;
                            compartmentView.RemoveAllViews();
                            AnalyzeDensity(GetDensity(), compartmentView, source.CompartmentColor.ToAndroidColor(), (int)(118f * GetDensity() + 0.5f),
                                GetCompartmentHeight(source.CompartmentSize, source.QuantityAvailable),
                                source.CompartmentHolderPosition);

                            //Always disable the compartment "destination in product transfer" to prevent transferring adjustments into compartments behind it
                            view.Enabled = !source.Equals(compartment);
                            return;
                        }

                        view.Enabled = true;
                        return;
                    }
                }
                else if (compartment.QuantityAvailable > 0)
                {
                    //unload
                    view.Overlay.Clear();

                    // The unload share is relative to what is in the compartment, capped at 100:
                    // quantity 2000 and adjustment -500 give 25 %, so on a 100-pixel fill a
                    // 25-pixel hatch is drawn down from the fill's top. This band has no color
                    // layer, so the pattern sits directly on the fill.
                    overlayWidth = Math.Min(Math.Abs(adjustment) * 100 / compartment.QuantityAvailable, 100);
                    decimal overlayPixelHeight = Math.Abs(childView.Top - childView.Bottom) * (overlayWidth / 100.0m);

                    int yBottom = (int)(childView.Top + overlayPixelHeight);

                    BitmapDrawable drawable = new BitmapDrawable(Resources, GetProductAdjustmentPattern(Math.Abs(width - innerMargins.Left), (int)overlayPixelHeight));
                    drawable.SetBounds(innerMargins.Left, childView.Top, width, yBottom);

                    view.Overlay.Add(drawable);

                    AddNumberToCompartmentView(view, compartment.CompartmentHolderPosition);
                    // Outside product transfer the cell stays enabled; during transfer it is
                    // disabled when it is the transfer source.
                    view.Enabled = !CompartmentInfoViewReference.IsProductTransfer() || !CompartmentInfoViewReference.CompartmentTransferSource.Equals(compartment);
                }
            });
        }

        /// <summary>
        /// Resets the appearance (color, enable, outline) of the compartments according to the selected product, quantity
        /// and selection mode
        /// </summary>
        public void UpdateForeground(Compartment compartment)
        {
            // holderSelectable becomes true, leaving the compartment out of the selectability
            // check below, when no product is chosen, the compartment's ProductId is -1, the mode
            // is short-haul destination, the compartment is empty while IsLoading(0) is true, or a
            // selectable compartment holds a blend part product.
            bool holderSelectable = false;
            var selectedProductId = CompartmentInfoViewReference?.SelectedProduct?.ProductId;
            var selectedProductCompensation = CompartmentInfoViewReference?.SelectedProductCompensation;
            var blendPartProductIds = CompartmentInfoViewReference?.BlendPartProductIds;
            var adjustmentContainsNothing = CompartmentInfoViewReference?.IsLoading(0) ?? false;
            if (selectedProductId == null || compartment.ProductId == -1 || CompartmentInfoViewReference.SelectionMode == CompartmentSelectionMode.ShortHaulDestination ||
                (adjustmentContainsNothing && compartment.QuantityAvailable == 0) ||
                (blendPartProductIds != null &&  blendPartProductIds.Any(id => id == compartment.ProductId)
                    && compartment.Selectable))
            {
                holderSelectable = true;
            }

            // A compartment holding the selected product's compensation article is also exempt and
            // is flagged with IsOverrideStoreProduct, unless IsLoading(0) is true.
            if (!adjustmentContainsNothing && selectedProductCompensation != null && selectedProductCompensation.ArtID == compartment.ProductId)
            {
                holderSelectable = true;
                compartment.IsOverrideStoreProduct = true; //handles specification of blend parts compensation
            }

            LinearLayout view = (LinearLayout)compartment.CompartmentViewReference;

            // In product transfer, only the source, the destination and the selected compartment
            // are repainted; any other compartment keeps its current look.
            if (CompartmentInfoViewReference.IsProductTransfer())
            {
                // The source gets the arrow-up background and is disabled, so it cannot be picked
                // again.
                if (CompartmentInfoViewReference.CompartmentTransferSource?.Equals(compartment) == true)
                {
                    view.Post(() =>
                    {
                        int resourceId = CompartmentInfoViewReference.CompartmentTransferSource.CompartmentHolderPosition == 1
                            ? Resource.Drawable.Compartment_FirstSelectedItemArrowUpBackground
                            : Resource.Drawable.Compartment_SelectedItemArrowUpBackground;

                        var background = ContextCompat.GetDrawable(Context, resourceId);
                        ViewCompat.SetBackground(view, background);
                        view.Enabled = false;
                    });

                    return;
                }

                // The destination gets the plain selected background and is disabled.
                if (CompartmentInfoViewReference.CompartmentTransferDestination?.Equals(compartment) == true)
                {
                    view.Post(() =>
                    {
                        int resourceId = CompartmentInfoViewReference.CompartmentTransferDestination.CompartmentHolderPosition == 1
                            ? Resource.Drawable.Compartment_FirstSelectedItemBackground
                            : Resource.Drawable.Compartment_SelectedItemBackground;

                        var background = ContextCompat.GetDrawable(Context, resourceId);
                        ViewCompat.SetBackground(view, background);
                        view.Enabled = false;
                    });

                    return;
                }

                // Before a source is fixed, the selected compartment shows the arrow-up background
                // and stays clickable.
                if (CompartmentInfoViewReference.CompartmentTransferSource == null && CompartmentInfoViewReference.SelectedCompartment?.Equals(compartment) == true)
                {
                    view.Post(() =>
                    {
                        int resourceId = CompartmentInfoViewReference.SelectedCompartment.CompartmentHolderPosition == 1
                            ? Resource.Drawable.Compartment_FirstSelectedItemArrowUpBackground
                            : Resource.Drawable.Compartment_SelectedItemArrowUpBackground;

                        var background = ContextCompat.GetDrawable(Context, resourceId);
                        ViewCompat.SetBackground(view, background);
                        view.Enabled = true;
                    });

                    return;
                }
            }
            else
            {
                // Exempt compartments keep their current appearance. The others are re-evaluated
                // by CompartmentSelectionHelper, taking this vehicle's stored adjustment into
                // account, and the result is stored on the compartment.
                if (!holderSelectable)
                {
                    bool hasExistingAdjustment = CompartmentInfoViewReference?.CompartmentAdjustments?.FirstOrDefault(a =>
                        a.CompartmentId == compartment.Id && a.VehicleId == VehicleId) != null;

                    compartment.Selectable = CompartmentSelectionHelper.IsCompartmentSelectable(compartment,
                        CompartmentInfoViewReference.SelectionMode, selectedProductId, hasExistingAdjustment, false);

                    if (compartment.Selectable)
                    {
                        // A selectable cell is cleared of gray or old overlays and enabled, then
                        // either its stored adjustment or just its number is drawn again.
                        view.Post(() =>
                        {
                            view.Overlay.Clear();
                            view.Enabled = true;

                            if (hasExistingAdjustment)
                            {
                                UpdateAdjustment(compartment);
                            }
                            else
                            {
                                AddNumberToCompartmentView(view, compartment.CompartmentHolderPosition);
                            }
                        });
                    }
                    else
                    {
                        CompartmentGrayOut(compartment);
                    }
                }
            }
        }

        /// <summary>
        /// Covers the inner area, from the top margin to the bottom of the fill block, with gray at
        /// alpha 200 of 255, adds the number, and disables the cell.
        /// </summary>
        public void CompartmentGrayOut(Compartment compartment)
        {
            LinearLayout view = (LinearLayout)compartment.CompartmentViewReference;
            // The child and margins are captured before posting, but the edges are read inside the
            // posted action, after layout.
            View childView = view.ChildCount >= 1 ? view.GetChildAt(view.ChildCount - 1) : view;
            var innerMargins = CompartmentInnerMargins.GetMarginsForDensity(GetDensity(), compartment.CompartmentHolderPosition == 1);

            ColorDrawable drawable = new ColorDrawable(Android.Graphics.Color.Gray) { Alpha = 200 };

            view.Post(() =>
            {
                view.Overlay.Clear();

                //Draw Frame around the compartment
                int width = childView.Right <= view.Width - innerMargins.Right
                    ? childView.Right
                    : view.Width - innerMargins.Right;
                drawable.SetBounds(innerMargins.Left, innerMargins.Top, width, childView.Bottom);

                AddNumberToCompartmentView(view, compartment.CompartmentHolderPosition);

                view.Overlay.Add(drawable);
                view.Enabled = false;
            });
        }

        /// <summary>
        /// Centers the number drawable between the left margin and the fill's right edge (capped at
        /// the cell width minus the right margin), and vertically between the top margin and the
        /// fill's bottom; for example, left 10 and width 110 give xCell 60. Callers run it after
        /// layout, so the edges are measured.
        /// </summary>
        private void AddNumberToCompartmentView(LinearLayout view, int holderPosition)
        {
            View childView = view.ChildCount >= 1 ? view.GetChildAt(view.ChildCount - 1) : view;
            var innerMargins = CompartmentInnerMargins.GetMarginsForDensity(GetDensity(), holderPosition == 1);

            int width = childView.Right <= view.Width - innerMargins.Right
                ? childView.Right
                : view.Width - innerMargins.Right;

            int xCell = Math.Abs(width - innerMargins.Left) / 2 + innerMargins.Left;
            int yCell = Math.Abs(childView.Bottom - innerMargins.Top) / 2 + innerMargins.Top;

            Drawable drawable = GetNumberDrawable(holderPosition);
            drawable.SetBounds(xCell - drawable.IntrinsicWidth / 2, yCell - drawable.IntrinsicHeight / 2, xCell + drawable.IntrinsicWidth / 2, yCell + drawable.IntrinsicHeight / 2);
            view.Overlay.Add(drawable);
        }
        
        /// <summary>
        /// Renders the number as white text with a black rounded outline into a square bitmap whose
        /// side is the compartment_number dimension times density.
        /// </summary>
        private Drawable GetNumberDrawable(int number)
        {
            // Get screen density to determine size of the bitmap.
            var density = Resources.DisplayMetrics.Density;
            int size = (int)(Resources.GetDimension(Resource.Dimension.compartment_number) * density);
            using var bitmap = Bitmap.CreateBitmap(
                    size,
                    size,
                    Bitmap.Config.Argb8888);

            Canvas canvas = new Canvas(bitmap);

            var text = number.ToString();

            var textPaint = new Paint
            {
                TextAlign = Paint.Align.Center,
                TextSize = size / 1f,
                Color = Color.White
            };

            var centerX = canvas.Width / 2f;
            // Ascent is negative, so subtracting half of descent plus ascent moves the baseline
            // down to center the glyphs vertically.
            var centerY = canvas.Height / 2f - (textPaint.Descent() + textPaint.Ascent()) / 2;

            textPaint.AntiAlias = true;
            canvas.DrawText(text, centerX, centerY, textPaint);

            // The same Paint is reused for the outline. The stroke pass is drawn over the filled
            // text to form the black border, 3 pixels wide at density 2 and above and 1 below.
            var borderPaint = textPaint;
            borderPaint.SetStyle(Paint.Style.Stroke);
            borderPaint.StrokeWidth = density >= 2 ? 3 : 1;
            borderPaint.Color = Color.Black;
            borderPaint.StrokeCap = Paint.Cap.Round;
            borderPaint.StrokeJoin = Paint.Join.Round;
            canvas.DrawText(text, centerX, centerY, borderPaint);

            borderPaint.Dispose();

            return new BitmapDrawable(Resources, bitmap);
        }

        /// <summary>
        /// Returns a white hatch of 45-degree lines spaced 10 pixels apart, or null when either
        /// side is not positive. A request matching the size of the last bitmap is served from the
        /// cache instead of being redrawn.
        /// </summary>
        Bitmap GetProductAdjustmentPattern(int adjustmentWidth, int adjustmentHeight)
        {
            if (adjustmentWidth <= 0 || adjustmentHeight <= 0)
            {
                return null;
            }

            if (_productAdjustmentPattern != null && _productAdjustmentPattern.Width == adjustmentWidth && _productAdjustmentPattern.Height == adjustmentHeight)
            {
                return _productAdjustmentPattern;
            }

            Paint paint = new Paint();
            paint.Color = Android.Graphics.Color.White;
            paint.StrokeWidth = 2;

            Bitmap density = Bitmap.CreateBitmap(adjustmentWidth, adjustmentHeight, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(density);

            List<float> points = new List<float>();
            // Each step i adds one segment along x + y = i, from the left or bottom edge to the
            // top or right edge. For width 30 and height 20, i = 10 gives (0,10)-(10,0), i = 30
            // gives (10,20)-(30,0) and i = 40 gives (20,20)-(30,10); the loop ends before i
            // reaches 50.
            for (int i = 10; i < adjustmentHeight + adjustmentWidth; i += 10)
            {
                if (i < adjustmentHeight)
                {
                    points.Add(0);
                    points.Add(i);
                }
                else
                {
                    points.Add(i - adjustmentHeight);
                    points.Add(adjustmentHeight);
                }

                if (i < adjustmentWidth)
                {
                    points.Add(i);
                    points.Add(0);
                }
                else
                {
                    points.Add(adjustmentWidth);
                    points.Add(i - adjustmentWidth);
                }
            }

            // DrawLines reads the list as x,y pairs, with every four values forming one separate
            // segment.
            canvas.DrawLines(points.ToArray(), paint);
            // The new bitmap replaces the cached one, so the next request of the same size reuses
            // it.
            _productAdjustmentPattern = density;

            return _productAdjustmentPattern;
        }
    }
}
