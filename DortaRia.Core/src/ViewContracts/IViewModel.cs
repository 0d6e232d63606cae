using System;
using MvvmCross.ViewModels;

namespace DortaRia.Core.ViewContracts
{
    /// <summary>
    /// The contract of a screen's view model; views dispose it when they leave.
    /// </summary>
    public interface IViewModel : IMvxViewModel, IDisposable
    {
    }
}
