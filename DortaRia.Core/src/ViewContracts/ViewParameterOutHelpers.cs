namespace DortaRia.Core.ViewContracts
{
    /// <summary>
    /// The out form of TryGetViewParameter (ViewParameterHelpers has the ref form, which keeps the
    /// variable when the parameter is absent; this one sets it to default).
    /// </summary>
    public static class ViewParameterOutHelpers
    {
        public static bool TryGetViewParameter<T>(this IWorkContext wc, ViewParameter param, out T value)
        {
            if (wc.ViewParameters.TryGetValue(param, out object result) && result is T typed)
            {
                value = typed;
                return true;
            }
            value = default;
            return false;
        }
    }
}
