/*
 * Adds first and last column text to a selectable item.
 */
namespace DortaRia.Core.ViewContracts.Data
{
    public interface IMultiColumnSelectableItem : ISelectableItem
    {
		string FirstColumnText { get; }

		string LastColumnText { get; }
    }
}
