/*
 * Builds a fixed set of fourteen event types, named by the class as ones not to cache. The set is
 * built once when the type is first used, and it is shared through a static field.
 */
using System;
using System.Collections.Generic;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.MeasuringSystem;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.ServiceAction;
using DortaRia.Mobile.Ppcc.Core.CustomerImages;
using DortaRia.Mobile.Ppcc.Core.Trailer;
using DortaRia.Mobile.Ppcc.Core.ReceiptSigning;


namespace DortaRia.Mobile.Ppcc.Core.PPCC_Manage
{
	public class EventsThatShouldNotBeCached
	{
		/// <summary>
		/// Returns a new set on each call. The static field calls it once, so later calls do not
		/// change Values.
		/// </summary>
		internal static HashSet<Type> DontCacheCreate()
		{
			// Lookups match the exact Type, so a subclass of a listed event is not in the set. A
			// repeated entry would simply be ignored by the HashSet.
			return new HashSet<Type>
			{
				typeof (EventMeasuringSystemOrderFinished),
				typeof (EventMeasuringSystemCheckIfArticlesExist),
				typeof (EventMeasuringSystemCheckIfArticlesExistResult),
				typeof (EventMeasuringSystemPrepareRemoteStartDelivery),
				typeof (EventMeasuringSystemStartDelivery),
				typeof (EventMeasuringSystemResumeDelivery),
				typeof (EventMeasuringSystemPauseDelivery),
				typeof (EventMeasuringSystemEndDelivery),
				typeof (EventMeasuringSystemSetNoFlowTimer),
                typeof (EventSignedReceipt),
                typeof (EventCustomerImageDownloaded),
                typeof (EventTrailerStatesFetched),
                typeof (EventTrailerInventoryFetched),
                typeof(EventClearLastViewAndRestart)
			};
		}

		/// <summary>
		/// Readonly fixes only the reference; the contents of the shared set can still be changed.
		/// </summary>
		public static readonly HashSet<Type> Values = DontCacheCreate();
	}
}
