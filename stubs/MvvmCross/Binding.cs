// Stands in for MvvmCross 8 core binding: MvxBind text parsing, source paths, the binding that joins a
// source path to a target binding, binding contexts; written from the app's calls (binding contexts,
// ClearAllBindings, converters named in bindings).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using MvvmCross.Binding.Bindings.Source;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Binding.Extensions;
using MvvmCross.Converters;

namespace MvvmCross.Binding.Bindings
{
    /// <summary>
    /// One binding of an MvxBind text: "Target Source.Path, Converter=Name, ConverterParameter=x, FallbackValue=y,
    /// Mode=TwoWay"; several are joined with ';'. A missing path or "." binds the data context itself. Parameter
    /// and fallback values: quoted text is a string, true/false a bool, a whole number a long, another number a
    /// double, null is null, anything else a string. Of Tibet's function calls the source may be Format('format', Path)
    /// (the path's value put into the format) or Converter(Path, ParameterPath) (a converter called with the path's
    /// value and the other path's value as its parameter; a change of either updates the target).
    /// </summary>
    public class MvxBindingDescription
    {
        public string TargetName { get; set; }
        public string SourcePath { get; set; }
        public IMvxValueConverter Converter { get; set; }
        public object ConverterParameter { get; set; }
        public string ParameterPath { get; set; }
        public object FallbackValue { get; set; }
        public MvxBindingMode Mode { get; set; }

        public static IList<MvxBindingDescription> Parse(string text, Func<string, IMvxValueConverter> findConverter)
        {
            var result = new List<MvxBindingDescription>();
            foreach (var part in Split(text ?? "", ';').Where(p => p.Trim().Length > 0))
            {
                var items = Split(part, ',');
                var head = items[0].Trim();
                var space = head.IndexOfAny(new[] { ' ', '\t', '\r', '\n' });
                var description = new MvxBindingDescription
                {
                    TargetName = space < 0 ? head : head.Substring(0, space),
                    SourcePath = space < 0 ? "" : head.Substring(space).Trim()
                };
                var call = Regex.Match(description.SourcePath, @"^(\w+)\s*\((.*)\)$", RegexOptions.Singleline);
                if (call.Success)
                {
                    var args = Split(call.Groups[2].Value, ',').Select(a => a.Trim()).ToList();
                    if (call.Groups[1].Value == "Format")
                    {
                        description.Converter = new MvxFormatConverter();
                        description.ConverterParameter = Unquote(args[0]);
                        // In MvvmCross, Tibet's Format takes the format and any number of values.
                        // Here only the first value after the format is bound. Further arguments
                        // are ignored, and a call with no argument after the format has no
                        // args[1].
                        description.SourcePath = args[1];
                    }
                    else
                    {
                        description.Converter = findConverter(call.Groups[1].Value);
                        if (description.Converter == null)
                            MvxBindingLog.Warning("Converter {0} not found", call.Groups[1].Value);
                        description.SourcePath = args[0];
                        // The second argument is always taken as a source path here, never as a
                        // literal. In MvvmCross, a Tibet converter call can also take a quoted
                        // literal as its parameter.
                        description.ParameterPath = args.Count > 1 ? args[1] : null;
                    }
                }
                foreach (var item in items.Skip(1))
                {
                    var eq = item.IndexOf('=');
                    var key = eq < 0 ? item.Trim() : item.Substring(0, eq).Trim();
                    var value = eq < 0 ? "" : item.Substring(eq + 1).Trim();
                    switch (key)
                    {
                        case "Converter":
                            description.Converter = findConverter(Unquote(value));
                            if (description.Converter == null)
                                MvxBindingLog.Warning("Converter {0} not found", value);
                            break;
                        case "ConverterParameter":
                            description.ConverterParameter = ParseLiteral(value);
                            break;
                        case "FallbackValue":
                            description.FallbackValue = ParseLiteral(value);
                            break;
                        case "Mode":
                            if (Enum.TryParse<MvxBindingMode>(value, true, out var mode))
                                description.Mode = mode;
                            else
                                MvxBindingLog.Warning("Unknown binding mode {0}", value);
                            break;
                        case "Path":
                            description.SourcePath = Unquote(value);
                            break;
                        default:
                            MvxBindingLog.Warning("Unknown binding option {0} in '{1}'", key, part.Trim());
                            break;
                    }
                }
                if (description.SourcePath == ".")
                    description.SourcePath = "";
                result.Add(description);
            }
            return result;
        }

