using System;
using System.Collections.ObjectModel;

namespace Lanlavik.Data.Internal
{
    /// <summary>
    /// A list of business violations (those of a view, of a result...).
    /// </summary>
    [Serializable]
    public class BusinessViolationCollectionBase : Collection<BusinessViolation>
    {
    }
}
