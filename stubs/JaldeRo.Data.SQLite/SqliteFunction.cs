// Stand-in for JaldeRo.Data.SQLite.SqliteFunction (user-defined SQL functions), handing on to Microsoft.Data.Sqlite.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace JaldeRo.Data.SQLite
{
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class SqliteFunctionAttribute : Attribute
    {
        public string Name { get; set; }
        public int Arguments { get; set; } = -1;
    }

    public abstract class SqliteFunction
    {
        private static readonly List<(string name, Type type)> Registered = new List<(string, Type)>();

        public virtual object Invoke(object[] args) => null;

        /// <summary>Makes the function known to every connection opened from now on.</summary>
        public static void RegisterFunction(Type type)
        {
            var attribute = type.GetCustomAttribute<SqliteFunctionAttribute>();
            if (attribute == null || string.IsNullOrEmpty(attribute.Name))
                throw new ArgumentException($"{type} has no {nameof(SqliteFunctionAttribute)} with a name.");
            lock (Registered)
            {
                Registered.RemoveAll(r => string.Equals(r.name, attribute.Name, StringComparison.OrdinalIgnoreCase));
                Registered.Add((attribute.Name, type));
            }
        }

        internal static void BindAll(SqliteConnection connection)
        {
            (string name, Type type)[] functions;
            lock (Registered)
            {
                functions = Registered.ToArray();
            }

            foreach (var (name, type) in functions)
            {
                var function = (SqliteFunction)Activator.CreateInstance(type);
                connection.CreateFunction<object>(name, args => function.Invoke(args));
            }
        }
    }
}
