/*
 * Wraps a typed event so that a new subscriber at once receives stored past events. The handle
 * keeps one last event and a dictionary of last events keyed by id, and it replays both to each
 * handler as the handler is added. CallReceived raises the event to all handlers, casting the
 * PPCCEvent to the handle's type.
 */
using System;
using System.Collections.Generic;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events;
using DortaRia.Common.MobileLogging;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Manage
{
	public class PpccEventArgs<PpccEventType> : EventArgs
		where PpccEventType : PPCCEvent
	{
        public PpccEventArgs(PpccEventType ppccEvent)
        {
			PpccEvent = ppccEvent;
        }

        public PpccEventType PpccEvent { get; private set; }
	}

    public class PpccEventHandle<TEventType> 
		: IPpccEventHandle
		where TEventType : PPCCEvent
    {
        /// <summary>
        /// Last event per id. SetLastEvent and the replay in add both lock on this dictionary.
        /// </summary>
        private readonly Dictionary<int, PPCCEvent> _lastEvents = new Dictionary<int, PPCCEvent>();
        /// <summary>
        /// Volatile, so a read on another thread sees the latest reference without a lock.
        /// </summary>
        volatile PPCCEvent _lastEvent; 
		public PPCCEvent LastEvent {
			get {
				return _lastEvent;
			}
			set {
				_lastEvent = value;
			}
		}

        public void SetLastEvent(int id, PPCCEvent e)
        {
            lock (_lastEvents)
            {
                // Assigning through the indexer replaces an earlier event with the same id instead
                // of throwing.
                _lastEvents[id] = e;
            }
        }

		/// <summary>
		/// Starts with a no-op handler so the delegate is not null when CallReceived invokes it.
		/// For the same reason, one is subtracted when counting subscribers.
		/// </summary>
		private event EventHandler<PpccEventArgs<TEventType>> received = (a, b) => { return; };
		public event EventHandler<PpccEventArgs<TEventType>> Received
		{
			add {
				received += value;
			    // Example: the no-op plus two handlers gives a list of 3, so regNum is 2 and the
			    // warning is logged. A single handler gives 1, and nothing is logged.
			    int regNum = received.GetInvocationList().Length-1;
                if(regNum>1)
                {
                    Log.Error($"Warning: {regNum} EventHandlers registered to event of type {typeof(TEventType)}");
                }
				// Adding null with += leaves the delegate unchanged, and this check skips the
				// replay so nothing is invoked on null.
				if (value != null) {
					if (LastEvent != null) {
						// The replay runs on the subscribing thread before add returns. The cast
						// throws InvalidCastException if the stored event is not a TEventType.
						value(this,new PpccEventArgs<TEventType>((TEventType)LastEvent));
					}
				
                    lock (_lastEvents)
					{
                        // Each stored event is replayed in enumeration order while the lock is
                        // held. A SetLastEvent call on another thread waits until the replay ends.
                        foreach (PPCCEvent e in _lastEvents.Values)
						{
							value(this, new PpccEventArgs<TEventType>((TEventType)e));
						}
					}
				}
			}
			remove {
				received -= value;
			} 
		}

		public void CallReceived(
			object sender,
			PPCCEvent ppccEvent)
		{
			// A null ppccEvent casts to null and is passed on. An event of another type makes the
			// cast throw.
			received(sender, new PpccEventArgs<TEventType>((TEventType)ppccEvent));
		}
    }
}
