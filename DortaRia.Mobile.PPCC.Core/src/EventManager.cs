/*
 * Static hub that hands PPCCEvent objects to the registered IEventClient instances and keeps the
 * newest event of each type so it can be queried later. SendEvent first lets PpccStates update the
 * register state for measuring-system status events, then logs the event and caches it.
 * PPCCEventMSysBase events go into a cache keyed by type and MSysId, all other events into a cache
 * keyed by type, and then every client gets the event. Each of the three collections is locked on
 * itself, and registration, deregistration and delivery all share the _clientList lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using DortaRia.Common.MobileLogging;
using DortaRia.Mobile.Ppcc.Core.Interfaces;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.Client;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.MeasuringSystem;

namespace DortaRia.Mobile.Ppcc.Core
{
    public static class EventManager
    {
        /// <summary>
        /// Registered clients; this list is also the lock for every client operation, delivery
        /// included.
        /// </summary>
        private static readonly List<IEventClient> _clientList = new List<IEventClient>();

        /// <summary>
        /// Newest event of each runtime type that is not a PPCCEventMSysBase; a newer event of the
        /// same type replaces the older one.
        /// </summary>
        private static readonly Dictionary<Type, PPCCEvent> _lastEventOfEveryType =
            new Dictionary<Type, PPCCEvent>();

        /// <summary>
        /// Newest measuring-system event per runtime type, keyed again by MSysId, so each register
        /// keeps its own latest event of every type.
        /// </summary>
        private static readonly Dictionary<Type, Dictionary<int, PPCCEventMSysBase>> _lastMSysEventOfEveryTypeForEachRegister =
            new Dictionary<Type, Dictionary<int, PPCCEventMSysBase>>();

        /// <summary>
        ///     client will be informed about events
        /// </summary>
        public static void RegisterEventClient(IEventClient eventClient, bool onlySingleClientAllowed)
        {
            lock (_clientList)
            {
                // With onlySingleClientAllowed every earlier client is dropped, so the new one
                // becomes the only client.
                if (onlySingleClientAllowed)
                    _clientList.Clear();

                // A second registration of the same client is ignored, so a client never gets the
                // same event twice.
                if (!_clientList.Contains(eventClient))
                {
                    _clientList.Add(eventClient);
                    Log.Trace("EventManager.RegisterEventClient()", LogCategory.Ppcc);
                }
                else
                    Log.Trace("EventManager.RegisterEventClient - Client already registered", LogCategory.Ppcc);
            }
        }

        /// <summary>
        ///     client will not be informed about events
        /// </summary>
        public static void DeregisterEventClient(IEventClient eventClient)
        {
            lock (_clientList)
            {
                if (_clientList.Remove(eventClient))
                    Log.Trace("EventManager.DeregisterEventClient()", LogCategory.Ppcc);
                else
                {
                    Log.Trace("EventManager.DeregisterEventClient() - Client wasn't registered", LogCategory.Ppcc);
                }
            }
        }

        /// <summary>
        ///     information about all registerd clients will be send as PpccEvents
        /// </summary>
        public static void SendRegisteredClientInfos()
        {
            lock (_clientList)
            {
                // The infos are gathered into an array first, so SendEvent can remove inactive
                // clients from _clientList without disturbing this loop. SendEvent takes the same
                // lock again, which works because Monitor locks are reentrant on one thread.
                var events = new EventClientStatus[_clientList.Count];
                for (var i = 0; i < _clientList.Count; i++)
                {
                    var client = _clientList[i];
                    events[i] = client.GetClientInfo();
                }

                // Each status goes through SendEvent, so it is cached and delivered like any other
                // event.
                foreach (var ev in events)
                    SendEvent(ev);
            }
        }

        /// <summary>
        /// Returns the plain cached events first, then the measuring-system events of every type
        /// and register. The two locks are taken one after the other and never held together.
        /// </summary>
        public static PPCCEvent[] GetLastEvents()
        {
            var events = new List<PPCCEvent>();

            Monitor.Enter(_lastEventOfEveryType);
            try
            {
                events.AddRange(_lastEventOfEveryType.Values);
            }
            finally
            {
                Monitor.Exit(_lastEventOfEveryType);
            }

            Monitor.Enter(_lastMSysEventOfEveryTypeForEachRegister);
            try
            {
                foreach (var dic in _lastMSysEventOfEveryTypeForEachRegister.Values)
                    events.AddRange(dic.Values);
            }
            finally
            {
                Monitor.Exit(_lastMSysEventOfEveryTypeForEachRegister);
            }

            return events.ToArray();
        }

        /// <summary>
        /// Returns null when no event of this exact type has been cached.
        /// </summary>
        public static PPCCEvent GetLastEventOfType(Type type)
        {
            lock (_lastEventOfEveryType)
            {
                _lastEventOfEveryType.TryGetValue(type, out var ev);
                return ev;
            }
        }


        /// <summary>
        /// Returns the cached events of this type, one per register, or null rather than an empty
        /// array when none of that type was cached.
        /// </summary>
        public static PPCCEventMSysBase[] GetLastMSysEventOfTypeForEachRegister(Type type)
        {
            lock (_lastMSysEventOfEveryTypeForEachRegister)
            {
                if (_lastMSysEventOfEveryTypeForEachRegister.TryGetValue(type, out var dic))
                    return dic.Values.ToArray();
                return null;
            }
        }

        public static void SendEvent(PPCCEvent ppccEvent, bool logRequired = true)
        {
            // A null event is ignored: no log entry, no caching, no delivery.
            if (ppccEvent == null)
                return;

            // The register state is updated before any client sees the event, so a client that
            // reads PpccStates in its handler already sees the new state.
            if (ppccEvent is EventMeasuringSystemStatus ev)
                PpccStates.UpdateRegisterState(ev);

            // TraceInfo and AssertInfo events are never logged here, even when logRequired is
            // true.
            if (logRequired && !(ppccEvent is TraceInfo) && !(ppccEvent is AssertInfo))
                Log.Trace("Event: " + ppccEvent, ppccEvent.LogCategory);

            // Caching is keyed by the runtime type, so a subclass is cached apart from its base
            // class.
            var type = ppccEvent.GetType();

            // store last event for everyone who might be interested
            if (!PPCC_Manage.EventsThatShouldNotBeCached.Values.Contains(type))
            {
                // Only reached for types that are not listed in EventsThatShouldNotBeCached; the
                // first event of a type creates its inner per-register dictionary.
                if (ppccEvent is PPCCEventMSysBase ev2)
                {
                    Monitor.Enter(_lastMSysEventOfEveryTypeForEachRegister);
                    try
                    {
                        if (!_lastMSysEventOfEveryTypeForEachRegister.TryGetValue(type, out var dic))
                        {
                            dic = new Dictionary<int, PPCCEventMSysBase>();
                            _lastMSysEventOfEveryTypeForEachRegister.Add(type, dic);
                        }

                        // The indexer overwrites the previous event of this register, so only the
                        // newest one is kept.
                        dic[ev2.MSysId] = ev2;
                    }
                    finally
                    {
                        Monitor.Exit(_lastMSysEventOfEveryTypeForEachRegister);
                    }
                }
                else
                {
                    Monitor.Enter(_lastEventOfEveryType);
                    try
                    {
                        _lastEventOfEveryType[type] = ppccEvent;
                    }
                    finally
                    {
                        Monitor.Exit(_lastEventOfEveryType);
                    }
                }
            }

            Monitor.Enter(_clientList);
            try
            {
                // The loop runs backwards so that RemoveAt on an inactive client does not shift
                // the indices still to be visited. The send comes after the removal, so an
                // inactive client is dropped but still gets this one event.
                for (var i = _clientList.Count - 1; i >= 0; i--)
                {
                    var evCli = _clientList[i];
                    if (!evCli.Active)
                    {
                        _clientList.RemoveAt(i);
                        Log.Trace("EventManager.SendEvent() - Inactive client detected -> removing client",
                            LogCategory.Ppcc);
                    }

                    // every client needs to have it's own exception handling to guarantee that all clients receives the event
                    try
                    {
                        // Delivery runs synchronously inside the _clientList lock, so a slow
                        // client delays every other client and any register or deregister call.
                        evCli.SendEvent(ppccEvent);
                    }
                    catch (Exception ex)
                    {
                        Log.Error(ex);
                    }
                }
            }
            finally
            {
                Monitor.Exit(_clientList);
            }
        }
    }
}
