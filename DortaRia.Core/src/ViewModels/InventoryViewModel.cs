using MvvmCross.Commands;
using System;
using static DortaRia.Core.DB.GPSDB;
using DortaRia.Core.FVDB;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.Utils;
using Dortaria.TextMessage;

namespace DortaRia.Core.ViewModels
{
    /// <summary>
    /// provides the viewmodel used by inventory form
    /// </summary>
    public class InventoryViewModel : ViewModelWithChild<IChildViewModel>, IInventoryViewModel
    {
        private enum TabSelected

        {
            Products,
            Compartments
        }

        private TabSelected _currentlySelectedTab = TabSelected.Products;
        private readonly Action<Action> _compartmentSelectionDoneAction;

        /// <summary>
        /// whether to show products tab
        /// </summary>
        public bool IsProductsTabSelected { get { return _currentlySelectedTab == TabSelected.Products; } }

        /// <summary>
        /// whether to show compartments tab
        /// </summary>
        public bool IsCompartmentsTabSelected { get { return _currentlySelectedTab == TabSelected.Compartments; } }

        /// <summary>
        /// read/write, use confirmation when done
        /// </summary>
        public bool UseConfirmation { get; set; }

        /// <summary>
        /// read-only, whether to switch from compartment selection done
        /// </summary>
        public bool UseCompartmentSelection { get { return _compartmentSelectionDoneAction != null; } }

        /// <summary>
        /// indicates whether to show tab buttons, always read/write
        /// </summary>
        bool _showTabButtons;

        /// <summary>
        /// work context instance
        /// </summary>
        IWorkContext _context = null;


        /// <summary>
        /// Command implementing "Done" (= fertig, accept, ok)
        /// </summary>
        public IMvxCommand DoneCommand
        {
            get
            {
                // A new command is built on every read, so bindings that read it again get a fresh
                // instance; ViewIsNotClosing disables Done once the view starts closing,
                // preventing a second close.
                return new MvvmCross.Commands.MvxCommand(Done, ViewIsNotClosing);
            }
        }

        /// <summary>
        /// Command implementing "select products" (i.e. to switch to products sub-view)
        /// </summary>
        public IMvxCommand SelectProductsCommand
        {
            get
            {
                return new MvvmCross.Commands.MvxCommand(SelectProducts);
            }
        }

        /// <summary>
        /// Command implementing "select compartments" (i.e. to switch to compartments sub-view)
        /// </summary>
        public IMvxCommand SelectCompartmentsCommand
        {
            get
            {
                return new MvvmCross.Commands.MvxCommand(SelectCompartments);
            }
        }

        /// <summary>
        /// read/write, indicates whether to show tab buttons 
        /// </summary>
        public bool ShowTabButtons
        {
            get
            {
                return _showTabButtons;
            }
            set
            { 
                _showTabButtons = value; RaisePropertyChanged(() => ShowTabButtons);
            }
        }


        /// <summary>
        /// default constructor, accepts no parameters
        /// </summary>
        public InventoryViewModel()
        {
            // If the work context is not ready the constructor stops here, leaving UseConfirmation
            // false, no compartment selection action and tab buttons hidden, and _context may not
            // be usable afterwards.
            if (!UI.IsWorkContextInitialized(out _context))
                return;

            UseConfirmation = _context.TakeViewParameterOrDefault(ViewParameter.InventoryUseConfirmation, false);
            // Taking the parameter consumes it, so a later view does not inherit this callback;
            // when it is absent the form runs as a normal inventory form.
            _compartmentSelectionDoneAction = _context.TakeViewParameterOrDefault<Action<Action>>(ViewParameterNotSerialized.CompartmentSelectionDoneAction);
            // Tabs appear only when compartments are enabled and this form is not in compartment
            // selection mode, where the caller decides what happens next.
            ShowTabButtons = !UseCompartmentSelection && _context.DB.svz.Compartments;
        }


        /// <summary>
        /// select the products sub-view 
        /// </summary>
        private void SelectProducts()
        {
            _currentlySelectedTab = TabSelected.Products;
            // The tab state is set before the sub-view is shown so that bindings refreshed by
            // UpdateUITabs see the new selection.
            UI.ShowViewModel<InventoryProductsViewModel>();
            UpdateUITabs();
        }


        /// <summary>
        /// select the compartment sub-view
        /// </summary>
        private void SelectCompartments()
        {
            _currentlySelectedTab = TabSelected.Compartments;
            UI.ShowViewModel<InventoryCompartmentsViewModel>();
            UpdateUITabs();
        }

        /// <summary>
        /// closes this view (possibly with confirmation)
        /// </summary>
        public void Done()
        {
            if (_compartmentSelectionDoneAction != null)
            {
                // this form is a pre-delivery form for compartment selection, so we don't close this form
                // that is governed by the dynamic dialog pre tour stuff
                // and do not show the navigation thread

                // the gui must first operate on the navigation, then close this
                _compartmentSelectionDoneAction(() =>
                {
                    Dispose();
                    UI.WaitUntilViewIsClosed(this);
                });

                return;
            }

            // Dispose runs before ShowNextViewModel so this view no longer reacts while the next
            // one is being opened.
            Dispose();
            UI.ShowNextViewModel(this);
        }


        /// <summary>
        /// update tabs on ui to show correct sub-views, refresh buttons on views
        /// </summary>
        public void UpdateUITabs()
        {
            RaisePropertyChanged(() => IsProductsTabSelected);
            RaisePropertyChanged(() => IsCompartmentsTabSelected);
        }

        /// <summary>
        /// indicates whether dialog has pending transaction
        /// </summary>
        /// <returns>pending transaction</returns>
        public bool HasPendingTransaction() { 
            // The helper is used only to check state, so it is told not to reload the list after a
            // compartment is quit.
            TrailerSelectionHelper trailerHelper = new TrailerSelectionHelper(_context, reloadListAfterQuittingCompartment: false);
            if (trailerHelper.HasPendingTransaction())
            {
                // The user is told about the unfinished stock transaction here, so callers only
                // need the returned flag.
                Core.Forms.FVMsgBox.ShowMsg(TextMsgNg.StockReconciliation_PendingTransaction, TextMsgNg.Menu_stock_reconciliation, Core.Forms.MessageBoxButtons.OK, Core.Forms.MessageBoxDefaultButton.Button1);
                return true;
            }
            return false;
        }
    }
}
