/*
 * Assessment screen contract with observable tabs and the fields of the current section, the
 * assessment name and cancel with its enabled flag. OnSelectedTabChanged is raised as a plain
 * Action.
 */
using System.Collections.ObjectModel;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Data.EditableDataFields;
using DortaRia.Core.ViewContracts.Utils;

namespace DortaRia.Core.ViewContracts
{
    public interface IAssessmentViewModel : IPlayButtonLayout, IViewModel
    {
        ObservableCollection<EditableDataField> CurrentSectionShownFields { get; }
        ObservableCollection<TabControlItem> Tabs { get; }

        string AssessmentName { get; }

        bool CancelEnabled { get; }

        void Cancel();
        event System.Action OnSelectedTabChanged;
    }
}
