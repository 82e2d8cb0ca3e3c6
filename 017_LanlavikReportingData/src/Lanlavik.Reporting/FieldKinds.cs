using System;

namespace Lanlavik.Reporting.ReportDescription
{
    /// <summary>
    /// Where a report field takes its value from (flags: a field may be of several kinds).
    /// </summary>
    [Flags]
    public enum FieldKinds
    {
        None = 0,
        Unique = 0x1,
        UniqueIteration = 0x2,
        UniqueSort = 0x4,
        Sort = 0x8,
        Iteration = 0x10,
        Alphanumeric = 0x20,
        Variable = 0x40,
        Technical = 0x80,
        ConstantData = 0x100,
        UserDataIteration = 0x200,
        UserDataTilesIteration = 0x400,
        UserDataArrayIteration = 0x800,
        SaoDataIteration = 0x1000,
        LocalLabelData = 0x2000,
        AdditionnalDataIteration = 0x4000,
        SetupData = 0x8000
    }
}
