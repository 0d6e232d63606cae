/*
 * Runs a bound command when the EditText raises the configured editor action, and afterwards hides
 * the keyboard for Done, Go, Search and Send. The command arrives through SetValue, where the
 * editor-action handler is attached; dispose detaches it.
 */
using Android.Views.InputMethods;
using Android.Widget;
using MvvmCross.Binding;
using MvvmCross.Commands;
using MvvmCross.Platforms.Android.Binding.Target;

namespace DortaRia.Droid.Controls.Bindings {
    public class EditTextImeActionBinding : MvxAndroidTargetBinding {
        protected EditText View => Target as EditText;

        private IMvxCommand _command;
        private readonly ImeAction _action;

        public override System.Type TargetValueType => typeof(IMvxCommand);

        public override MvxBindingMode DefaultMode => MvxBindingMode.OneWay;

        public EditTextImeActionBinding (object target, ImeAction action) : base(target) {
            _action = action;
        }

        /// <summary>
        /// This overrides SetValue directly, so the empty SetValueImpl plays no part. Removing the
        /// handler before adding it keeps a single subscription however often a value is set. A
        /// null value returns early and leaves any existing handler with no command to run.
        /// </summary>
        public override void SetValue (object value) {
            _command = value as IMvxCommand;

            if (_command == null) return;

            View.EditorAction -= View_EditorAction;
            View.EditorAction += View_EditorAction;
        }

        protected override void SetValueImpl (object target, object value) { }

        private void View_EditorAction (object sender, TextView.EditorActionEventArgs editorActionEventArgs) {

            // Marking the event as unhandled lets the EditText's own action processing still run.
            editorActionEventArgs.Handled = false;

            if (editorActionEventArgs.ActionId == _action) {

                _command?.Execute();

                // hide keyboard after execute certain actions
                if (_action == ImeAction.Done || _action == ImeAction.Go || _action == ImeAction.Search || _action == ImeAction.Send) {
                    var imm = (InputMethodManager) View.Context.GetSystemService(global::Android.Content.Context.InputMethodService);
                    imm.HideSoftInputFromWindow(View.WindowToken, 0);
                }
            }
        }

        protected override void Dispose (bool isDisposing) {
            if (isDisposing) {
                var view = View;
                if (view != null) {
                    view.EditorAction -= View_EditorAction;
                }
            }

            base.Dispose(isDisposing);
        }
    }
}
