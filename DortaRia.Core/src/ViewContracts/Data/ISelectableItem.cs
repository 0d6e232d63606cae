namespace DortaRia.Core.ViewContracts.Data
{
    /// <summary>
    /// Interface for selectable items for registers
    /// </summary>
    public interface ISelectableItem
    {
		/// <summary>
		/// These are read-only for the view. Selection changes go through the owning view model.
		/// </summary>
		bool IsSelected { get; }

		string Name { get; }

		bool IsEnabled { get; }
	}
}
