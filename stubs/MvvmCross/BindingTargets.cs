// Stands in for MvvmCross 8 core binding: binding modes and log, value helpers, target bindings and their
// factory registry; written from the app's calls (custom target bindings, MvxCustomBindingFactory, registry).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows.Input;
using Microsoft.Extensions.Logging;
using MvvmCross.Base;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.Bindings;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Extensions;
using MvvmCross.Converters;
using MvvmCross.Logging;

namespace MvvmCross.Binding
{
    public enum MvxBindingMode
    {
        Default,
        TwoWay,
        OneWay,
        OneTime,
        OneWayToSource
    }

    public static class MvxBindingLog
    {
        public static void Trace(string message, params object[] args) => Log(LogLevel.Trace, message, args);
        public static void Warning(string message, params object[] args) => Log(LogLevel.Warning, message, args);
        public static void Error(string message, params object[] args) => Log(LogLevel.Error, message, args);

        private static void Log(LogLevel level, string message, object[] args)
            => MvxLogHost.GetLog("MvxBind")?.Log(level, args.Length == 0 ? message : string.Format(message, args));
    }
}

namespace MvvmCross.Binding.Attributes
{
    /// <summary>The property is set to null when its binding is cleared.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class MvxSetToNullAfterBindingAttribute : Attribute
    {
    }
}

namespace MvvmCross.Binding.Extensions
{
    public static class MvxBindingExtensions
    {
        public static int Count(this IEnumerable enumerable)
        {
            if (enumerable is ICollection collection)
                return collection.Count;
            var count = 0;
            var enumerator = enumerable.GetEnumerator();
            while (enumerator.MoveNext())
                count++;
            return count;
        }

        /// <summary>
        /// The value as the given type where it can be converted (null gives the type's default, numbers and text
        /// are changed over, enums parsed); otherwise the value unchanged.
        /// </summary>
        public static object MakeSafeValue(this Type type, object value)
        {
            if (value == MvxBindingConstant.UnsetValue)
                value = null;
            if (type == null || type == typeof(object))
                return value;
            var underlying = Nullable.GetUnderlyingType(type);
            if (value == null || (underlying != null && value is string s && string.IsNullOrWhiteSpace(s)))
                return type.IsValueType && underlying == null ? Activator.CreateInstance(type) : null;
            if (type.IsInstanceOfType(value))
                return value;
            underlying ??= type;
            if (underlying == typeof(string))
                return Convert.ToString(value, CultureInfo.CurrentCulture);
            try
            {
                if (underlying.IsEnum)
                    return value is string text ? Enum.Parse(underlying, text, true) : Enum.ToObject(underlying, value);
                if (value is IConvertible)
                    return Convert.ChangeType(value, underlying, CultureInfo.CurrentCulture);
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException || e is ArgumentException)
            {
            }
            return value;
        }

        /// <summary>The public instance property of that name declared nearest to the type (a `new` property wins).</summary>
        public static PropertyInfo FindBindableProperty(this Type type, string name)
        {
            for (var t = type; t != null; t = t.BaseType)
            {
                var property = t.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(p => p.Name == name && p.GetIndexParameters().Length == 0);
                if (property != null)
                    return property;
            }
            return null;
        }

        /// <summary>Runs the action on the UI thread when a dispatcher is registered and this is not it.</summary>
        internal static void RunOnMainThread(Action action)
        {
            if (Mvx.IoCProvider.TryResolve<IMvxMainThreadAsyncDispatcher>(out var dispatcher) && !dispatcher.IsOnMainThread)
                dispatcher.ExecuteOnMainThreadAsync(action);
            else
                action();
        }

        /// <summary>A handler of any void event delegate type that calls the action.</summary>
        internal static Delegate CreateHandler(Type handlerType, Action action)
        {
            var parameters = handlerType.GetMethod("Invoke").GetParameters()
                .Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
            return Expression.Lambda(handlerType, Expression.Invoke(Expression.Constant(action)), parameters).Compile();
        }
    }
}

namespace MvvmCross.Binding.Bindings
{
    public abstract class MvxBinding : IDisposable
    {
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool isDisposing)
        {
        }
    }
}

