using System.Collections.Generic;
using System.Linq;
using MvvmCross.Commands;
using DortaRia.Core.Compartments.Data;
using DortaRia.Core.MultiplatformClasses;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Dialogs;

namespace DortaRia.Core.ViewModels
{
    /// <summary>
    /// Which register delivers from which compartment (and so which product) on the current OSR
    /// order. Each register can be switched off; the compartment is chosen from the vehicle's and
    /// trailers' compartments, which also sets the register's product. The play button is enabled
    /// once every active register has a product.
    /// </summary>
    public class RegisterInventoryConfigViewModel : DortaRiaBaseViewModel, IRegisterInventoryConfigViewModel
    {
        private readonly IWorkContext _workContext;
        private bool _showPlayButton = true;

        public RegisterInventoryConfigViewModel()
        {
            if (!UI.IsWorkContextInitialized(out _workContext) || _workContext.Osr == null)
            {
                return;
            }

            Registers = _workContext.Osr.RegisterInventoryConfigManager.AllRegisterInventoryConfigs.ToList();
            foreach (var config in Registers)
            {
                config.ChangeCompartmentAction = ChangeCompartment;
                config.PropertyChanged += (_, _) => RaisePropertyChanged(nameof(IsPlayButtonEnabled));
            }
        }

        public List<RegisterInventoryConfig> Registers { get; } = new List<RegisterInventoryConfig>();

        public bool ShowPlayButton
        {
            get => _showPlayButton;
            set => SetProperty(ref _showPlayButton, value);
        }

        public bool IsPlayButtonEnabled => Registers.AreValid();

        public IMvxCommand PlayButtonClickedCommand => new MvxCommand(Dispose, () => IsPlayButtonEnabled);

        /// <summary>
        /// Offers the compartments that hold a product; the chosen one becomes the register's
        /// source and its product the register's product.
        /// </summary>
        private void ChangeCompartment(RegisterInventoryConfig config)
        {
            var compartments = (_workContext.CompartmentInfoAtTourPositionStart?.CompartmentHolders ?? Enumerable.Empty<CompartmentHolder>())
                .SelectMany(h => h.CompartmentList ?? new List<Compartment>())
                .Where(c => c.ProductId > 0)
                .ToList();

            var dialog = UI.Resolve<IListSelectionDialog<SimpleListItem>>();
            dialog.InitDialog(compartments.Select((c, i) => new SimpleListItem { Id = i, Text = $"{c.VehicleDefinition} {c.Name}" }).ToList(),
                compartments.IndexOf(config.SelectedCompartment));
            var chosen = dialog.ShowDialog();
            if (chosen == null)
            {
                return;
            }

            var compartment = compartments[chosen.Id];
            config.SelectedCompartment = compartment;
            config.InventoryProduct = new ProductOrder { ProductId = compartment.ProductId, ProductUnit = compartment.ProductUnit, ShortName = new FVDB.Artikel.ArtikelDB().LoadProductName(compartment.ProductId).bezeichnung };
            config.SelectedCompartmentProduct = config.InventoryProduct;
        }
    }
}
