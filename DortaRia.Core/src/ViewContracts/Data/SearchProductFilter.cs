/*
 * Describes one toggleable filter for product search. It holds a text label or an icon, an
 * optional category, predicates over SearchProduct and over Product, and key-value conditions for
 * the database search. FilterKeyValue maps an enum key to a value with an optional comparison.
 * SearchListExt.AddSearch turns each entry into a SearchList condition.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using MvvmCross.Commands;
using DortaRia.Common.DB.Enums;
using DortaRia.Core.AppReferences.DataLoadingInformations;
using DortaRia.Core.MultiplatformClasses;
using DortaRia.Core.Utils;

namespace DortaRia.Core.ViewContracts.Data
{
    public class SearchProductFilter : INotifyPropertyChanged
    {
        /// <summary>
        /// SearchListExt.AddSearch maps only these four values to search operators. An entry with a
        /// null comparison takes the path without an operator there.
        /// </summary>
        public enum Comparisons
        {
            LesserThan,
            GreaterThan,
            LesserOrEqualto,
            GreaterOrEqualto
        }

        public enum FilterCategory
        {
            State,
            UnitOfMeasurement
        }

        public enum FilterIcon
        {
            LiquidProduct,
            NonLiquidProduct,
            Empties,
            LoadedProduct,
            ChangedQuantity,
            WithEmpties,
            PlannedProduct,
            // The names the filter icon converter uses; the planned products show the ordered
            // products icon.
            Drop = LiquidProduct,
            Boxes = NonLiquidProduct,
            Loaded = LoadedProduct,
            ChangedQuantities = ChangedQuantity,
            CellListFilter = PlannedProduct
        }

        private string _label;

        public string Label
        {
            // Label reads null whenever Icon has a value. The stored text is kept and returns once
            // Icon is cleared.
            get => Icon.HasValue ? null : _label;
            set => _label = value;
        }
        public FilterCategory? MutuallyExclusiveCateg { get; set; }
        public FilterIcon? Icon { get; set; }
        private bool _selected;

        public bool Selected
        {
            get => _selected;
            set
            {
                _selected = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Each read builds a new command that flips Selected, and the setter raises a change on
        /// every set.
        /// </summary>
        public IMvxCommand ToggleSelectedCommand => new MvvmCross.Commands.MvxCommand(() => Selected = !Selected);
        public Func<SearchProduct, bool> FilterFunc { get; set; }
        public Func<Product, bool> ProductFilterFunc { get; set; }
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// The dictionary is created with the filter and cannot be replaced; callers fill it
        /// through the getter.
        /// </summary>
        public Dictionary<Enum, (object, Comparisons?)> FilterKeyValue { get; } =
            new Dictionary<Enum, (object, Comparisons?)>();
    }
}