namespace MvvmCross.Binding.Bindings.Target
{
    public class MvxTargetChangedEventArgs : EventArgs
    {
        public MvxTargetChangedEventArgs(object value)
        {
            Value = value;
        }

        public object Value { get; }
    }

    public interface IMvxTargetBinding : IDisposable
    {
        Type TargetValueType { get; }
        MvxBindingMode DefaultMode { get; }
        void SetValue(object value);
        /// <summary>Called when values are to flow from the target back to the source.</summary>
        void SubscribeToEvents();
        event EventHandler<MvxTargetChangedEventArgs> ValueChanged;
    }

    public abstract class MvxTargetBinding : MvxBinding, IMvxTargetBinding
    {
        protected MvxTargetBinding(object target)
        {
            Target = target;
        }

        public object Target { get; }
        public abstract Type TargetValueType { get; }
        public virtual MvxBindingMode DefaultMode => MvxBindingMode.OneWay;
        public event EventHandler<MvxTargetChangedEventArgs> ValueChanged;

        public virtual void SubscribeToEvents()
        {
        }

        public abstract void SetValue(object value);

        protected virtual void FireValueChanged(object newValue) => ValueChanged?.Invoke(this, new MvxTargetChangedEventArgs(newValue));
    }

    /// <summary>Converts the value to TargetValueType before handing it to SetValueImpl.</summary>
    public abstract class MvxConvertingTargetBinding : MvxTargetBinding
    {
        protected MvxConvertingTargetBinding(object target) : base(target)
        {
        }

        public override void SetValue(object value)
        {
            var target = Target;
            if (target != null)
                SetValueImpl(target, TargetValueType.MakeSafeValue(value));
        }

        protected abstract void SetValueImpl(object target, object value);
    }

    /// <summary>
    /// Binds a public settable property of any target. With an event named after it plus Changed/Change the
    /// binding is two-way by default. A property marked [MvxSetToNullAfterBinding] is set to null on dispose.
    /// </summary>
    public class MvxPropertyInfoTargetBinding : MvxConvertingTargetBinding
    {
        private readonly PropertyInfo _property;
        private readonly EventInfo _changed;
        private Delegate _handler;

        public MvxPropertyInfoTargetBinding(object target, PropertyInfo property) : base(target)
        {
            _property = property;
            _changed = target.GetType().GetEvent(property.Name + "Changed") ?? target.GetType().GetEvent(property.Name + "Change");
        }

        public override Type TargetValueType => _property.PropertyType;
        public override MvxBindingMode DefaultMode => _changed != null ? MvxBindingMode.TwoWay : MvxBindingMode.OneWay;

        protected override void SetValueImpl(object target, object value) => _property.SetValue(target, value);

        public override void SubscribeToEvents()
        {
            if (_changed == null || _handler != null)
                return;
            _handler = MvxBindingExtensions.CreateHandler(_changed.EventHandlerType, () => FireValueChanged(_property.GetValue(Target)));
            _changed.AddEventHandler(Target, _handler);
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                if (_handler != null)
                    _changed.RemoveEventHandler(Target, _handler);
                _handler = null;
                if (_property.IsDefined(typeof(MvxSetToNullAfterBindingAttribute), true))
                    _property.SetValue(Target, null);
            }
            base.Dispose(isDisposing);
        }
    }

    /// <summary>
    /// Binds an event of the target (e.g. Click) to a command: the event runs the command when it can execute.
    /// For Click, a bool Enabled property of the target follows the command's CanExecute.
    /// </summary>
    public class MvxEventCommandTargetBinding : MvxTargetBinding
    {
        private readonly EventInfo _event;
        private readonly Delegate _handler;
        private readonly PropertyInfo _enabled;
        private ICommand _command;

        public MvxEventCommandTargetBinding(object target, EventInfo targetEvent) : base(target)
        {
            _event = targetEvent;
            _handler = MvxBindingExtensions.CreateHandler(targetEvent.EventHandlerType, Run);
            _event.AddEventHandler(target, _handler);
            var enabled = targetEvent.Name == "Click" ? target.GetType().FindBindableProperty("Enabled") : null;
            _enabled = enabled?.PropertyType == typeof(bool) && enabled.SetMethod?.IsPublic == true ? enabled : null;
        }

        public override Type TargetValueType => typeof(ICommand);

        public override void SetValue(object value)
        {
            if (_command != null)
                _command.CanExecuteChanged -= OnCanExecuteChanged;
            _command = value as ICommand;
            if (_command != null)
                _command.CanExecuteChanged += OnCanExecuteChanged;
            OnCanExecuteChanged(this, EventArgs.Empty);
        }

        private void OnCanExecuteChanged(object sender, EventArgs e)
        {
            if (_enabled == null)
                return;
            var command = _command;
            MvxBindingExtensions.RunOnMainThread(() => _enabled.SetValue(Target, command != null && command.CanExecute(null)));
        }

        private void Run()
        {
            var command = _command;
            if (command != null && command.CanExecute(null))
                command.Execute(null);
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                _event.RemoveEventHandler(Target, _handler);
                if (_command != null)
                    _command.CanExecuteChanged -= OnCanExecuteChanged;
            }
            base.Dispose(isDisposing);
        }
    }
}