        private static List<string> Split(string text, char separator)
        {
            var parts = new List<string>();
            var current = new StringBuilder();
            char quote = '\0';
            var depth = 0;
            foreach (var c in text)
            {
                if (quote != '\0')
                {
                    if (c == quote)
                        quote = '\0';
                }
                else if (c == '\'' || c == '"')
                    quote = c;
                else if (c == '(' || c == ')')
                    depth += c == '(' ? 1 : -1;
                else if (c == separator && depth == 0)
                {
                    parts.Add(current.ToString());
                    current.Clear();
                    continue;
                }
                current.Append(c);
            }
            parts.Add(current.ToString());
            return parts;
        }

        private static bool IsQuoted(string value)
            => value.Length >= 2 && (value[0] == '\'' || value[0] == '"') && value[^1] == value[0];

        private static string Unquote(string value) => IsQuoted(value) ? value.Substring(1, value.Length - 2) : value;

        private static object ParseLiteral(string value)
        {
            if (IsQuoted(value))
                return Unquote(value);
            if (value == "null")
                return null;
            if (bool.TryParse(value, out var flag))
                return flag;
            if (long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var whole))
                return whole;
            if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out var number))
                return number;
            return value;
        }

        /// <summary>Tibet's Format: string.Format of the format (the parameter) with the value.</summary>
        private sealed class MvxFormatConverter : MvxValueConverter
        {
            public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
                => string.Format((string)parameter, value);
        }
    }

    public interface IMvxUpdateableBinding : IDisposable
    {
        object DataContext { get; set; }
    }

    /// <summary>
    /// Joins a source path of the data context to a target binding. The mode (the description's, else the target
    /// binding's default) decides the flow: OneWay/TwoWay follow source changes, OneTime sets once, TwoWay and
    /// OneWayToSource write target changes back through the converter. Values reach the target on the UI thread
    /// when a dispatcher is registered; failures are logged, not thrown.
    /// </summary>
    public class MvxFullBinding : MvxBinding, IMvxUpdateableBinding
    {
        private readonly MvxBindingDescription _description;
        private readonly IMvxTargetBinding _target;
        private readonly MvxBindingMode _mode;
        private MvxSourcePathObserver _source;
        private MvxSourcePathObserver _parameter;
        private object _dataContext;
        private bool _updatingTarget;

        public MvxFullBinding(MvxBindingDescription description, IMvxTargetBinding target, object dataContext)
        {
            _description = description;
            _target = target;
            _mode = description.Mode == MvxBindingMode.Default ? target.DefaultMode : description.Mode;
            if (_mode == MvxBindingMode.TwoWay || _mode == MvxBindingMode.OneWayToSource)
            {
                _target.ValueChanged += OnTargetValueChanged;
                _target.SubscribeToEvents();
            }
            DataContext = dataContext;
        }

        public object DataContext
        {
            get => _dataContext;
            set
            {
                _source?.Dispose();
                _parameter?.Dispose();
                _dataContext = value;
                _source = new MvxSourcePathObserver(value, _description.SourcePath);
                _parameter = _description.ParameterPath == null ? null : new MvxSourcePathObserver(value, _description.ParameterPath);
                if (_mode == MvxBindingMode.OneWay || _mode == MvxBindingMode.TwoWay)
                {
                    _source.Changed += (s, e) => UpdateTarget();
                    if (_parameter != null)
                        _parameter.Changed += (s, e) => UpdateTarget();
                }
                if (_mode != MvxBindingMode.OneWayToSource)
                    UpdateTarget();
            }
        }

        private void UpdateTarget()
        {
            object value;
            try
            {
                value = _source.Value;
                if (value != MvxBindingConstant.UnsetValue && _description.Converter != null)
                    value = _description.Converter.Convert(value, _target.TargetValueType, _parameter != null ? _parameter.Value : _description.ConverterParameter, CultureInfo.CurrentUICulture);
                if (value == MvxBindingConstant.UnsetValue)
                    value = _description.FallbackValue;
            }
            catch (Exception e)
            {
                MvxBindingLog.Error("Binding {0} {1}: reading the source failed: {2}", _description.TargetName, _description.SourcePath, e);
                return;
            }

            MvxBindingExtensions.RunOnMainThread(() =>
            {
                _updatingTarget = true;
                try
                {
                    _target.SetValue(value);
                }
                catch (Exception e)
                {
                    MvxBindingLog.Error("Binding {0} {1}: setting the target failed: {2}", _description.TargetName, _description.SourcePath, e);
                }
                finally
                {
                    _updatingTarget = false;
                }
            });
        }

        private void OnTargetValueChanged(object sender, MvxTargetChangedEventArgs e)
        {
            if (_updatingTarget)
                return;
            try
            {
                var value = e.Value;
                if (_description.Converter != null)
                    value = _description.Converter.ConvertBack(value, _source.ValueType, _description.ConverterParameter, CultureInfo.CurrentUICulture);
                if (value != MvxBindingConstant.UnsetValue)
                    _source.TrySetValue(value);
            }
            catch (Exception ex)
            {
                MvxBindingLog.Error("Binding {0} {1}: writing the source failed: {2}", _description.TargetName, _description.SourcePath, ex);
            }
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                _source?.Dispose();
                _parameter?.Dispose();
                _target.ValueChanged -= OnTargetValueChanged;
                _target.Dispose();
            }
            base.Dispose(isDisposing);
        }
    }
}

