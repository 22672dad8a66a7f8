using System.Configuration;

namespace Iris.BatchJobs
{
    /// <summary>
    /// Configuration section that holds the list of batch jobs as a JobSettingsCollection.
    /// </summary>
    public class JobListSettings : ConfigurationSection
    {
        [ConfigurationProperty("JobList", IsDefaultCollection = false)]
        [ConfigurationCollection(typeof(JobSettingsCollection), AddItemName = "add", ClearItemsName = "clear", RemoveItemName = "remove")]
        public JobSettingsCollection JobList
        {
            // The configuration system creates this collection, so there is no setter.
            get { return (JobSettingsCollection)base["JobList"]; }
        }
    }
}
