// Stand-in for the host installation's IrisTask.exe (not available here): runs the importdata,
// uploadwebexpl and report commands that Iris.BatchJobs' JobWorker builds, writing the -l log file.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace IrisTask
{
    public static class Program
    {
        private static readonly string[] Known = { "-c", "-u", "-p", "-l", "--impcommit", "--impfile", "--filter", "--outfile", "--zip" };

        /// <summary>
        /// args[0] is the command, then the known "-x value" / "--name value" pairs; anything else is
        /// a free parameter. Log line 1 names the command, line 2 holds the command line (JobWorker puts the
        /// masked one in its place). Returns -1 on failure.
        /// </summary>
        public static int Main(string[] args)
        {
            var options = new Dictionary<string, string>();
            var free = new List<string>();
            for (var i = 1; i < args.Length; i++)
            {
                if (Known.Contains(args[i]) && i + 1 < args.Length)
                    options[args[i]] = args[++i];
                else
                    free.Add(args[i]);
            }
            string Opt(string name) => options.TryGetValue(name, out var v) ? v : "";

            var log = new List<string>
            {
                string.Format("IrisTask {0} started {1:yyyy-MM-dd HH:mm:ss}", args.FirstOrDefault(), DateTime.Now),
                "Task Information: 0 : Iris3Task " + string.Join(" ", args),
            };
            if (free.Count > 0)
                log.Add("Free parameters: " + string.Join(" ", free));
            int result;
            switch (args.FirstOrDefault())
            {
                case "importdata":
                    result = ImportData(Opt("--impfile"), Opt("--impcommit") == "true", log);
                    break;
                case "uploadwebexpl":
                    log.Add(string.Format("Uploaded Web Explorer data of collection {0} as user {1}", Opt("-c"), Opt("-u")));
                    result = 0;
                    break;
                case "report":
                    result = Report(Opt("-c"), Opt("--filter"), Opt("--outfile"), Opt("--zip") == "true", log);
                    break;
                default:
                    log.Add("Unknown command: " + args.FirstOrDefault());
                    result = -1;
                    break;
            }
            log.Add("Exit code " + result);
            if (Opt("-l") != "")
                File.WriteAllLines(Opt("-l"), log);
            return result;
        }

        /// <summary>
        /// Rows are counted from 0 with the header as row 0, including "#" lines, which are skipped.
        /// Each row whose field count differs from the header's is logged as "Row N ..."; any such row
        /// fails the whole import.
        /// </summary>
        private static int ImportData(string file, bool commit, List<string> log)
        {
            if (!File.Exists(file))
            {
                log.Add("Import file not found: " + file);
                return -1;
            }
            var lines = File.ReadAllLines(file);
            var expected = lines.Length > 0 ? FieldCount(lines[0]) : 0;
            var imported = 0;
            var failed = 0;
            for (var n = 1; n < lines.Length; n++)
            {
                if (lines[n].StartsWith("#"))
                    continue;
                var count = FieldCount(lines[n]);
                if (count == expected)
                    imported++;
                else
                {
                    log.Add(string.Format("Row {0} has {1} fields, header has {2}", n, count, expected));
                    failed++;
                }
            }
            if (failed > 0)
            {
                log.Add(string.Format("Import of {0} failed: {1} rows failed", file, failed));
                return -1;
            }
            log.Add(string.Format("Imported {0} rows from {1}{2}", imported, file, commit ? ", committed" : ", not committed"));
            return 0;
        }

        /// <summary>
        /// Commas inside double quotes do not separate fields; a doubled quote toggles twice and so
        /// leaves the state unchanged.
        /// </summary>
        private static int FieldCount(string line)
        {
            var inQuotes = false;
            var count = 1;
            foreach (var c in line)
            {
                if (c == '"')
                    inQuotes = !inQuotes;
                else if (c == ',' && !inQuotes)
                    count++;
            }
            return count;
        }

        /// <summary>
        /// Writes a one-row CSV naming the collection and filter; with zip it is the single entry
        /// "&lt;name&gt;.csv" of a zip archive written to outFile itself.
        /// </summary>
        private static int Report(string collection, string filter, string outFile, bool zip, List<string> log)
        {
            if (outFile == "")
            {
                log.Add("No --outfile given");
                return -1;
            }
            var text = string.Format("\"Collection\",\"Filter\",\"Created\"{3}\"{0}\",\"{1}\",\"{2:yyyy-MM-dd HH:mm:ss}\"{3}",
                collection, filter, DateTime.Now, Environment.NewLine);
            File.Delete(outFile);
            if (zip)
                using (var archive = ZipFile.Open(outFile, ZipArchiveMode.Create))
                using (var writer = new StreamWriter(archive.CreateEntry(Path.GetFileNameWithoutExtension(outFile) + ".csv").Open()))
                    writer.Write(text);
            else
                File.WriteAllText(outFile, text);
            log.Add(string.Format("Report of collection {0} with filter {1} written to {2}{3}", collection, filter, outFile, zip ? " (zip)" : ""));
            return 0;
        }
    }
}
