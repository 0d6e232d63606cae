/*
 * Feeds the flags that CyradexNavigation.StartCyradex and its guards poll: connection callbacks
 * set and clear isService, and navigation events set and clear isRunning. A route-computed event
 * starts one periodic timer that runs CyradexNavigation.CheckEta. Route-finished, route-canceled
 * and navigation-exit events dispose that timer. Route finished and driving position changes are
 * forwarded as EventCyradexChange messages, and losing the service starts a reconnect.
 */
using System;
using System.Threading;
using Android.Content;
using Com.Cyradex.Sdk.Remoteapi;
using Com.Cyradex.Sdk.Remoteapi.Exception;
using Com.Cyradex.Sdk.Remoteapi.Model;
using Java.Lang;
using DortaRia.Common.MobileLogging;
using DortaRia.Mobile.Ppcc.Core;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.Navigation;
using static DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.Navigation.NaviEventType;
using Exception = System.Exception;

namespace DortaRia.Mobile.Ppcc.Shared.Droid.Cyradex
{
	/// <summary>
	/// Receives service lifecycle and navigation events from the Cyradex API and mirrors them into
	/// the shared NaviHelper flags and the app's event bus.
	/// </summary>
	internal class ApiCallback : Java.Lang.Object, IApiCallback
	{
		/// <summary>
		/// Event codes matched in OnEvent; any other code falls through the switch and is ignored.
		/// </summary>
		private const int NavigationStartedEvent = 1010;
		private const int NavigationExitEvent = 1100;
		private const int RouteCanceledEvent = 1101;
		private const int RouteFinishedEvent = 1103;
		private const int RouteComputedEvent = 1105;
		private const int DrivingPositionChangedEvent = 1106;

		/// <summary>
		/// Holds at most one ETA timer; each path that ends a route disposes it and sets it to
		/// null, so a later route-computed event starts a fresh one.
		/// </summary>
		private Timer _timer;

		public void OnEvent(int _event, string data)
		{
			switch (_event)
			{
				case NavigationStartedEvent:
					NaviHelper.isRunning = true;
					Log.Trace("Cyradex Event - Navigation started");
					break;
				case NavigationExitEvent:
					//Stop timer
					NaviHelper.isRunning = false;
					NaviHelper.isService = false;
					if (_timer != null)
					{
						_timer.Dispose();
						_timer = null;
					}

					// Disconnecting here means a later StartCyradex sees isService false and
					// connects again.
					Api.Instance.Disconnect();
					Log.Trace("Cyradex Event - Navigation exited");
					break;
				case RouteFinishedEvent:
					//Stop timer
					if (_timer != null)
					{
						_timer.Dispose();
						_timer = null;
					}
					EventManager.SendEvent(
						new EventCyradexChange(new CyradexEventMessage(NaviEventType.RouteFinished, null)));
					Log.Trace("Cyradex Event - Route finished");
					break;
				case RouteCanceledEvent:
					//Stop timer
					if (_timer != null)
					{
						_timer.Dispose();
						_timer = null;
					}
					Log.Trace("Cyradex Event - Route cancelled");
					break;
				case DrivingPositionChangedEvent:
					EventManager.SendEvent(new EventCyradexChange(new CyradexEventMessage(
						NaviEventType.NavigationStartingPointChanged, null)));
					break;
				case RouteComputedEvent:
					if (!NaviHelper.runThread)
					{
						// Disposing any previous timer first keeps a recomputed route from leaving
						// two timers running. The new timer fires CheckEta at once (TimeSpan.Zero)
						// and then every EtaCheckDelay, 10000 ms.
						_timer?.Dispose();
						_timer = new Timer(CyradexNavigation.CheckEta, null, TimeSpan.Zero,
							TimeSpan.FromMilliseconds(NaviHelper.EtaCheckDelay));
					}
					Log.Trace("Cyradex Event - Route computed");
					break;
			}
		}

		public void OnServiceConnected()
		{
			// Set before registering, so StartCyradex's wait ends even if registration below throws.
			NaviHelper.isService = true;
			try
			{
				CyradexNavigation.GetApiInstance().RegisterCallback();
			}
			catch (Exception e)
			{
				Log.Trace("Cyradex error while registering callback - " + e);
			}

			try
			{
				// If this call throws, isRunning keeps its previous value.
				NaviHelper.isRunning = Api.IsApplicationRunning(NaviHelper.MAX);
			}
			catch (Exception e)
			{
				Log.Trace("Cyradex error while IsApplicationRunning call - " + e);
			}
		}

		public void OnServiceDisconnected()
		{
			NaviHelper.isService = false;
			try
			{
				CyradexNavigation.GetApiInstance().UnregisterCallback();
			}
			catch (Exception e)
			{
				Log.Trace("Cyradex error while unregistering callback - " + e);
			}
			// Blocks the calling thread for 500 ms before reconnecting; a successful Connect leads
			// back to OnServiceConnected, which sets isService again.
			System.Threading.Thread.Sleep(500);
			Api.Instance.Connect();
		}
	}
}