namespace MvvmCross.Binding.Bindings.Target.Construction
{
    public interface IMvxTargetBindingFactory
    {
        /// <summary>A binding for the named target property or event, or null when there is none.</summary>
        IMvxTargetBinding CreateBinding(object target, string targetName);
    }

    public interface IMvxPluginTargetBindingFactory
    {
        Type TargetType { get; }
        string TargetName { get; }
        IMvxTargetBinding CreateBinding(object target, string targetName);
    }

    public interface IMvxTargetBindingFactoryRegistry : IMvxTargetBindingFactory
    {
        void RegisterFactory(IMvxPluginTargetBindingFactory factory);
    }

    public class MvxCustomBindingFactory<TTarget> : IMvxPluginTargetBindingFactory where TTarget : class
    {
        private readonly Func<TTarget, IMvxTargetBinding> _targetBindingCreator;

        public MvxCustomBindingFactory(string targetName, Func<TTarget, IMvxTargetBinding> targetBindingCreator)
        {
            TargetName = targetName;
            _targetBindingCreator = targetBindingCreator;
        }

        public Type TargetType => typeof(TTarget);
        public string TargetName { get; }

        public IMvxTargetBinding CreateBinding(object target, string targetName) => _targetBindingCreator((TTarget)target);
    }

    /// <summary>
    /// Picks, among the factories registered for the name whose type the target is, the one for the most derived
    /// type; a later registration for the same type and name replaces the earlier one. Without a factory, a public
    /// event of that name binds to a command and a public settable property binds by reflection.
    /// </summary>
    public class MvxTargetBindingFactoryRegistry : IMvxTargetBindingFactoryRegistry
    {
        private readonly List<IMvxPluginTargetBindingFactory> _factories = new List<IMvxPluginTargetBindingFactory>();

        public void RegisterFactory(IMvxPluginTargetBindingFactory factory)
        {
            lock (_factories)
            {
                _factories.RemoveAll(f => f.TargetType == factory.TargetType && f.TargetName == factory.TargetName);
                _factories.Add(factory);
            }
        }

        public IMvxTargetBinding CreateBinding(object target, string targetName)
        {
            if (target == null)
                return null;
            IMvxPluginTargetBindingFactory best = null;
            lock (_factories)
                foreach (var factory in _factories.Where(f => f.TargetName == targetName && f.TargetType.IsInstanceOfType(target)))
                    if (best == null || best.TargetType.IsAssignableFrom(factory.TargetType))
                        best = factory;
            if (best != null)
                return best.CreateBinding(target, targetName);

            var targetEvent = target.GetType().GetEvent(targetName);
            if (targetEvent != null)
                return new MvxEventCommandTargetBinding(target, targetEvent);
            var property = target.GetType().FindBindableProperty(targetName);
            return property?.SetMethod?.IsPublic == true ? new MvxPropertyInfoTargetBinding(target, property) : null;
        }
    }
}
