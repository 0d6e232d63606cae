using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace DortaRia.Core.Utils
{
    /// <summary>
    /// An observable collection that may be changed from any thread: its change notifications are
    /// raised on the UI thread, where the views bound to it listen.
    /// </summary>
    public class UiSafeObservableCollection<T> : ObservableCollection<T>
    {
        public UiSafeObservableCollection()
        {
        }

        public UiSafeObservableCollection(IEnumerable<T> items) : base(items)
        {
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (UI.CurrentThreadIsUiThread())
                base.OnCollectionChanged(e);
            else
                UI.RunOnUiThread(() => base.OnCollectionChanged(e));
        }

        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (UI.CurrentThreadIsUiThread())
                base.OnPropertyChanged(e);
            else
                UI.RunOnUiThread(() => base.OnPropertyChanged(e));
        }
    }
}
