// Stands in for MvvmCross 8 core: commands (IMvxCommand, MvxCommand, MvxCommand<T>, MvxAsyncCommand),
// written from the app's calls.
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Microsoft.Extensions.Logging;
using MvvmCross.Binding.Extensions;
using MvvmCross.Logging;

namespace MvvmCross.Commands
{
    public interface IMvxCommand : ICommand
    {
        void RaiseCanExecuteChanged();
        void Execute();
        bool CanExecute();
    }

    public interface IMvxCommand<in T> : IMvxCommand
    {
        void Execute(T parameter);
        bool CanExecute(T parameter);
    }

    public abstract class MvxCommandBase : IMvxCommand
    {
        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// The stub raises the event directly on the calling thread and holds its handlers
        /// strongly. MvvmCross's command base goes through a command helper that by default keeps
        /// only weak references to handlers, and it can marshal the event to the UI thread.
        /// </summary>
        public void RaiseCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);

        public abstract bool CanExecute(object parameter);

        /// <summary>Runs the action only when CanExecute allows it.</summary>
        public abstract void Execute(object parameter);

        public bool CanExecute() => CanExecute(null);

        public void Execute() => Execute(null);
    }

    public class MvxCommand : MvxCommandBase
    {
        private readonly Action _execute;
        private readonly Func<bool> _canExecute;

        public MvxCommand(Action execute, Func<bool> canExecute = null)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
        }

        public override bool CanExecute(object parameter) => _canExecute == null || _canExecute();

        public override void Execute(object parameter)
        {
            if (CanExecute(parameter))
                _execute();
        }
    }

    public class MvxCommand<T> : MvxCommandBase, IMvxCommand<T>
    {
        private readonly Action<T> _execute;
        private readonly Func<T, bool> _canExecute;

        public MvxCommand(Action<T> execute, Func<T, bool> canExecute = null)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
        }

        public bool CanExecute(T parameter) => _canExecute == null || _canExecute(parameter);

        public void Execute(T parameter)
        {
            if (CanExecute(parameter))
                _execute(parameter);
        }

        public override bool CanExecute(object parameter) => CanExecute(Cast(parameter));

        public override void Execute(object parameter) => Execute(Cast(parameter));

        private static T Cast(object parameter) => (T)typeof(T).MakeSafeValue(parameter);
    }

    /// <summary>
    /// Runs an asynchronous action. While it runs, CanExecute is false unless concurrent executions are
    /// allowed; CanExecuteChanged is raised when it starts and ends.
    /// </summary>
    public abstract class MvxAsyncCommandBase : MvxCommandBase
    {
        private readonly bool _allowConcurrentExecutions;
        private int _running;

        protected MvxAsyncCommandBase(bool allowConcurrentExecutions)
        {
            _allowConcurrentExecutions = allowConcurrentExecutions;
        }

        public bool IsRunning => _running > 0;

        protected abstract bool CanExecuteImpl(object parameter);
        protected abstract Task ExecuteImpl(object parameter);

        public override bool CanExecute(object parameter)
            => (_allowConcurrentExecutions || !IsRunning) && CanExecuteImpl(parameter);

        /// <summary>A failure of the action is logged, as nobody awaits it.</summary>
        public override void Execute(object parameter)
            => ExecuteAsync(parameter).ContinueWith(
                t => MvxLogHost.Default?.LogError(t.Exception, "MvxAsyncCommand failed"),
                TaskContinuationOptions.OnlyOnFaulted);

        public async Task ExecuteAsync(object parameter = null)
        {
            if (!CanExecute(parameter))
                return;
            System.Threading.Interlocked.Increment(ref _running);
            RaiseCanExecuteChanged();
            try
            {
                await ExecuteImpl(parameter).ConfigureAwait(true);
            }
            finally
            {
                System.Threading.Interlocked.Decrement(ref _running);
                RaiseCanExecuteChanged();
            }
        }
    }

    public class MvxAsyncCommand : MvxAsyncCommandBase
    {
        private readonly Func<Task> _execute;
        private readonly Func<bool> _canExecute;

        public MvxAsyncCommand(Func<Task> execute, Func<bool> canExecute = null, bool allowConcurrentExecutions = false)
            : base(allowConcurrentExecutions)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
        }

        protected override bool CanExecuteImpl(object parameter) => _canExecute == null || _canExecute();
        protected override Task ExecuteImpl(object parameter) => _execute();
    }

    public class MvxAsyncCommand<T> : MvxAsyncCommandBase, IMvxCommand<T>
    {
        private readonly Func<T, Task> _execute;
        private readonly Func<T, bool> _canExecute;

        public MvxAsyncCommand(Func<T, Task> execute, Func<T, bool> canExecute = null, bool allowConcurrentExecutions = false)
            : base(allowConcurrentExecutions)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
        }

        public bool CanExecute(T parameter) => CanExecute((object)parameter);
        public void Execute(T parameter) => Execute((object)parameter);

        protected override bool CanExecuteImpl(object parameter) => _canExecute == null || _canExecute(Cast(parameter));
        protected override Task ExecuteImpl(object parameter) => _execute(Cast(parameter));

        private static T Cast(object parameter) => (T)typeof(T).MakeSafeValue(parameter);
    }
}
