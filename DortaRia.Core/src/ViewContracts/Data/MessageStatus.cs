/*
 * Message states with explicit numbers, so each value stays fixed.
 */
namespace DortaRia.Core.ViewContracts.Data
{
	public enum MessageStatus
	{
		Unread = 0,
		Read = 1,
		Sent = 2
	}
}
