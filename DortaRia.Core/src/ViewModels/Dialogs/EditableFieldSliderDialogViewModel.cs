/*
 * Steps through pages of editable fields like a wizard. Closing only sets Result and raises
 * DismissDialog, so a subscriber must close the view and read Result. DialogTitle, Fields and
 * AllowCancel are set by the caller.
 */
using System;
using System.Collections.Generic;
using MvvmCross.Commands;
using DortaRia.Core.ViewContracts.Data.EditableDataFields;
using DortaRia.Core.ViewContracts.Dialogs;

namespace DortaRia.Core.ViewModels.Dialogs;

/// <summary>
/// Shows one field list (page) at a time. Next moves on once the page is valid; on the last page
/// it closes with Result true. Previous on the first page cancels, when cancelling is allowed.
/// </summary>
public class EditableFieldSliderDialogViewModel : DortaRiaBaseViewModel, IEditableFieldSliderDialogViewModel
{
    private int _selectedIndex;

    public event Action DismissDialog;

    public string DialogTitle { get; set; }

    public List<EditableDataFieldList> Fields { get; set; } = new List<EditableDataFieldList>();

    /// <summary>
    /// An index outside the list gives null, so an empty list has no page.
    /// </summary>
    public EditableDataFieldList SelectedField =>
        _selectedIndex >= 0 && _selectedIndex < Fields.Count ? Fields[_selectedIndex] : null;

    public int SelectedIndex
    {
        get => _selectedIndex;
        set
        {
            _selectedIndex = value;
            RaisePropertyChanged(nameof(SelectedIndex));
            RaisePropertyChanged(nameof(SelectedField));
            RaisePropertyChanged(nameof(IsFirstField));
            RaisePropertyChanged(nameof(IsLastField));
        }
    }

    public bool IsFirstField => _selectedIndex <= 0;

    /// <summary>
    /// With an empty list both IsFirstField and IsLastField are true, so Next closes with true at
    /// once.
    /// </summary>
    public bool IsLastField => _selectedIndex >= Fields.Count - 1;

    public IMvxCommand SwitchToNextCommand => new MvxCommand(SwitchToNext);

    public IMvxCommand SwitchToPreviousCommand => new MvxCommand(SwitchToPrevious);

    public bool AllowCancel { get; set; } = true;

    public bool Result { get; private set; }

    private void SwitchToNext()
    {
        // An invalid page does not advance. Instead the page is asked to raise its validity change
        // so its fields can show it.
        if (SelectedField != null && !SelectedField.AllDataFieldsValid)
        {
            SelectedField.NotifyValidityChange();
            return;
        }

        if (IsLastField)
        {
            Close(true);
            return;
        }

        // Moving through the property raises the page and first/last notifications.
        SelectedIndex++;
    }

    private void SwitchToPrevious()
    {
        // On the first page with cancelling disallowed, Previous does nothing.
        if (!IsFirstField)
        {
            SelectedIndex--;
        }
        else if (AllowCancel)
        {
            Close(false);
        }
    }

    private void Close(bool result)
    {
        Result = result;
        DismissDialog?.Invoke();
    }
}
