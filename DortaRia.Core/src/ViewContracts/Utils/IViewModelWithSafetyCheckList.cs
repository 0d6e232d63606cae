/*
 * Declares a safety check list view model: a click command taking a SafetyCheckValue, a settable
 * controller and a flag for the additional field.
 */
using MvvmCross.Commands;
using System;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.SafetyCheck;

namespace DortaRia.Core.ViewContracts.Utils
{
    public interface IViewModelWithSafetyCheckList
    {
        IMvxCommand<SafetyCheckValue> OnItemClickedCommand { get; }

        ISafetyCheckController SafetyCheckController { get; set; }

        Boolean IsAdditionalFieldVisible { get; }
    }
}
