using System.Collections;

namespace Lanlavik.ComponentModel
{
    public interface IViewValueComparer : IComparer
    {
        /// <summary>
        /// Compare with values
        /// </summary>
        /// <param name="o1">obj1 : value of row1 (grid.SCells.GetValue)</param>
        /// <param name="o2">obj2 : value of row2 (grid.SCells.GetValue)</param>
        /// <param name="a1">bookmark up</param>
        /// <param name="a2">bookmark down</param>
        /// <param name="lookupCache">object cache</param>
        int Compare(object o1, object o2, object a1, object a2, object lookupCache = null);
    }
}
