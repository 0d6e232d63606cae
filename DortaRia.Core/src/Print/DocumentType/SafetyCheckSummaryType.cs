namespace DortaRia.Core.Print.DocumentType
{
    /// <summary>
    /// Filters which safety check results appear in the summary.
    /// </summary>
    public enum SafetyCheckSummaryType
    {
        All,
        Ok,
        Warning,
        Defect,
        // Names the code also uses for these values.
        Minor = Warning
    }
}
