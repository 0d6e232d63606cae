using System.Collections.Generic;
using DortaRia.Core.Work;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.MeasuringSystem;

namespace DortaRia.Core.ViewContracts
{
    /// <summary>
    /// Represents the view model for receiving totalizers in the measuring system.
    /// </summary>
    internal interface IMeasuringSystemReceiveTotalizersViewModel : IMeasuringSystemReceiveViewModel
    {
        #region Methods

        /// <summary>
        /// Reads the totalizers.
        /// </summary>
        void ReadTotalizers();

        /// <summary>
        /// Gets the differences in totalizers.
        /// </summary>
        /// <param name="lastTotalizers">The last totalizers.</param>
        /// <returns>The list of totalizer differences.</returns>
        List<TourMSData> GetTotalizerDifferences(out List<Totalizer> lastTotalizers);

        #endregion

    }
}
