/*
 * One answerable item of a safety check, meant for data binding through INotifyPropertyChanged.
 * Only Checked can change after construction, and each real change raises PropertyChanged, whose
 * name CallerMemberName fills in as Checked.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using DortaRia.Common.DB.Enums;
using DortaRia.Core.FVDB.DBEnum;

namespace DortaRia.Core.FVDB.Helper
{
    /// <summary>One item of a safety check list; Checked is null until the driver answers it.</summary>
    public class SafetyCheckValue : INotifyPropertyChanged
    {
        private bool? _checked;

        public SafetyCheckValue(int id, string text, SafetyState state, SafetyGroup group)
        {
            Id = id;
            Text = text;
            State = state;
            Group = group;
        }

        public int Id { get; }
        public string Text { get; }

        /// <summary>mussEnter: the item must be answered.</summary>
        public SafetyState State { get; }

        public SafetyGroup Group { get; }

        public bool? Checked
        {
            get => _checked;
            set
            {
                // Setting the value it already has, including null to null, raises no event, so
                // bindings are not notified for a change that did not happen.
                if (_checked == value)
                    return;
                _checked = value;
                OnPropertyChanged();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = "") =>
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        public override string ToString() => Text;
    }
}
