/*
 * Notification modes: normal, or with showing the message suppressed.
 */
namespace DortaRia.Core.ViewContracts
{
	public enum NotifyMode
	{
		Normal = 0,
		SuppressMessageShow = 1
	}
}
