using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Iris.BatchJobs.Tests
{
    /// <summary>
    /// The settings, the log and Mono's key store follow HOME, which Mono reads once per process: the
    /// test command points it at a temporary folder, and the tests refuse to run anywhere else.
    /// </summary>
    public static class TestEnvironment
    {
        public static readonly string Home = CheckHome();

        /// <summary>
        /// The repository's stubs/ folder, seen from tests/IrisBatchJobs.Tests/bin/Debug.
        /// </summary>
        public static readonly string Stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs"));

        private static string CheckHome()
        {
            var home = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            if (!home.StartsWith(Path.GetTempPath().TrimEnd('/')))
            {
                throw new InvalidOperationException("Run the tests with HOME set to a temporary folder, not " + home);
            }
            return home;
        }

        /// <summary>
        /// The jobs of the saved settings file, read afresh as the next run reads them.
        /// </summary>
        public static JobSettingsCollection SavedJobs()
        {
            var map = new ExeConfigurationFileMap { ExeConfigFilename = "Iris.BatchJobs.config", RoamingUserConfigFilename = BatchJobsSettings.Instance.FilePath };
            return ((JobListSettings)ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.PerUserRoaming).Sections["JobListSettings"]).JobList;
        }

        /// <summary>
        /// A loopback port that nothing listens on, for a test's own server.
        /// </summary>
        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Starts a server as a child process that ends with the test domain, and waits until it listens.
        /// </summary>
        public static void StartServer(string program, string arguments, int port)
        {
            var server = Process.Start(new ProcessStartInfo(program, arguments) { UseShellExecute = false });
            EventHandler stop = (s, e) => { if (!server.HasExited) server.Kill(); };
            AppDomain.CurrentDomain.DomainUnload += stop;
            AppDomain.CurrentDomain.ProcessExit += stop;
            for (var tries = 0; ; tries++)
            {
                try { new TcpClient("127.0.0.1", port).Close(); return; }
                catch (SocketException) when (tries < 50) { Thread.Sleep(100); }
            }
        }
    }
}
