using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace DortaRia.Core.ViewContracts.Data.EditableDataFields
{
    /// <summary>
    /// Group of fields; the group is valid only when every field is valid, and an empty list counts
    /// as valid.
    /// </summary>
    public class EditableDataFieldList : List<EditableDataField>, INotifyPropertyChanged
    {
        public int Id { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// Computed on every read; fields raise no notification here, so a caller has to call
        /// NotifyValidityChange.
        /// </summary>
        public bool AllDataFieldsValid => this.All(f => f.IsValid);

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Notify event listener that some field of the list might have changed the validity
        /// state. Because we can not check if one of the fields has changed its validity state
        /// we give the group at the maximum of the validity state update frequency the chance
        /// to rebind.
        /// </summary>
        public void NotifyValidityChange()
        {
            OnPropertyChanged(nameof(AllDataFieldsValid));
        }
    }
}
