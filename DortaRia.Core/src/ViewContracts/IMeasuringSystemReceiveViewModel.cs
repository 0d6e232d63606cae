using System.Collections.Generic;
using System.Net.Security;
using MvvmCross.Commands;
using DortaRia.Core.FVDB.Messsystem;
using DortaRia.Core.Tasking;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.Work;
using static DortaRia.Core.Tasking.TaskUi;

namespace DortaRia.Core.ViewContracts
{
    /// <summary>
    /// Represents the view model for measuring system receive operations.
    /// </summary>
    public interface IMeasuringSystemReceiveViewModel : IMeasuringSystemTransferViewModel
    {
        #region Orders

        /// <summary>
        /// Gets or sets the list of all received orders.
        /// </summary>
        List<TourMSData> AllReceivedOrders { get; set; }

        /// <summary>
        /// Gets the enumerable collection of visible received orders.
        /// </summary>
        IEnumerable<TourMSData> VisibleReceivedOrders { get; }

        #endregion

        #region UI

        /// <summary>
        /// Gets a value indicating whether the loading information is visible.
        /// </summary>
        bool LoadingVisible { get; }

        /// <summary>
        /// Gets a value indicating whether compartment data is required.
        /// </summary>
        bool RequiresCompartmentData { get; }

        #endregion

        #region Methods

        /// <summary>
        /// Sets the MS Order Vorgabe.
        /// </summary>
        /// <param name="msOrderVorgabe">The MSBestellungen object.</param>
        /// <param name="bestellID">The bestellID.</param>
        /// <param name="orderPos">The orderPos.</param>
        void SetOrders(MSBestellungen msOrderVorgabe, int bestellID, int orderPos);

        /// <summary>
        /// Cancels the view model.
        /// </summary>
        void Cancel();

        #endregion

    }
}
