/*
 * Options named for ending a safety check; None is 0 and the default.
 */
namespace DortaRia.Core.SafetyCheck
{
	public enum TerminateSafetyCheckOptions
	{
		None, 
		Logout,
		DetachTrailer
	}
}
