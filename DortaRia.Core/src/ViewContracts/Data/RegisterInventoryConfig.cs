/*
 * Pairs a register's RegisterConfig with the compartment and product chosen for an inventory of
 * that register. It adds an Active switch and commands that hand the row back to callbacks set
 * from outside. The selection properties raise a change on every set, while Active and
 * ToggleActiveAllowed raise one only when the value changes. All notifications are posted through
 * UI.RunOnUiThread. The manual mode flag and the callbacks are not serialized, and the extension
 * AreValid checks a whole list of these rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using MvvmCross.Commands;
using Newtonsoft.Json;
using Dortaria.TextMessage;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.Compartments.Data;
using DortaRia.Core.MultiplatformClasses;
using DortaRia.Mobile.Ppcc.Core.Configuration;
using static DortaRia.Mobile.Ppcc.Core.Configuration.Settings;

namespace DortaRia.Core.ViewContracts.Data
{
    [Serializable]
    public class RegisterInventoryConfig : INotifyPropertyChanged
    {
        /// <summary>
        /// The compartment and product selections are serialized with the row, unlike the manual
        /// mode flag and the callbacks below.
        /// </summary>
        private Compartment _selectedCompartment;
        private Product _selectedCompartmentProduct;
        private Product _inventoryProduct;

        [NonSerialized]
        private bool _manualMode;

        [NonSerialized]
        private Action<RegisterInventoryConfig> _changeCompartmentAction;
        [NonSerialized]
        private Action<RegisterInventoryConfig> _changeInventoryAction;

        public RegisterConfig RegisterConfig { get; set; }
        public int SequenceNumber { get; set; }
        
        private RegisterInventoryConfig()
        {
        }

        public RegisterInventoryConfig(RegisterConfig registerConfig)
        {
            RegisterConfig = registerConfig;
        }

        /// <summary>
        /// Delegates to RegisterConfig.Register, so a register id with no matching measurement
        /// system gives null here as well.
        /// </summary>
        public SetMeasurementSystem Register => RegisterConfig.Register;


        public Compartment SelectedCompartment
        {
            get => _selectedCompartment;
            set
            {
                _selectedCompartment = value;
                OnPropertyChanged();
            }
        }

        public Product SelectedCompartmentProduct
        {
            get => _selectedCompartmentProduct;
            set
            {
                _selectedCompartmentProduct = value;
                OnPropertyChanged();
            }
        }

        public Product InventoryProduct
        {
            get => _inventoryProduct;
            set
            {
                _inventoryProduct = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// A plain auto-property, so setting it raises no change notification.
        /// </summary>
        public bool CompartmentAllowed { get; set; }

        /// <summary>
        /// Rows start out active, so a new row counts for AreValid as soon as it has an inventory
        /// product.
        /// </summary>
        private bool _active = true;

        public bool Active
        {
            get => _active;
            set
            {
                if (_active == value) return;
                _active = value;
                OnPropertyChanged();
                OnPropertyChanged(nameof(ActiveText));
            }
        }

        /// <summary>
        /// The Active setter raises this name as well, since the text is derived from the flag.
        /// </summary>
        public string ActiveText => Active
            ? TextMsgNg.RegisterInventoryConfig_Active
            : TextMsgNg.RegisterInventoryConfig_Inactive;

        private bool _toggleActiveAllowed = true;

        public bool ToggleActiveAllowed
        {
            get => _toggleActiveAllowed;
            set
            {
                if (_toggleActiveAllowed == value) return;
                _toggleActiveAllowed = value;
                OnPropertyChanged();
            }
        }

        [JsonIgnore]
        public bool ManualMode
        {
            get => _manualMode;
            set
            {
                _manualMode = value;
                OnPropertyChanged();
            }
        }

        [JsonIgnore]
        public Action<RegisterInventoryConfig> ChangeCompartmentAction
        {
            get => _changeCompartmentAction;
            set => _changeCompartmentAction = value;
        }

        [JsonIgnore]
        public Action<RegisterInventoryConfig> ChangeInventoryAction
        {
            get => _changeInventoryAction;
            set => _changeInventoryAction = value;
        }

        /// <summary>
        /// Each read creates a new command. The callback is read when the command runs and receives
        /// this row as its argument.
        /// </summary>
        public IMvxCommand ChangeCompartmentCommand =>
            new MvxCommandWithWaitDialog(() => ChangeCompartmentAction.Invoke(this), null, 2);

        public IMvxCommand ChangeInventoryCommand =>
            new MvxCommandWithWaitDialog(() => ChangeInventoryAction.Invoke(this), null, 2);

        /// <summary>
        /// Toggling is skipped while ToggleActiveAllowed is false. The flag is checked when the
        /// command runs, not when it is built.
        /// </summary>
        public IMvxCommand ToggleActiveCommand => new MvvmCross.Commands.MvxCommand(() =>
        {
            if (ToggleActiveAllowed)
            {
                Active = !Active;
            }
        });

        public override string ToString()
        {
            // A null register or product leaves its line empty instead of throwing.
            return $"{Register?.DisplayName}{Environment.NewLine}{InventoryProduct?.Name}";
        }

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            UI.RunOnUiThread(() => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName)));
        }
    }

    public static class RegisterInventoryConfigExtensions
    {
        /// <summary>
        /// Returns true only when at least one row is active and every active row has an inventory
        /// product; inactive rows are ignored whatever they hold. An empty list, or a list with
        /// only inactive rows, gives false. For example, the rows (active, product) and (inactive,
        /// none) give true, and adding a row (active, none) makes the result false.
        /// </summary>
        public static bool AreValid(this IList<RegisterInventoryConfig> configs)
        {
            var hasOneActive = false;
            foreach (var config in configs)
            {
                if (!config.Active)
                {
                    continue;
                }

                if (config.InventoryProduct == null)
                {
                    return false;
                }

                hasOneActive = true;
            }

            return hasOneActive;
        }
    }
}
