/*
 * Starts the application: sets up error logging to a file in the user's documents folder, then
 * runs the batch jobs named on the command line through a progress dialog, or opens the main form
 * when no arguments are given. Exceptions on the UI thread, and those escaping startup, are logged
 * as critical and shown in a viewer.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Aster.Common;
using Aster.Windows.Forms;

namespace Iris.BatchJobs
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Add the event handler for handling UI thread exceptions to the event.
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);

            // Setup TraceSource
            Logger.TraceSource = new TraceSource("Log");
            // Only the file listener stays, so trace output goes to the error log file.
            Logger.TraceSource.Listeners.Clear();
            Logger.TraceSource.Listeners.Add(new LogFileTraceListener(GetErrorLogFile()));
            Logger.TraceSource.Switch = new SourceSwitch("TraceAll", SourceLevels.All.ToString());

            Logger.CreateLogDirectory();
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                // UI text is shown in English whatever the system language.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");

                // Arguments are treated as job names, and no main form is shown in this case.
                if (args.Length > 0)
                {
                    using (var fmProgress = new dlgJobProgress())
                    {
                        fmProgress.ExecuteBatchJobs(args);
                    }
                }
                else
                {
                    Application.Run(new fmMain());
                }
            }
            catch (Exception ex)
            {
                Logger.LogCritical(ex);
                new ThreadExceptionViewer().DisplayThreadException(null,
                    new ThreadExceptionEventArgs(ex));
            }
        }

        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            Logger.LogCritical(e.Exception);
            new ThreadExceptionViewer().DisplayThreadException(null, e);
        } 


        public static string GetErrorLogFile()
        {
            const string LogFileName = "IrisBatchJobs.log";

            // Personal maps to the user's documents folder.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), LogFileName);
        }
    }
}
