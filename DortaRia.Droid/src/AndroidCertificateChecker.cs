/*
 * Makes sure that, when the FTP server uses SSL FTP with certificate authentication, a certificate
 * alias is configured whose private key can be read from the Android KeyChain. Until such an alias
 * exists, it keeps showing the system certificate picker and stores each choice in the FTP
 * settings. Once an accessible alias is found, it saves the configuration. The picker answers
 * through a callback, so ShowCertSelectionDialog blocks the calling thread on a ManualResetEvent
 * until the callback signals it.
 */
using System;
using System.Threading;
using Android.Security;
using AndroidX.AppCompat.App;
using Java.Security;
using DortaRia.Core;
using DortaRia.Core.Forms;
using DortaRia.Core.PlatformSpecific;
using DortaRia.Common.MobileLogging;
using DortaRia.Mobile.Ppcc.Core.Configuration;
using DortaRia.Mobile.Ppcc.Droid.Helpers;
using DortaRia.Mobile.Ppcc.Shared.Helpers;
using Dortaria.TextMessage;

namespace DortaRia.Droid
{
    public class AndroidCertificateChecker : ICertificateChecker
    {
        public void CheckIfHttpsCertificateIsRequiredAndAccessible()
        {
            var ftpServerSettings = Config.Settings.FTP.FTPServer;
            // Check, if we need a certificate and no certificate name is set
            if (ftpServerSettings.CommunicationMode != ServerCommunicationMode.SSLFTP
                || ftpServerSettings.AuthenticationMode != ServerAuthenticationMode.Certificate) return;

            int attempt = 0;

            // The loop has no attempt limit; a cancelled picker delivers a null alias, which fails
            // this test and shows the picker again.
            while (string.IsNullOrEmpty(ftpServerSettings.CertificateSubjectName) || !IsCertificateAccessible(ftpServerSettings.CertificateSubjectName))
            {
                Log.Trace("Showing certificate selection dialog because name is " +
                          (string.IsNullOrEmpty(ftpServerSettings.CertificateSubjectName)
                              ? "empty"
                              : "invalid: " + ftpServerSettings.CertificateSubjectName));

                // The first pass opens the picker straight away; every later pass first shows a
                // message explaining that a certificate is required.
                if (attempt > 0)
                {
                    FVMsgBox.ShowMsg(TextMsgNg.Certificate_required_message, TextMsgNg.Certificate_required_title, Core.Forms.MessageBoxButtons.OK, Core.Forms.MessageBoxDefaultButton.Button1);
                }

                var certificateAlias = ShowCertSelectionDialog();
                // The alias is stored before it is checked; the loop condition validates it on the
                // next pass.
                ftpServerSettings.CertificateSubjectName = certificateAlias;
                Log.Trace("Certificate selection dialog: Selected cert name: " + certificateAlias);

                attempt++;
            }

            // Only reached in certificate mode, since every other mode returns earlier without
            // saving.
            Config.Save();
            Log.Trace("Saved certificate name in config: " + ftpServerSettings.CertificateSubjectName);
        }

        private static bool IsCertificateAccessible(string alias)
        {
            var certAlias = alias;
            try
            {
                // Any exception from the key lookup counts as inaccessible, as does a null key.
                return KeyChain.GetPrivateKey(AndroidUI.GetTopActivity(), certAlias) != null;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static string ShowCertSelectionDialog()
        {
            var callback = new KeyChainAliasCallback();
            // Only RSA keys are offered; the null issuers, host and alias with port -1 leave the
            // picker unfiltered beyond key type.
            KeyChain.ChoosePrivateKeyAlias(AndroidUI.GetTopActivity(), callback, new string[] { "RSA" }, null, null, -1, null);
            // Blocks until Alias is called; the event is disposed afterwards, so each callback
            // instance serves a single selection.
            callback.Evt.WaitOne();
            callback.Evt.Dispose();

            return callback.ReceivedAlias;
        }

        /// <summary>
        /// Bridges the Java alias callback to the waiting thread: it records the alias, then sets
        /// the event.
        /// </summary>
        private class KeyChainAliasCallback : Java.Lang.Object, IKeyChainAliasCallback
        {
            public string ReceivedAlias { get; private set; }

            public void Alias(string alias)
            {
                ReceivedAlias = alias;
                Evt.Set();
            }

            /// <summary>
            /// Starts unsignalled, so WaitOne blocks until Alias runs.
            /// </summary>
            public ManualResetEvent Evt { get; } = new ManualResetEvent(false);
        }
    }
}
