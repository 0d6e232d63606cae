using System.Collections.Concurrent;

namespace DortaRia.Core
{
    /// <summary>
    /// The single instances the database layer shares (active data, settings, company list, …),
    /// kept by the type they are registered under.
    /// </summary>
    public static class FvRegistry
    {
        private static readonly ConcurrentDictionary<Type, object> Instances = new ConcurrentDictionary<Type, object>();

        /// <summary>Replaces the instance registered under T; null removes it.</summary>
        public static void Register<T>(T instance)
        {
            if (instance == null)
                Instances.TryRemove(typeof(T), out _);
            else
                Instances[typeof(T)] = instance;
        }

        /// <summary>The instance registered under T, or default when there is none.</summary>
        public static T Resolve<T>() => Instances.TryGetValue(typeof(T), out var instance) ? (T)instance : default;
    }
}
