using System;
using System.Collections.Generic;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Gilts
{
    /// <summary>
    /// Fournit les méthodes de règles métiers associées aux entités métiers liées aux fiches de travail de la gestion des cycles des truies cochettes.
    /// </summary>
    public static class WorkSheetGiltRule
    {
        /// <summary>
        /// Retourne <c>true</c> s'il est possible d'accéder à la fiche de travail pour les cochettes à partir des conditions de filtre.
        /// </summary>
        /// <param name="gilt">Fiche de travail pour les cochettes concernée.</param>
        /// <param name="filter">Filtre à appliquer.</param>
        /// <returns><c>true</c> s'il est possible d'accéder à la fiche de travail pour les cochettes à partir des conditions de filtre, sinon <c>false</c>.</returns>
        public static bool Filtered(WorkSheetGilt gilt, FilterWorkSheetGilt filter)
        {
            bool result = true;
            if(gilt == null)
                throw new ArgumentNullException("gilt");
            if(filter == null)
                throw new ArgumentNullException("filter");
            // NoStatus disables the status criterion. Otherwise the gilt's status is derived from
            // its entry and last-event parities and must equal the filter's status exactly.
            result = filter.GiltStatus == GiltStatus.None || filter.GiltStatus == SowRule.GetGiltStatus(gilt.EntryParity, gilt.LastEventParity, false);
            // Sow groups and locations are optional narrowing criteria evaluated only while the
            // result is still true; a gilt must share at least one group with the filter.
            if(result && !filter.SowsGroupIds.IsNullOrEmpty())
            {
                bool sowsGroupResult = false;
                foreach(var sowsGroupId in filter.SowsGroupIds)
                    sowsGroupResult = sowsGroupResult || gilt.SowsGroupIds.Exists(sowsGroup => sowsGroup.IsEqual(sowsGroupId));
                result &= sowsGroupResult;
            }
            if(result && !filter.LocalizationIds.IsNullOrEmpty())
                result = filter.LocalizationIds.Contains(gilt.LocalizationId.GetValueOrDefault());
            return result;
        }
        /// <summary>
        /// Vérifie si les critères du filtre sont cohérents.
        /// </summary>
        /// <param name="filterEntity">Filtre à vérifier.</param>
        /// <param name="today">Date du jour.</param>
        /// <returns><see cref="BusinessResult"/> associé au résultat de la vérification.</returns>
        public static BusinessResult Check(FilterWorkSheetGilt filterEntity, DateTime? today)
        {
            BusinessResult result = new BusinessResult();
            // The start date is mandatory, and it may not be earlier than today.
            if(!filterEntity.DateFrom.HasValue)
                result.AddError(() => filterEntity.DateFrom, BusinessErrorKindsCore.BreedingWorkSheet.DateMandatory, "Core.Breeding.WorkSheets.Gilts.FilterWorkSheetGiltControl.DateMandatory");
            else if(filterEntity.DateFrom.IsLessThan(today))
                result.AddError(() => filterEntity.DateFrom, BusinessErrorKindsCore.BreedingWorkSheet.DateError, "Core.Breeding.WorkSheets.Gilts.FilterWorkSheetGiltControl.DateError");
            return result;
        }
    }
}
