/*
 * Process entry point: it installs a server certificate check and global exception handlers, and
 * opens a new log file from a sequence before any other work. It then starts the 64-bit database
 * accessor, runs the precheck controller and stops the accessor. The controller's code becomes the
 * exit code.
 */
using System;
using System.Net;
using System.Net.Security;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;
using System.Diagnostics;
using System.IO;

using PreAgentUpgradeChecker.Utils.DB;
using VirtualInfrastructure.Utils;
using VpxClientCommon.Util;

namespace PreAgentUpgradeChecker
{
   internal static class Program
   {
      /// <summary>
      /// The main entry point for the application.
      /// </summary>
      [STAThread]
      static int Main(string[] args)
      {
         VirtualInfrastructure.Utils.CommandLine commandLine = new VirtualInfrastructure.Utils.CommandLine(args);

         // Setup CallBack for certificates
         ServicePointManager.ServerCertificateValidationCallback =
            new RemoteCertificateValidationCallback(CertCallback);

         // Set up unhandled exception handling
         AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
         Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);

         try
         {
            // Wrapped in a try because Windows Forms throws if a window already exists; the same
            // call is made again after logging is set up.
            Application.SetCompatibleTextRenderingDefault(false);
         }
         catch (Exception)
         {
         }

         /// We need to start the log before anything else happens or else everything is
         /// written to the default log file since there's no custom file yet
         bool logInitSuccess = false;
         try
         {
            Log.Init(
                new LogFileSequence() { FilePrefix = "VMwareAgentUpgradeChecker" }.GenerateNextLogFilename(),
                Log.Enabled,
                true,
                false
            );
            logInitSuccess = true;
         }
         catch (System.UnauthorizedAccessException)
         {
         }
		 catch (IOException)
		 {
         }

         /// If we couldn't start the log, tell the user, because it's likely
         /// they actually DO want the log that's producing this error
         if (!logInitSuccess)
         {
            // Only access and I/O errors reach here; logging restarts through Log.Init(null), and
            // the error dialog names Log.LOG_DIRECTORY.
            Log.Init(null);
            Dialogs.ShowError(string.Format(Strings.Program_LogInitFailed, Log.LOG_DIRECTORY), Strings.Program_LogInitFailed_Caption);
         }

         Application.EnableVisualStyles();
         Application.SetCompatibleTextRenderingDefault(false);

         // The accessor is started before the controller and stopped after Run returns, so it
         // spans the whole wizard.
         DB64Bit.StartDB64Accessor();

         PrecheckController precheckController = new PrecheckController(commandLine);
         int ret = precheckController.Run();

         DB64Bit.StopDB64Accessor();
         return (ret);
      }

      /// <summary>
      /// Rejects the certificate and logs why when it is missing, when its chain has errors or when
      /// its name does not match. The flags are checked in that order, and the first one found
      /// decides the message. With no error flags set it is accepted.
      /// </summary>
      static private bool CertCallback(
                             object obj,
                             X509Certificate cert,
                             X509Chain chain,
                             SslPolicyErrors errors)
      {
         if ((errors & SslPolicyErrors.RemoteCertificateNotAvailable)
              != 0)
         {
            Global.Log.Trace("Certificate not available.",
                             Log.TraceType.Error);
            return false;
         }
         if ((errors & SslPolicyErrors.RemoteCertificateChainErrors) != 0)
         {
            Global.Log.Trace("Certificate authority for certificate " +
                             cert.Subject + " not found in certificate chain.",
                             Log.TraceType.Error);
            return false;
         }
         if ((errors & SslPolicyErrors.RemoteCertificateNameMismatch) != 0)
         {
            Global.Log.Trace("Certificate name " + cert.Subject +
                             " does not match host name in VirtualCenter database.",
                             Log.TraceType.Error);
            return false;
         }
         return true;
      }

      /// <summary>
      /// ExceptionObject need not be an Exception, so any other object is logged through ToString.
      /// </summary>
      static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
      {
         Debug.Assert(e != null);

         Exception ex = e.ExceptionObject as Exception;

         Log.Trace("A fatal unhandled error occured in vi upgrade prechecker", Log.TraceType.Forced);

         if (ex != null)
         {
            Log.Trace(ex);
         }
         else if (e.ExceptionObject != null)
         {
            Log.Trace(e.ExceptionObject.ToString(), Log.TraceType.Forced);
         }
      }

      /// <summary>
      /// Exceptions on the Windows Forms UI thread are shown in a dialog.
      /// </summary>
      static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
      {
         Debug.Assert(e != null);

         Dialogs.ShowException(e.Exception);
      }
   }
}
