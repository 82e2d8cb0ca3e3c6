namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Entities
{
    /// <summary>
    /// Concept of the remarks a worksheet prints as empty columns (the outputs worksheet casts it to
    /// <see cref="Lanlavik.Porc.Core.Common.Remarks.RemarkConceptKind"/>). RemarkConceptKind has no batch concept and no
    /// caller gives one, so Batch takes this enum's first value (no remark concept: no remark columns).
    /// </summary>
    public enum ConceptKind
    {
        Batch,
    }

    /// <summary>
    /// Sub-concept of those remarks (cast to <see cref="Lanlavik.Porc.Core.Common.Remarks.RemarkSubConceptKind"/>); no
    /// caller gives its value.
    /// </summary>
    public enum SubConceptKind
    {
        OutputsOfFarrowing,
    }
}
