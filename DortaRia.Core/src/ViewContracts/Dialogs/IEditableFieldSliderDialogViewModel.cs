/*
 * View model that pages through a list of EditableDataFieldList items. SelectedIndex is settable.
 * SelectedField is nullable, so it can hold no item. IsFirstField and IsLastField report the two
 * ends, and next and previous commands are paired with them. It also has a DismissDialog event, an
 * AllowCancel flag and a read-only bool Result.
 */
namespace DortaRia.Core.ViewContracts.Dialogs
{
    using System;
    using System.Collections.Generic;
    using MvvmCross.Commands;
    using MvvmCross.ViewModels;
    using DortaRia.Core.ViewContracts.Data;
    using DortaRia.Core.ViewContracts.Data.EditableDataFields;

    public interface IEditableFieldSliderDialogViewModel : IDialogViewModel, IDisposable
    {
        event Action? DismissDialog;

        string? DialogTitle { get; set; }

        List<EditableDataFieldList> Fields { get; set; }

        EditableDataFieldList? SelectedField { get; }

        int SelectedIndex { get; set; }

        bool IsFirstField { get; }

        bool IsLastField { get; }

        IMvxCommand SwitchToNextCommand { get; }

        IMvxCommand SwitchToPreviousCommand { get; }

        bool AllowCancel { get; set; }

        bool Result { get; }
    }
}
