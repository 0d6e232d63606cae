/*
 * Controls a background Android service through intents and broadcasts. The service is started
 * directly, while stopping it, uploading its pending tasks and backing up its configuration are
 * requested by broadcasting actions. The two waiting methods register a WaitingBroadcastReceiver
 * for a reply action, send the request, block on the receiver's WaitLock with a timeout, log if it
 * runs out, and then unregister. Restoring the configuration is passed to PpccConfigBackupHelper
 * with the application context.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using MvvmCross.Platforms.Android.Views;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.MultiplatformClasses;
using DortaRia.Mobile.Ppcc.Droid.Helpers;
using DortaRia.Mobile.Ppcc.Droid.Extensions;
using DortaRia.Mobile.Ppcc.Shared;

namespace DortaRia.Droid.Application
{
    public class AndroidPpccServiceManager : IPpccServiceManager
    {
        public void StartPpccService()
        {
            Log.Event("StartPpccService");

            var activity = MvxAndroidApplication.Instance;

            var intentForPpccService = new Intent(activity, typeof(PpccService));
            activity.StartService(intentForPpccService);
        }

        public void StopPpccService()
        {
            Log.Event("StopPpccService");

            var mainActivity = AndroidUI.GetTopActivity();
            mainActivity.SendBroadcast(IntentHelper.CreateWithPackage("com.jaldero.ppccservice.stop"));
        }

        public void StopPpccServiceAndWaitUntilStopped(TimeSpan timeout)
        {
            var mainActivity = MvxAndroidApplication.Instance;

            var receiver = new WaitingBroadcastReceiver();
            // The receiver is registered before the stop broadcast is sent, so a quick reply
            // cannot arrive while nothing is listening. NotExported keeps other apps from sending
            // it this action.
            mainActivity.RegisterBroadcastReceiver(receiver, new IntentFilter("com.jaldero.ppccservice.stopped"), ReceiverFlags.NotExported);

            var stopPpccService = StopPpccService;
            stopPpccService();

            // WaitOne returns false when the timeout passes. The method then logs, unregisters and
            // returns without knowing whether the service stopped.
            var timedOut = !receiver.WaitLock.WaitOne(timeout);
            if (timedOut)
            {
                Log.Event("WaitForPpccStopTimedOut");
            }

            mainActivity.UnregisterReceiver(receiver);
        }
        
        public void WaitForPpccToUploadPendingTasks()
        {
            var mainActivity = AndroidUI.GetTopActivity();

            var waitForPpccToMovePendingTasksReceiver = new WaitingBroadcastReceiver();
            // Registered on the Application context and unregistered on that same context below,
            // so the receiver does not depend on the top activity staying alive.
            mainActivity.Application.RegisterBroadcastReceiver(waitForPpccToMovePendingTasksReceiver, new IntentFilter("com.jaldero.ppccservice.upload_pending_tasks_done"), ReceiverFlags.NotExported);

            mainActivity.SendBroadcast(IntentHelper.CreateWithPackage("com.jaldero.ppccservice.upload_pending_tasks"));

            // Blocks the calling thread for up to three minutes.
            var timedOut = !waitForPpccToMovePendingTasksReceiver.WaitLock.WaitOne(TimeSpan.FromMinutes(3));
            if (timedOut)
            {
                Log.Event("DeviceChangeUploadPendingTasksTimedOut");
            }

            mainActivity.Application.UnregisterReceiver(waitForPpccToMovePendingTasksReceiver);
        }

        public void BackupPpccConfiguration(string portalAddress = "")
        {
            Log.Event("BackupPpccConfiguration");

            //PpccService will receive intent to store configuration
            var topActivity = AndroidUI.GetTopActivity();
            var serviceIntent = new Intent("com.jaldero.ppccservice.backup_data");
            // The address extra is added only when it is non-empty. Null or "" sends the bare
            // action.
            if (!string.IsNullOrEmpty(portalAddress))
            {
                serviceIntent.PutExtra("mobiledeviceportal.address", portalAddress);
            }

            topActivity.SendBroadcast(serviceIntent);
        }

        public void RestorePpccConfigurationBackup()
        {
            Log.Event("RestorePpccConfigurationBackup");
            PpccConfigBackupHelper.RestorePpccConfig(Android.App.Application.Context, string.Empty);
        }
    }
}
