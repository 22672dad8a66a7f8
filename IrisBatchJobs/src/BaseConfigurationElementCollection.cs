/*
 * Exposes a configuration element collection as an IList of one element type, creating elements
 * through new() and keying each one by its ElementKey. Lookups by string key, by index and by
 * element all go through the base collection's Base* methods, so every add, remove and replace
 * follows the base keying rules.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics.CodeAnalysis;

namespace Iris.BatchJobs
{
	[SuppressMessage("ReSharper", "ArrangeThisQualifier")]
	public abstract partial class BaseConfigurationElementCollection<TConfigurationElementType> : ConfigurationElementCollection, IList<TConfigurationElementType>
		where TConfigurationElementType : ConfigurationElement, IConfigurationElementCollectionElement, new()
	{
		public TConfigurationElementType this[string elementKey] => (TConfigurationElementType) this.BaseGet(elementKey);

		IEnumerator<TConfigurationElementType> IEnumerable<TConfigurationElementType>.GetEnumerator()
		{
			// The base enumerator is non-generic, so each item is cast, and the enumerator is
			// disposed only if it implements IDisposable.
			var enumerator = this.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					yield return (TConfigurationElementType) enumerator.Current;
				}
			}
			finally
			{
				(enumerator as IDisposable)?.Dispose();
			}
		}

		protected override ConfigurationElement CreateNewElement()
		{
			// The configuration system calls this for each element it reads, so the type
			// constraint requires a parameterless constructor.
			return new TConfigurationElementType();
		}

		protected override object GetElementKey(ConfigurationElement element)
		{
			// Keys come only from ElementKey, and Remove below depends on the same key.
			return ((TConfigurationElementType) element).ElementKey;
		}

		public void Add(TConfigurationElementType configurationElement)
		{
			// Passing true makes a second element with an existing key throw instead of replacing
			// the first.
			this.BaseAdd(configurationElement, true);
		}

		public void Clear()
		{
			this.BaseClear();
		}

		public bool Contains(TConfigurationElementType configurationElement)
		{
			// BaseIndexOf returns -1 when the element is absent.
			return this.IndexOf(configurationElement) >= 0;
		}

		public void CopyTo(TConfigurationElementType[] array, int arrayIndex)
		{
			base.CopyTo(array, arrayIndex);
		}

		public bool Remove(TConfigurationElementType configurationElement)
		{
			// Removal goes by key, so a different element object with the same ElementKey also
			// removes the stored one.
			var key = this.GetElementKey(configurationElement);
			// Returns false when no element with that key existed.
			if (this.BaseGet(key) == null)
				return false;
			this.BaseRemove(key);
			return true;
		}

		bool ICollection<TConfigurationElementType>.IsReadOnly => this.IsReadOnly();

	    public int IndexOf(TConfigurationElementType configurationElement)
		{
			return this.BaseIndexOf(configurationElement);
		}

		public void Insert(int index, TConfigurationElementType configurationElement)
		{
			this.BaseAdd(index, configurationElement);
		}

		public void RemoveAt(int index)
		{
			this.BaseRemoveAt(index);
		}

		public TConfigurationElementType this[int index]
		{
			get { return (TConfigurationElementType) this.BaseGet(index); }
			set
			{
				// Replacing first removes the element at that index, then inserts the new one at
				// the same position.
				if (this.BaseGet(index) != null)
					this.BaseRemoveAt(index);
				this.BaseAdd(index, value);
			}
		}
	}
}
