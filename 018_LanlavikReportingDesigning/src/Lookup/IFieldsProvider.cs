/*
 * Two lookup contracts that return BusinessResult: fields are resolved by FieldKey or listed for
 * an iteration, and iterations are resolved by string key or listed from a given iteration.
 */
using Lanlavik.Reporting.ReportDescription;
using Lanlavik.Data;
using System.Collections.Generic;

namespace Lanlavik.Reporting.Designing.Lookup
{
    public interface IFieldsLookupDataProvider
    {
        BusinessResult<FieldInfo> NeedFieldInfo(FieldKey key);
        /// <summary>
        /// Callers that omit the filter pass FieldKinds.None.
        /// </summary>
        BusinessResult<IEnumerable<FieldInfo>> NeedListFieldInfo(IterationInfo iterationInfo, FieldKinds fieldKindsFilter = FieldKinds.None);
    }

    public interface IIterationsLookupDataProvider
    {
        BusinessResult<IterationInfo> NeedIterationInfo(string key);
        BusinessResult<IEnumerable<IterationInfo>> NeedListIterationInfo(IterationInfo iterationInfo);
    }
}