namespace MvvmCross.Binding.Bindings.Source
{
    /// <summary>
    /// Follows a dotted property path from a source object, listening to INotifyPropertyChanged at every step:
    /// a change anywhere on the path re-reads what lies below it and raises Changed. A broken path reads as
    /// MvxBindingConstant.UnsetValue.
    /// </summary>
    public sealed class MvxSourcePathObserver : IDisposable
    {
        private readonly object _root;
        private readonly string[] _names;
        private readonly object[] _holders;

        public MvxSourcePathObserver(object source, string path)
        {
            _root = source;
            // The path is split only at dots, and each step is read as a plain property name.
            // Indexed steps such as Items[0], which MvvmCross source paths accept, are not
            // followed as indexes here.
            _names = string.IsNullOrWhiteSpace(path) ? Array.Empty<string>() : path.Split('.').Select(p => p.Trim()).ToArray();
            _holders = new object[_names.Length];
            AttachFrom(0, source);
        }

        public event EventHandler Changed;

        public object Value
        {
            get
            {
                if (_names.Length == 0)
                    return _root;
                var holder = _holders[^1];
                var property = holder?.GetType().FindBindableProperty(_names[^1]);
                return property == null ? MvxBindingConstant.UnsetValue : Read(property, holder);
            }
        }

        public Type ValueType
            => _names.Length == 0 ? _root?.GetType() ?? typeof(object)
                : _holders[^1]?.GetType().FindBindableProperty(_names[^1])?.PropertyType ?? typeof(object);

        /// <summary>Writes the last property of the path; false when it is missing or has no public setter.</summary>
        public bool TrySetValue(object value)
        {
            if (_names.Length == 0)
                return false;
            var holder = _holders[^1];
            var property = holder?.GetType().FindBindableProperty(_names[^1]);
            if (property?.SetMethod?.IsPublic != true)
                return false;
            property.SetValue(holder, property.PropertyType.MakeSafeValue(value));
            return true;
        }

        /// <summary>A getter that throws reads as UnsetValue, as in MvvmCross.</summary>
        private static object Read(System.Reflection.PropertyInfo property, object holder)
        {
            try { return property.GetValue(holder); }
            catch (System.Reflection.TargetInvocationException) { return MvxBindingConstant.UnsetValue; }
        }

        private void AttachFrom(int level, object obj)
        {
            for (var i = level; i < _names.Length; i++)
            {
                if (_holders[i] is INotifyPropertyChanged old)
                    old.PropertyChanged -= OnPropertyChanged;
                _holders[i] = obj;
                if (obj is INotifyPropertyChanged observed)
                    observed.PropertyChanged += OnPropertyChanged;
                obj = obj?.GetType().FindBindableProperty(_names[i]) is { } p ? Read(p, obj) : null;
            }
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            for (var i = 0; i < _names.Length; i++)
            {
                if (!ReferenceEquals(_holders[i], sender) || (!string.IsNullOrEmpty(e.PropertyName) && e.PropertyName != _names[i]))
                    continue;
                if (i + 1 < _names.Length)
                    AttachFrom(i + 1, sender.GetType().FindBindableProperty(_names[i])?.GetValue(sender));
                Changed?.Invoke(this, EventArgs.Empty);
                return;
            }
        }

        public void Dispose()
        {
            for (var i = 0; i < _holders.Length; i++)
            {
                if (_holders[i] is INotifyPropertyChanged observed)
                    observed.PropertyChanged -= OnPropertyChanged;
                _holders[i] = null;
            }
            Changed = null;
        }
    }
}

