/*
 * Column data types with fixed numbers 0 to 22, String being the default. Int32 equals Integer, so
 * a switch cannot list both.
 */
using System;

namespace Lanlavik.Data
{
    public enum ColumnType
    {
        String = 0,
        Integer = 1,
        SmallInt = 2,
        LongInt = 3,
        Double = 4,
        DateTime = 5,
        Boolean = 6,
        Guid = 7,
        Blob = 8,
        Byte = 9,
        Decimal = 10,
        Single = 11,
        Object = 12,
        DataReader = 13,
        Reference = 14,
        ListObjects = 15,
        ListValues = 16,
        TimeSpan = 17,
        Unknown = 18,
        Numeric = 19,
        Formula = 20,
        Date = 21,
        Picture = 22,
        Int32 = Integer,
    }
}
