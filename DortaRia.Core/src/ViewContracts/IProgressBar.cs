/*
 * Progress bar values that bound views can observe through INotifyPropertyChanged.
 */
using System.ComponentModel;

namespace DortaRia.Core.ViewContracts
{
    public interface IProgressBar : INotifyPropertyChanged
    {
        int Maximum { get; set; }
        int Minimum { get; set; }
        int Value { get; set; }
        double ProgressValue { get; set; }
    }
}
