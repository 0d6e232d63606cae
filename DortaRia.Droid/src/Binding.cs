/*
 * Keeps a TextView and a named string property of a view model in sync in both directions, finding
 * the property by reflection. Text typed into the view is written to the property, and property
 * changes are copied back to the view. A shared flag stops a change that started in the view from
 * being written back into it. A second class only touches events and properties of widget,
 * collection, command and MvvmCross types and holds no state.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Input;

using Android.Text;
using Android.Widget;

using AndroidX.RecyclerView.Widget;

using MvvmCross.DroidX.RecyclerView;
using MvvmCross.IoC;

namespace DortaRia.Droid
{
	public static class Binding
    {
        /// <summary>
        /// The property must be a public, readable and writable string property on the view model's
        /// runtime type; otherwise the initial GetValue call or the cast throws.
        /// </summary>
        public static void ManualBindTextView(string textPropertyName, INotifyPropertyChanged viewModel, TextView textView)
        {
            PropertyInfo propInfo = Binding.FindProperty(textPropertyName, viewModel);
            textView.Text = (string)propInfo.GetValue(viewModel);
            // Captured by both handlers below, so it stays set for exactly as long as a
            // view-originated SetValue is running.
            bool capturedFlag = false;

            textView.TextChanged += (s, e) =>
            {
                // Text is the whole current content of the view, not just the inserted part, so
                // the property always receives the full string.
                string newTextViewValue = e.Text.ToString();
                // Set before SetValue so that a PropertyChanged raised synchronously inside the
                // setter is ignored below. Without it, the text would be written back into the
                // view and raise TextChanged again.
                capturedFlag = true;
                propInfo.SetValue(viewModel, newTextViewValue);
                capturedFlag = false;
            };

            viewModel.PropertyChanged += (s, e) =>
            {
                // Only changes that did not start in the TextChanged handler are pushed to the
                // view.
                if(!capturedFlag)
                {
                    // Notifications for other properties are ignored.
                    if(e.PropertyName == textPropertyName)
                    {
                        textView.Text = (string)propInfo.GetValue(viewModel);
                    }
                }
            };
        }

        private static PropertyInfo FindProperty(string propertyName, object source)
        {
            var type = source.GetType();
            // Lookup is case-sensitive and considers only public properties. It returns null if no
            // property has this name.
            var propInfo = type.GetProperty(propertyName);

            return propInfo;
        }
    }

    /// <summary>
    /// Each method subscribes to an event or reads and writes a property of one type, so those
    /// members are referenced from code. Nothing here is wired to the binding helper above.
    /// </summary>
    public class LinkerPleaseInclude
    {

        public void Include(Button button)
        {
            button.Click += (s, e) => { button.Text = button.Text ?? ""; };
        }

        public void Include(CheckBox checkBox)
        {
            checkBox.CheckedChange += (sender, args) => { checkBox.Checked = !checkBox.Checked; };
        }

        public void Include(Android.Views.View view)
        {
            view.Click += (s, e) => { view.ContentDescription = view.ContentDescription ?? ""; };
            view.Enabled = !view.Enabled;
            view.Focusable = !view.Focusable;
            view.FocusableInTouchMode = !view.FocusableInTouchMode;
        }

        public void Include(TextView text)
        {
            text.TextChanged += (sender, args) => { text.Text = text.Text ?? ""; };
            text.Hint = text.Hint ?? "";
        }

        public void Include(CompoundButton cb)
        {
            cb.CheckedChange += (sender, args) => { cb.Checked = !cb.Checked; };
        }

        public void Include(SeekBar sb)
        {
            sb.ProgressChanged += (sender, args) => { sb.Progress = sb.Progress + 1; };
        }

        public void Include(INotifyCollectionChanged changed)
        {
            changed.CollectionChanged += (s, e) =>
            {
                String.Format("{0}{1}{2}{3}{4}", e.Action, e.NewItems, e.NewStartingIndex, e.OldItems, e.OldStartingIndex);
            };
        }

        public void Include(ICommand command)
        {
            command.CanExecuteChanged += (s, e) => { if (command.CanExecute(null)) command.Execute(null); };
        }

        public void Include(MvxPropertyInjector injector)
        {
            injector = new MvxPropertyInjector();
        }

        public void Include(INotifyPropertyChanged changed)
        {
            changed.PropertyChanged += (sender, e) => { var propertyName = e.PropertyName; };
        }

        public void Include(RecyclerView.ViewHolder viewHolder, MvxRecyclerView list)
        {
            viewHolder.ItemView.Click += (sender, args) => { };
            viewHolder.ItemView.LongClick += (sender, args) => { };
            list.ItemsSource = null;
            list.Click += (sender, args) => { };
        }

        public void Include(Android.Widget.Space s){}

    }
}
