using DortaRia.Common.MobileLogging;
using DortaRia.Core.Forms;
using MvvmCross.Commands;

namespace DortaRia.Core
{
    /// <summary>
    /// A command whose action runs on a worker thread while the waiting dialog is up
    /// (UI.RunWhileShowingWaitDialog). A second tap while the action still runs is ignored, so a
    /// double tap cannot start it twice.
    /// </summary>
    public class MvxCommandWithWaitDialog : MvxCommandBase
    {
        private readonly Action _execute;
        private readonly Func<bool> _canExecute;
        private readonly string _waitMessage;
        private readonly TimeSpan _minimumInterval;
        private int _running;
        private DateTime _lastStart = DateTime.MinValue;

        public MvxCommandWithWaitDialog(Action execute, Func<bool> canExecute = null)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
        }

        /// <summary>The name appears in the log when the action fails.</summary>
        public MvxCommandWithWaitDialog(Action execute, string name) : this(execute)
        {
            Name = name;
        }

        /// <summary>The message is shown in the status bar while the action runs.</summary>
        public MvxCommandWithWaitDialog(Action execute, Func<bool> canExecute, string waitMessage) : this(execute, canExecute)
        {
            _waitMessage = waitMessage;
        }

        /// <summary>
        /// Taps within minimumSecondsBetweenExecutions after a start are ignored too (for commands
        /// that toggle a state).
        /// </summary>
        public MvxCommandWithWaitDialog(Action execute, Func<bool> canExecute, int minimumSecondsBetweenExecutions) : this(execute, canExecute)
        {
            _minimumInterval = TimeSpan.FromSeconds(Math.Max(0, minimumSecondsBetweenExecutions));
        }

        public string Name { get; }

        public bool IsRunning => Volatile.Read(ref _running) != 0;

        public override bool CanExecute(object parameter) => _canExecute == null || _canExecute();

        public override void Execute(object parameter)
        {
            if (!CanExecute(parameter))
                return;
            if (DateTime.UtcNow - _lastStart < _minimumInterval)
                return;
            if (Interlocked.CompareExchange(ref _running, 1, 0) != 0)
                return;
            _lastStart = DateTime.UtcNow;
            RaiseCanExecuteChanged();

            if (_waitMessage != null && UI.TryResolve(out IStatusBarNotify statusBar))
                statusBar.SetStatusText(_waitMessage);

            UI.RunWhileShowingWaitDialog(() =>
            {
                try
                {
                    _execute();
                }
                catch (Exception e)
                {
                    Log.Error(e, $"Command {Name ?? _execute.Method.Name} failed");
                }
                finally
                {
                    Volatile.Write(ref _running, 0);
                    if (_waitMessage != null && UI.TryResolve(out IStatusBarNotify bar))
                        bar.SetStatusText(string.Empty);
                    RaiseCanExecuteChanged();
                }
            });
        }
    }
}
