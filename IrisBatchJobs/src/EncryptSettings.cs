/*
 * Configuration section with a single Type attribute, read and written directly without change
 * notification.
 */
using System.Configuration;

namespace Iris.BatchJobs
{
    public class EncryptSettings : ConfigurationSection
    {
        [ConfigurationProperty("Type")]
        public string Type
        {
            get { return (string)base["Type"]; }
            set { base["Type"] = value; }
        }
    }
}
