// Stand-in for the host installation's SolrivoAppMan.exe (not available here): takes the
// "OP:x C:x U:x P:x" arguments that Iris.BatchJobs' JobWorker builds and logs them.
using System;
using System.IO;
using System.Linq;

namespace SolrivoAppMan
{
    public static class Program
    {
        /// <summary>
        /// Appends one line "OP=.. C=.. U=.. P=.." to SolrivoAppMan.log in the exe's folder; arguments
        /// other than OP, C, U and P are left out.
        /// </summary>
        public static int Main(string[] args)
        {
            var values = new[] { "OP", "C", "U", "P" }.Select(key =>
                key + "=" + args.Where(a => a.StartsWith(key + ":")).Select(a => a.Substring(key.Length + 1)).FirstOrDefault());
            File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SolrivoAppMan.log"),
                string.Join(" ", values) + Environment.NewLine);
            return 0;
        }
    }
}
