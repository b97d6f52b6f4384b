// Stand-in for the maker's Enterprise.Common.Collections (not available here): a small working replacement.
using System.Collections.Generic;

namespace Enterprise.Common.Collections
{
    public static class CollectionExtensions
    {
        public static void AddConditional<T>(this ICollection<T> collection, T item, bool condition)
        {
            if (condition)
            {
                collection.Add(item);
            }
        }
    }
}
