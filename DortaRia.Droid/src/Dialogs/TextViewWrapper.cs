/*
 * A bindable holder for a text value and an enabled state. Every set raises a property change,
 * even when the value is unchanged. It starts with empty text and enabled.
 */
namespace DortaRia.Droid.Dialogs
{
    using MvvmCross.ViewModels;

    public class TextViewWrapper : MvxNotifyPropertyChanged
    {
        private string _text = "";
        private bool _enabled = true;

        public string Text
        {
            get => _text;
            set
            {
                _text = value;
                RaisePropertyChanged(() => Text);
            }
        }
        public bool Enabled
        {
            get => _enabled;
            set
            {
                _enabled = value;
                RaisePropertyChanged(() => Enabled);
            }
        }
    }
}
