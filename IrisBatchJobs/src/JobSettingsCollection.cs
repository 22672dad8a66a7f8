using System.Configuration;

namespace Iris.BatchJobs
{
    /// <summary>
    /// A BasicMap collection writes each job as its own child element rather than through add,
    /// remove and clear tags.
    /// </summary>
    [ConfigurationCollection(typeof(JobSettings), AddItemName = CONST_ELEMENT_NAME, CollectionType = ConfigurationElementCollectionType.BasicMap)]
    public class JobSettingsCollection : BaseConfigurationElementCollection<JobSettings>
    {
        private const string CONST_ELEMENT_NAME = "JobName";

        public override ConfigurationElementCollectionType CollectionType
        {
            get
            {
                return ConfigurationElementCollectionType.BasicMap;
            }
        }

        /// <summary>
        /// With BasicMap, each job element in the file is read and written under this tag,
        /// "JobName".
        /// </summary>
        protected override string ElementName
        {
            get
            {
                return CONST_ELEMENT_NAME;
            }
        }


    }
}
