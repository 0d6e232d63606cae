namespace DortaRia.Droid.Converter
{
    /// <summary>
    /// The colour slots GetSingleThemeColorResource.GetThemeResource takes.
    /// </summary>
    public static class SingleThemeResourceType
    {
        public const int ActionBarBg = 0;
        public const int ActionBarLine = 1;
        public const int ActionBarLineButton = 2;
    }
}
