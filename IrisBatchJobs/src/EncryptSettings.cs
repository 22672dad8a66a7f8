using System.Configuration;

namespace Iris.BatchJobs
{
    public class EncryptSettings : ConfigurationSection
    {
        [ConfigurationProperty("Type")]
        public string HostName
        {
            // This value is stored under the config attribute "Type", not "HostName".
            get { return (string)base["Type"]; }
            set { base["Type"] = value; }
        }
    }
}
