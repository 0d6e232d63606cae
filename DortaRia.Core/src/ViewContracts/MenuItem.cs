/*
 * Describes one navigation menu entry with a title, either a numeric icon or an icon image name,
 * and an action that runs when its command executes while the entry is enabled; changes to the
 * enabled state are announced on the UI thread.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using MvvmCross.Commands;
using DortaRia.Core.ViewContracts.Utils;

namespace DortaRia.Core.ViewContracts
{
    public class MenuItem : INotifyPropertyChanged
    {
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public string Title { get; set; }
        public int Icon { get; }
        public string IconImageName { get; }

        private bool _isEnabled = true;

        private readonly Action _navigationAction;

        /// <summary>
        /// A new command is built on each read, and IsEnabled is checked when it executes, not when
        /// it is created, so a disabled entry silently does nothing.
        /// </summary>
        public IMvxCommand NavigateCommand => new MvxCommand
            (() =>
            {
                if (IsEnabled)
                    _navigationAction?.Invoke();
            }
        );

        public bool IsEnabled
        {
            get { return _isEnabled; }
            set
            {
                _isEnabled = value;
                OnPropertyChanged(nameof(IsEnabled));
            }
        }

        private MenuItem(string title, Action navigationAction)
        {
            _navigationAction = navigationAction;
            Title = title;
        }

        /// <summary>
        /// Only one icon form is set per instance; the other stays 0 or null.
        /// </summary>
        public MenuItem(string title, int icon, Action navigationAction) : this(title, navigationAction)
        {
            Icon = icon;
        }

        public MenuItem(string title, string iconImageName, Action navigationAction) : this(title, navigationAction)
        {
            IconImageName = iconImageName;
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            UI.RunOnUiThread(() => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName)));
        }
    }
}
