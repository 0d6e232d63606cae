namespace DortaRia.Droid.Dialogs
{
    using DortaRia.Core.Work;

    /// <summary>
    /// <see cref="ListSelectionDialog{TResult}"/>
    /// </summary>
    public class StrappingChartDialog : MultiColumnListSelectionDialog<UllageChartProfile>
    {
        /// <inheritdoc />
        public StrappingChartDialog()
        {
        }
    }
}
