/*
 * One remark definition, with an optional category, its key, Code, Name, kind strings and display
 * settings. It is a plain data object with no checks.
 */
using System;

namespace Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding
{
    public class MobileRemark
    {
        #region Properties
        public Guid ProductionUnitId { get; set; }
        public Guid? RemarksCategoryId { get; set; }
        public Guid Id { get; set; }
        public string RemarkKey { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public string Kind { get; set; }
        public string ConceptKind { get; set; }
        public string SubConceptKind { get; set; }
        public string FormatText { get; set; }
        /// <summary>
        /// MinValue and MaxValue are nullable, so either bound may be absent; nothing here checks
        /// that min is at most max.
        /// </summary>
        public decimal? MinValue { get; set; }
        public decimal? MaxValue { get; set; }
        public bool Visible { get; set; }
        public int Sort { get; set; }
        /// <summary>
        /// PreviewOrder is nullable and stands beside the IsPreviewed flag; no rule here ties the
        /// two together.
        /// </summary>
        public bool IsPreviewed { get; set; }
        public int? PreviewOrder { get; set; }
        #endregion Properties
    }
}
