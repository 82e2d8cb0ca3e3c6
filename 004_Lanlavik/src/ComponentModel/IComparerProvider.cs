/*
 * Exposes a non-generic IComparer through the SortComparer property.
 */
using System.Collections;
namespace Lanlavik.ComponentModel
{
    public interface IComparerProvider
    {
        IComparer	SortComparer { get; }
    }
}
