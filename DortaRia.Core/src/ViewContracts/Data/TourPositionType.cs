/*
 * Separates a loading stop from an order stop in a tour.
 */
namespace DortaRia.Core.ViewContracts.Data
{
	public enum TourPositionType
	{
		Loading = 0,
		Order = 1,
	}
}