namespace MvvmCross.Binding.BindingContext
{
    using MvvmCross.Binding.Bindings;

    public interface IMvxBindingContextOwner
    {
        IMvxBindingContext BindingContext { get; set; }
    }

    /// <summary>
    /// MvvmCross's binding context interface has more members than these, such as DelayBind. This
    /// stub offers only the data context, its change event and the registering and clearing of
    /// bindings.
    /// </summary>
    public interface IMvxBindingContext
    {
        object DataContext { get; set; }
        event EventHandler DataContextChanged;
        void RegisterBinding(object target, IMvxUpdateableBinding binding);
        void ClearBindings(object target);
        void ClearAllBindings();
    }

    /// <summary>Holds a view's data context and bindings; a new data context is handed to every binding.</summary>
    public class MvxBindingContext : IMvxBindingContext
    {
        private readonly List<(object Target, IMvxUpdateableBinding Binding)> _bindings = new List<(object, IMvxUpdateableBinding)>();
        private object _dataContext;

        public MvxBindingContext(object dataContext = null)
        {
            _dataContext = dataContext;
        }

        public event EventHandler DataContextChanged;

        public object DataContext
        {
            get => _dataContext;
            set
            {
                if (ReferenceEquals(_dataContext, value))
                    return;
                _dataContext = value;
                foreach (var entry in Snapshot())
                    entry.Binding.DataContext = value;
                DataContextChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Binds the target by an MvxBind text against the data context: converters are looked up in the registered
        /// IMvxValueConverterRegistry, target bindings come from the registered IMvxTargetBindingFactoryRegistry.
        /// A binding whose target has no such property or event is logged and left out.
        /// </summary>
        public IList<IMvxUpdateableBinding> CreateBindings(object target, string bindingText)
        {
            var ioc = Mvx.IoCProvider;
            var factory = ioc.TryResolve<IMvxTargetBindingFactoryRegistry>(out var registry) ? registry : new MvxTargetBindingFactoryRegistry();
            ioc.TryResolve<IMvxValueConverterRegistry>(out var converters);
            var created = new List<IMvxUpdateableBinding>();
            foreach (var description in MvxBindingDescription.Parse(bindingText, name => converters?.Find(name)))
            {
                var targetBinding = factory.CreateBinding(target, description.TargetName);
                if (targetBinding == null)
                {
                    MvxBindingLog.Warning("No binding target {0} on {1}", description.TargetName, target?.GetType().Name);
                    continue;
                }
                var binding = new MvxFullBinding(description, targetBinding, DataContext);
                RegisterBinding(target, binding);
                created.Add(binding);
            }
            return created;
        }

        public void RegisterBinding(object target, IMvxUpdateableBinding binding)
        {
            lock (_bindings)
                _bindings.Add((target, binding));
        }

        public void ClearBindings(object target) => Clear(e => ReferenceEquals(e.Target, target));

        public void ClearAllBindings() => Clear(e => true);

        private void Clear(Func<(object Target, IMvxUpdateableBinding Binding), bool> which)
        {
            List<(object Target, IMvxUpdateableBinding Binding)> removed;
            lock (_bindings)
            {
                removed = _bindings.Where(which).ToList();
                _bindings.RemoveAll(e => removed.Contains(e));
            }
            foreach (var entry in removed)
                entry.Binding.Dispose();
        }

        private List<(object Target, IMvxUpdateableBinding Binding)> Snapshot()
        {
            lock (_bindings)
                return _bindings.ToList();
        }
    }

    public static class MvxBindingContextOwnerExtensions
    {
        public static void ClearAllBindings(this IMvxBindingContextOwner owner) => owner?.BindingContext?.ClearAllBindings();
    }

    /// <summary>Only constructed by the app (CreateBindingSet); all its bindings are in layouts.</summary>
    public class MvxFluentBindingDescriptionSet<TOwningTarget, TSource> where TOwningTarget : class where TSource : class
    {
        /// <summary>
        /// MvvmCross's set has Bind and Apply for building fluent bindings. This stub only stores
        /// the owner, so creating one binds nothing.
        /// </summary>
        public MvxFluentBindingDescriptionSet(TOwningTarget bindingContextOwner)
        {
            BindingContextOwner = bindingContextOwner;
        }

        protected TOwningTarget BindingContextOwner { get; }
    }
}
