using System.Collections.Generic;
using System.Configuration;

namespace Iris.BatchJobs
{
    /// <summary>
    /// Represents a configuration element containing a collection of child elements.
    /// Implements the generic IEnumerable interface over its elements.
    /// </summary>
    /// <typeparam name="TConfigurationElementType"></typeparam>
    public partial class BaseConfigurationElementCollection<TConfigurationElementType> : ConfigurationElementCollection, IConfigurationElementCollectionElement, IEnumerable<TConfigurationElementType>
        where TConfigurationElementType : ConfigurationElement, IConfigurationElementCollectionElement, new()
    {
        #region IConfigurationElementCollectionElement

        /// <summary>
        /// Gets the first non-empty key of the elements in the collection.
        /// </summary>
        public string ElementKey
        {
            get
            {
                // Elements whose key is null or empty are skipped.
                foreach (IConfigurationElementCollectionElement element in this)
                {
                    if (!string.IsNullOrEmpty(element.ElementKey))
                    {
                        return element.ElementKey;
                    }
                }

                // This also throws when the collection has elements but none of them has a key.
                throw new ConfigurationErrorsException("There are no elements in the collection");
            }
        }

        #endregion IConfigurationElementCollectionElement

    }
}
