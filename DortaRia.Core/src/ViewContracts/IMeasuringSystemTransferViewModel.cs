using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using MvvmCross.Commands;
using DortaRia.Core.ViewContracts.Data;
using static DortaRia.Core.Tasking.TaskUi;
using DortaRia.Core.Tasking;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.MeasuringSystem;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Core.Work;

namespace DortaRia.Core.ViewContracts
{
    /// <summary>
    /// Represents the view model for transferring data between the measuring system receiver and the tour orders.
    /// </summary>
    public interface IMeasuringSystemTransferViewModel : INotifyPropertyChanged, IDisposable
    {
        #region Registers
        /// <summary>
        /// Gets or sets the collection of registers.
        /// </summary>
        ObservableCollection<MeasuringSystemInfo> Registers { get; set; }
        #endregion
        #region UI
        /// <summary>
        /// Gets or sets the information title for the transfer operation.
        /// </summary>
        string InfoTitle { get; set; }

        /// <summary>
        /// Gets or sets the result of the dialog.
        /// </summary>
        DialogResult DialogResult { get; set; }

        /// <summary>
        /// Gets or sets the minimum value of the progress bar.
        /// </summary>
        int ProgressMin { get; set; }

        /// <summary>
        /// Gets or sets the maximum value of the progress bar.
        /// </summary>
        int ProgressMax { get; set; }

        /// <summary>
        /// Gets or sets the current value of the progress bar.
        /// </summary>
        int ProgressValue { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the OK button is enabled.
        /// </summary>
        bool OkEnabled { get; set; }

        /// <summary>
        /// Gets the command to be executed when the OK button is clicked.
        /// </summary>
        IMvxCommand OkCommand { get; }

        /// <summary>
        /// Gets or sets a value indicating whether the Cancel button is enabled.
        /// </summary>
        bool CancelEnabled { get; set; }

        /// <summary>
        /// Gets the command to be executed when the Cancel button is clicked.
        /// </summary>
        IMvxCommand CancelCommand { get; }

        /// <summary>
        /// Gets a value indicating whether the emergency stop button is visible.
        /// </summary>
        bool RegisterEmergencyStopButtonVisible { get; }

        /// <summary>
        /// Gets the command to be executed when the register emergency stop button is clicked.
        /// </summary>
        IMvxCommand RegisterEmergencyStopCommand { get; }

        /// <summary>
        /// Gets the set of indexes of orders that have been transferred.
        /// </summary>
        HashSet<int> IndexesOfTransferredOrders { get; }
        #endregion
        #region Methods
        /// <summary>
        /// Adds orders to the view model.
        /// </summary>
        /// <param name="orders">The orders to be added.</param>
        void AddOrders(Order[] orders);

        /// <summary>
        /// Shows the dialog for the transfer operation.
        /// </summary>
        /// <returns>The result of the dialog.</returns>
        DialogResult ShowDialog();

        /// <summary>
        /// Performs the OK operation.
        /// </summary>
        void Ok();
        #endregion
    }
}
