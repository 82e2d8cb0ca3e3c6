namespace Lanlavik.Reporting.Data.NativeReport
{
    /// <summary>
    /// L'enumeration NatifFieldType contient les differents
    /// types de champs geres dans les composants de type
    /// Field, FieldArray ou FieldDetail.
    /// </summary>
    public enum NatifFieldType
    {
        /// <summary>
        /// Values follow declaration order; None is last and is not 0, so the default value of the
        /// enum is Alpha.
        /// </summary>
        Alpha,
        ListBox,
        Numeric,
        Currency,
        DataTime,
        Image,
        None
    }
}
