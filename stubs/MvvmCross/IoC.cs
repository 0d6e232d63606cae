// Stands in for MvvmCross 8 core: the IoC container (Mvx.IoCProvider, IMvxIoCProvider, CreatableTypes),
// written from the app's calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using MvvmCross.Exceptions;
using MvvmCross.IoC;

namespace MvvmCross
{
    /// <summary>Holds the process-wide container; setup replaces it with the one it creates.</summary>
    public static class Mvx
    {
        private static IMvxIoCProvider _ioCProvider;

        public static IMvxIoCProvider IoCProvider
        {
            get
            {
                if (_ioCProvider == null)
                    System.Threading.Interlocked.CompareExchange(ref _ioCProvider, new MvxIoCContainer(), null);
                return _ioCProvider;
            }
            set => _ioCProvider = value;
        }
    }
}

namespace MvvmCross.Exceptions
{
    public class MvxException : Exception
    {
        public MvxException(string message) : base(message) { }
        public MvxException(Exception innerException, string message) : base(message, innerException) { }
    }
}

namespace MvvmCross.IoC
{
    public interface IMvxIoCProvider
    {
        bool CanResolve<T>();
        bool CanResolve(Type type);
        T Resolve<T>();
        object Resolve(Type type);
        bool TryResolve<T>(out T resolved);
        bool TryResolve(Type type, out object resolved);
        T IoCConstruct<T>();
        object IoCConstruct(Type type);
        /// <summary>Each resolve constructs a new TTo, its constructor arguments resolved from the container.</summary>
        void RegisterType<TFrom, TTo>() where TTo : TFrom;
        void RegisterType(Type tFrom, Type tTo);
        void RegisterType<TInterface>(Func<TInterface> constructor);
        void RegisterSingleton<TInterface>(TInterface theObject);
        /// <summary>Lazy singleton: the constructor runs on the first resolve only.</summary>
        void RegisterSingleton<TInterface>(Func<TInterface> theConstructor);
        void RegisterSingleton(Type tInterface, object theObject);
        void LazyConstructAndRegisterSingleton<TInterface, TType>() where TType : TInterface;
        void ConstructAndRegisterSingleton<TInterface, TType>() where TType : TInterface;
    }

    public class MvxIoCContainer : IMvxIoCProvider
    {
        private readonly Dictionary<Type, Func<object>> _resolvers = new Dictionary<Type, Func<object>>();
        private readonly object _lock = new object();

        public bool CanResolve<T>() => CanResolve(typeof(T));

        public bool CanResolve(Type type)
        {
            lock (_lock)
                return _resolvers.ContainsKey(type);
        }

        public T Resolve<T>() => (T)Resolve(typeof(T));

        public object Resolve(Type type)
        {
            // The stub throws a plain MvxException for an unregistered type. MvvmCross's container
            // throws MvxIoCResolveException, a subclass, so a catch on that subclass never fires
            // here.
            if (!TryGetResolver(type, out var resolver))
                throw new MvxException($"Failed to resolve type {type.FullName}");
            return resolver();
        }

        public bool TryResolve<T>(out T resolved)
        {
            var found = TryResolve(typeof(T), out var obj);
            resolved = found ? (T)obj : default;
            return found;
        }

        public bool TryResolve(Type type, out object resolved)
        {
            resolved = null;
            if (!TryGetResolver(type, out var resolver))
                return false;
            resolved = resolver();
            return true;
        }

        public T IoCConstruct<T>() => (T)IoCConstruct(typeof(T));

        /// <summary>
        /// Uses the public constructor with the most parameters that can all be filled: each one registered
        /// here or optional.
        /// </summary>
        public object IoCConstruct(Type type)
        {
            foreach (var constructor in type.GetConstructors().OrderByDescending(c => c.GetParameters().Length))
            {
                var parameters = constructor.GetParameters();
                if (!parameters.All(p => CanResolve(p.ParameterType) || p.HasDefaultValue))
                    continue;
                var arguments = parameters
                    .Select(p => CanResolve(p.ParameterType) ? Resolve(p.ParameterType) : p.DefaultValue)
                    .ToArray();
                try
                {
                    return constructor.Invoke(arguments);
                }
                catch (TargetInvocationException e)
                {
                    throw new MvxException(e.InnerException, $"Failed to construct {type.FullName}: {e.InnerException?.Message}");
                }
            }
            throw new MvxException($"Failed to construct {type.FullName}: no public constructor whose parameters can all be resolved");
        }

        public void RegisterType<TFrom, TTo>() where TTo : TFrom => RegisterType(typeof(TFrom), typeof(TTo));

        public void RegisterType(Type tFrom, Type tTo) => Set(tFrom, () => IoCConstruct(tTo));

        public void RegisterType<TInterface>(Func<TInterface> constructor) => Set(typeof(TInterface), () => constructor());

        public void RegisterSingleton<TInterface>(TInterface theObject) => RegisterSingleton(typeof(TInterface), theObject);

        public void RegisterSingleton<TInterface>(Func<TInterface> theConstructor)
        {
            var lazy = new Lazy<object>(() => theConstructor());
            Set(typeof(TInterface), () => lazy.Value);
        }

        public void RegisterSingleton(Type tInterface, object theObject) => Set(tInterface, () => theObject);

        public void LazyConstructAndRegisterSingleton<TInterface, TType>() where TType : TInterface
            => RegisterSingleton<TInterface>(() => (TInterface)IoCConstruct(typeof(TType)));

        public void ConstructAndRegisterSingleton<TInterface, TType>() where TType : TInterface
            => RegisterSingleton(typeof(TInterface), IoCConstruct(typeof(TType)));

        private void Set(Type type, Func<object> resolver)
        {
            lock (_lock)
                _resolvers[type] = resolver;
        }

        private bool TryGetResolver(Type type, out Func<object> resolver)
        {
            lock (_lock)
                return _resolvers.TryGetValue(type, out resolver);
        }
    }

    /// <summary>Keeps a type out of the convention scans (CreatableTypes, converter registration by name).</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class MvxUnconventionalAttribute : Attribute
    {
    }

    /// <summary>Only constructed by the app (a linker include); it has nothing further to do here.</summary>
    public class MvxPropertyInjector
    {
    }

    public static class MvxTypeExtensions
    {
        /// <summary>The concrete, public-constructible classes of an assembly, without [MvxUnconventional] ones.</summary>
        public static IEnumerable<Type> CreatableTypes(this Assembly assembly)
        {
            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                types = e.Types.Where(t => t != null).ToArray();
            }

            return types.Where(t => t.IsClass && !t.IsAbstract && !t.ContainsGenericParameters
                                    && t.GetConstructors().Length > 0
                                    && !t.IsDefined(typeof(CompilerGeneratedAttribute), false)
                                    && !t.IsDefined(typeof(MvxUnconventionalAttribute), true));
        }
    }
}
