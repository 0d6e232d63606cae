/*
 * Three colour converter states with implicit values 0, 1 and 2.
 */
namespace DortaRia.Core.ViewContracts.Data
{
	public enum ColorConverterStates
	{
		Positive,
		Neutral,
		Negative
	}
}
