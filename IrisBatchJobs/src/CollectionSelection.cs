/*
 * Holds a choice of collection IDs as one value, a numeric range or a custom comma-separated list.
 * It checks the custom list and turns any of the three into a comma-separated ID string.
 */
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;

namespace Iris.BatchJobs
{
	[SuppressMessage("ReSharper", "UnusedAutoPropertyAccessor.Global")]
	public class CollectionSelection
	{
		public CollectionSelectionEnum Selection { get; set; }
		public decimal Single { get; set; } = 1;
		public decimal RangeFrom { get; set; } = 1;
		public decimal RangeTo { get; set; } = 1;
		public string CustomList { get; set; } = string.Empty;
		public string Error { get; set; }
		public bool ValidateCustomList()
		{
			try
			{
				// Only the Custom mode is checked, and Single and Range always pass.
				if (Selection == CollectionSelectionEnum.Custom)
				{
					if (string.IsNullOrEmpty(CustomList))
					{
						Error = "Please add at least one Collection ID to the Custom box.";
						return false;
					}

					// Empty entries are dropped, so "1,,2" passes, and int.TryParse accepts
					// surrounding spaces, so "1, 2" passes too.
					foreach (var elt in CustomList.Split(",".ToCharArray(), System.StringSplitOptions.RemoveEmptyEntries))
					{
						if (int.TryParse(elt, out int result) == false)
						{
							Error = "The item '" + elt + "' is not a valid Collection ID.";
							return false;
						}
					}
				}

				return true;
			}
			catch
			{
				return false;
			}
		}

		public override string ToString()
		{
			switch (Selection)
			{
				case CollectionSelectionEnum.Single:
					return Single.ToString(CultureInfo.InvariantCulture);
				case CollectionSelectionEnum.Range:
					var from = System.Convert.ToInt32(RangeFrom);
					// From 3 to 5 gives count 3 and "3,4,5", while a RangeTo below RangeFrom gives
					// count 1 and just the start value.
					var count = System.Math.Max(1, System.Convert.ToInt32(RangeTo) - from + 1);
					return Enumerable.Range(from, count).Select(i => i.ToString(CultureInfo.InvariantCulture)).Aggregate((s1, s2) => s1 + "," + s2);
				case CollectionSelectionEnum.Custom:
					return CustomList;
				default:
					// Thrown for any Selection value outside the three handled cases.
					throw new System.ArgumentOutOfRangeException();
			}
		}
	}
}
