/*
 * Extends the framework binding list with incremental search: a support flag and a lookup by
 * property descriptor and key that returns an int.
 */
using System.Collections;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
namespace Lanlavik.ComponentModel
{
    [SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix")]
    public interface IBindingList : IList, ICollection, IEnumerable, System.ComponentModel.IBindingList
    {
        bool SupportsIncrementalSearching { get;}
        int FindIncremental(PropertyDescriptor propertyDescriptor, object key);
    }
}
