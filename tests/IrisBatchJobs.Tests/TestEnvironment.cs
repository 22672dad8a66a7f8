using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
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
    }
}
