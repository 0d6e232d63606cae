namespace DortaRia.Core.ViewContracts
{
    /// <summary>
    /// The data synchronisation log opened from the main menu.
    /// </summary>
    public interface ISyncLogViewModel : IViewModel
    {
    }
}
