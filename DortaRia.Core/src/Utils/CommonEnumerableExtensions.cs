namespace DortaRia.Common.Extensions
{
    /// <summary>Sequence helpers the core uses with DortaRia.Common.Extensions.</summary>
    public static class CoreEnumerableExtensions
    {
        /// <summary>Runs the action for each element; a null sequence does nothing.</summary>
        public static void ForAll<T>(this IEnumerable<T> source, Action<T> action)
        {
            if (source == null)
                return;
            foreach (var item in source)
                action(item);
        }
    }
}
