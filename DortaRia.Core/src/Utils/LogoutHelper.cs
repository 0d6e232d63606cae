/*
 * Ends a work session. ProceedLogout hides notifications, transfers active data and deletes the
 * saved view state, then starts a Transfer. The Reboot action handed to that Transfer cleans up
 * local data, shuts PPCC down and tears down the UI and work context. Inside that action the
 * cleanups use workContext.DB, so they must stay before workContext.Dispose. GetLogoutDateTime
 * chooses the logout time.
 */
using DortaRia.Core.ViewContracts.Messages;
using System;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.FVDB.Artikel;
using DortaRia.Core.FVDB.Assessment;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.FVDB.LagerLadung;
using DortaRia.Core.FVDB.ShortMessages;
using DortaRia.Core.FVDB.SVZ;
using DortaRia.Core.FVDB.Tour;
using DortaRia.Core.MultiplatformClasses;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewModels;
using static DortaRia.Core.Work.Unloading;

namespace DortaRia.Core.Utils
{
    public static class LogoutHelper
    {
        public static void ProceedLogout(IWorkContext workContext, decimal? loginMileage = null, decimal? logoutMileage = null, DateTime? logoutDateTime = null, DortaRiaBaseViewModel currentViewModel = null)
        {
            UI.Resolve<INotificationView>().HideNotification();
            workContext.DB.activeData.TransferActive();
            ViewStateSaver.DeleteViewState();
        
            var transfer = new Transfer(workContext);
            transfer.SetInfoText = workContext.StatusBar.SetStatusText;
            transfer.Reboot = new Action(() =>
            {
                SvzToPpccSettingsSender.SendToPpcc(workContext.DB);
                UnloadStockAtEndOfSessionIfNeeded(workContext);
                CleanupShortMessages.Cleanup(workContext.DB);
                CleanupArtikelItems.Cleanup(workContext.DB);
                CleanupStock.Cleanup(workContext.DB, workContext);
                AssessmentResultCleanup.Cleanup(workContext.DB);
            
                if (workContext.DB.svz.UseStockAllocation)
                    CleanupAllocatedStock.Cleanup(workContext.DB);
            
                // PPCC first finishes pending uploads, then gets a reboot request and is stopped;
                // the service stop waits at most three minutes.
                var ppccServiceManager = UI.Resolve<IPpccServiceManager>();
                ppccServiceManager.WaitForPpccToUploadPendingTasks();
                workContext.DB.PPCCManage.RequestReboot();
                workContext.DB.PPCCManage.Stop();
                ppccServiceManager.StopPpccServiceAndWaitUntilStopped(TimeSpan.FromMinutes(3));

                var closeApp = workContext.DB.svz.CloseAppAndPpccOnLogout;
                // When the app closes on logout, the PPCC service stays stopped and the splash
                // screen is not shown.
                if (!closeApp)
                    ppccServiceManager.StartPpccService();

                UI.CloseAllViews();

                if (currentViewModel != null)
                {
                    currentViewModel.Dispose();
                    Log.Trace("Logout view disposed.");
                }

                workContext.Dispose();
                // Registering null is the state that later resolvers of IWorkContext, such as
                // DeviceServerInfoCheck, check for.
                UI.Register<IWorkContext>(null);
                UI.Register(new DortaRiaStartedFlag(false));
                Log.Trace("Logout: WorkContext disposed.");

                if (!closeApp)
                    UI.ShowViewModel<ISplashScreenViewModel>();

                ViewStateSaver.DeleteViewState();
                Log.Trace("Logout: ViewState deleted.");
            });

            // Missing mileages fall back to the login mileage. The logout time is supplied through
            // a delegate, and GetLogoutDateTime is used when no explicit time was given.
            transfer.StartTransfer(loginMileage ?? workContext.LoginMileage, logoutMileage, true, _ => logoutDateTime ?? GetLogoutDateTime(workContext));
        }

        /// <summary>
        /// Returns the current time unless working date change is enabled and the working date is
        /// not today. For example, with a working date of yesterday it returns the time of the last
        /// recorded event instead.
        /// </summary>
        public static DateTime GetLogoutDateTime(IWorkContext workContext)
        {
            var activeDataInfo = FvRegistry.Resolve<ActiveDataInfo>();
            if (!workContext.DB.svz.UsingWorkingDateChange || activeDataInfo.WorkingDate.Date == DateTime.Now.Date)
                return DateTime.Now;

            workContext.DB.timeDB.GetLastEventData(out var dateTime, out var _);
            return dateTime;
        }
    }
}
