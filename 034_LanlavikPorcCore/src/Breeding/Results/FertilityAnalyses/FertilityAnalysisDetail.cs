/*
 * One row of a fertility analysis: a criterion with its name, format and sort number, a list of
 * nullable result values, and nullable total and average.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Porc.Core.Common;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses
{    
    public class FertilityAnalysisDetail
    {
        public Common.Results.Result CriterionId { get; set; }
        public int SortNumber { get; set; }
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<decimal?> ResultValues { get; set; }
        public decimal? Total { get; set; }
        public decimal? Average { get; set; }
        public string CriterionName { get; set; }
        public String CriterionFormat { get; set; }
        
        /// <summary>
        /// The list holds nullable decimals, so an entry with no value can stay in place as null
        /// instead of being removed.
        /// </summary>
        public FertilityAnalysisDetail()
        {
            this.ResultValues = new List<decimal?>();
        }
    }
}
