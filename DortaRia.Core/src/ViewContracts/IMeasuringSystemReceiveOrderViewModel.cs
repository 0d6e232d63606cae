using System.Collections.Generic;
using System.Linq;
using DortaRia.Core.Work;

namespace DortaRia.Core.ViewContracts
{
    /// <summary>
    /// Represents the view model for receiving orders from the measuring system.
    /// </summary>
    public interface IMeasuringSystemReceiveOrderViewModel : IMeasuringSystemReceiveViewModel
    {
        #region Data

        /// <summary>
        /// Gets a value indicating whether the automatic mode is active.
        /// </summary>
        bool AutoModeActive { get; }

        /// <summary>
        /// Gets the list of received orders.
        /// </summary>
        List<TourMSData> ReceivedOrders { get; }

        #endregion

        #region Printing

        /// <summary>
        /// Sets the message system print object.
        /// </summary>
        Messsystem.MesssystemPrint MSPrint { set; }

        /// <summary>
        /// Sets the preferred article ID for the message system.
        /// </summary>
        int MsPreferredArtID { set; }

        /// <summary>
        /// Sets a value indicating whether automatic printing of MS Beleg is enabled.
        /// </summary>
        bool MSBelegAutoPrinting { set; }
        #endregion

        #region Methods

        /// <summary>
        /// Reads the orders from the measuring system.
        /// </summary>
        void ReadOrders();

        /// <summary>
        /// Shows the UI without the wait cursor.
        /// </summary>
        void ShowNoWaitCursor();

        /// <summary>
        /// Removes an item from the list of received orders.
        /// </summary>
        /// <param name="item">The item to be removed.</param>
        void RemoveItem(TourMSData item);

        /// <summary>
        /// Includes an item in the list of received orders.
        /// </summary>
        /// <param name="item">The item to be included.</param>
        void IncludeItem(TourMSData item);

        /// <summary>
        /// Checks for unaccounted volumes in the work context.
        /// </summary>
        /// <param name="context">The work context to check.</param>
        void CheckUnaccountedVolumes(IWorkContext context);

        #endregion

    }
}
