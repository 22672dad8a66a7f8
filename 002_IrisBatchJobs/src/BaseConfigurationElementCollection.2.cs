using System.Collections.Generic;
using System.Configuration;

namespace Iris.BatchJobs
{
    /// <summary>
    /// Represents a configuration element containing a collection of child elements.
    /// Implements the generic IEnumerable interface over its elements.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class BaseConfigurationElementCollection<T> : ConfigurationElementCollection, IConfigurationElementCollectionElement, IEnumerable<T>
        where T : ConfigurationElement, IConfigurationElementCollectionElement, new()
    {
        /// <summary>
        /// Creates a new element of the collection's element type.
        /// </summary>
        /// <returns></returns>
        protected override ConfigurationElement CreateNewElement()
        {
            return new T();
        }

        #region IConfigurationElementCollectionElement

        /// <summary>
        /// Gets element key for a specified configuration element when overridden in a derived class.
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        protected override object GetElementKey(ConfigurationElement element)
        {
            // Every element must be a T; duplicate keys collide in the underlying map.
            return ((T)element).ElementKey;
        }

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


        #region IEnumerable

        /// <summary>
        /// Returns an object that can be used to iterate through the collection.
        /// </summary>
        /// <returns></returns>
        IEnumerator<T> IEnumerable<T>.GetEnumerator()
        {
            // Elements are read by index from the base collection, in configuration order.
            for (int i = 0; i < this.Count; i++)
            {
                yield return (T)BaseGet(i);
            }
        }

        #endregion IEnumerable
    }
}
