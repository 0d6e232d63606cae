using System.Collections.Generic;
using System.Linq;
using DortaRia.Core.Tasking;
using DortaRia.Core.Work;
using static DortaRia.Core.Tasking.TaskUi;

namespace DortaRia.Core.ViewContracts
{
    /// <summary>
    /// Represents the view model for receiving compartment data from the measuring system.
    /// </summary>
    public interface IMeasuringSystemReceiveCompartmentDataViewModel : IMeasuringSystemReceiveViewModel
    {
        #region Methods

        /// <summary>
        /// Reads compartment data from the measuring system.
        /// </summary>
        void ReadCompartmentData();

        /// <summary>
        /// Gets the compartment loadings.
        /// </summary>
        /// <returns>A list of compartment loadings.</returns>
        List<Messsystem.CompartmentData.CompartmentLoading> GetLoadings();

        /// <summary>
        /// Gets the gravity drops.
        /// </summary>
        /// <returns>A list of gravity drops.</returns>
        List<TourMSData> GetGravityDrops();

        #endregion
    }
}
