/*
 * Internal event naming the Module of a config error. ToString prints that module.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.Configuration
{
	class EventConfigError
		:PPCCEvent
	{
		public Module Module { get; set; }

		public EventConfigError()
		{ }

		public EventConfigError(
			Module module)
		{
			Module = module;
		}

		public override string ToString()
		{
			return string.Format("Config Error in Module: {0}", Module);
		}
	}
}
