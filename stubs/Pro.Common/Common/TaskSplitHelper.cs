// Stand-in for the maker's TaskSplitHelper: splits a list into batches of a given size.
using System.Collections.Generic;

namespace Pro.Common
{
    public static class TaskSplitHelper<T>
    {
        public static IEnumerable<List<T>> SplitCollectionsByPer(List<T> source, int perCount)
        {
            if (perCount < 1) perCount = 1;
            for (int i = 0; i < source.Count; i += perCount)
                yield return source.GetRange(i, System.Math.Min(perCount, source.Count - i));
        }
    }
}
