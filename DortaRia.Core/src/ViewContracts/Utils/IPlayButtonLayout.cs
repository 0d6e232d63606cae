using MvvmCross.Commands;
using System;

namespace DortaRia.Core.ViewContracts.Utils
{
    /// <summary>
    /// Interface für die Play-Button-Unterstützung.
    /// </summary>
    public interface IPlayButtonLayout
    {
        IMvxCommand PlayButtonClickedCommand { get; }

        /// <summary>
        /// Read-only state that the view uses to enable or disable the play button.
        /// </summary>
        Boolean IsPlayButtonEnabled { get; }
    }
}
