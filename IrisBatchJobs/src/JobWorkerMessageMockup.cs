/*
 * Builds a sample run with the same string properties as JobWorkerInfo's display members, filled
 * with random but plausible values. The start lies 5 to 29 minutes before now, the count is 50 to
 * 1999, the result is always Success, and the id and file name follow JobWorkerInfo's pattern
 * without the work folder.
 */
namespace Iris.BatchJobs
{
    using System;

    public class JobWorkerMessageMockup
    {
        public JobWorkerMessageMockup(string jobName)
        {
            this.JobName = jobName;
            Random r = new Random();
            this.JobStartedTime = DateTime.Now.AddMinutes(-r.Next(5, 30)).ToShortDateAndTimeString();
            DateTime finished = DateTime.Now;
            this.JobFinishedTime = finished.ToShortDateAndTimeString();
            this.JobResult = Enum.GetName(typeof(JobResult), Iris.BatchJobs.JobResult.Success);
            this.JobCount = r.Next(50, 2000).ToString();
            this.JobId = string.Format("{0}#{1}", jobName, finished.ToString("yyyyMMdd_HHmmss"));
            this.JobFilename = string.Format("{0}.csv", JobId);
        }
        public string JobName { get; set; }

        public string JobStartedTime { get; set; }

        public string JobFinishedTime { get; set; }

        public string JobResult { get; set; }

        public string JobCount { get; set; }

        public string JobId { get; set; }

        public string JobFilename { get; set; }
    }
}
