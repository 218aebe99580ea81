/*
 * Reports true for a null collection or one whose Count is zero.
 */
using System.Collections.Generic;

namespace EnCore.SystemExtensions
{
	public static class CollectionExtensions
	{
		public static bool IsNullOrEmpty<T> (this ICollection<T> collection)
		{
			return collection is null || collection.Count == 0;
		}
	}
}
