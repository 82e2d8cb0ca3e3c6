using Lanlavik.Data;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Outputs
{
    /// <summary>
    /// Filters sow cull worksheet rows and checks the cull filter's start date.
    /// </summary>
    public static class WorkSheetBreedingOutputRule
    {
        #region Static methods

        #region Methods

        #region Static methods

        #region Methods

        #region Public methods

        /// <summary>
        /// Filtered.
        /// </summary>
        /// <param name="output">The output.</param>
        /// <param name="filter">The filter.</param>
        /// <returns>Indicates if the specified output item is filtered.</returns>
        /// <exception cref="System.ArgumentNullException">output
        /// or
        /// filter</exception>
        public static Boolean Filtered(WorkSheetBreedingOutput output, FilterWorkSheetBreedingOutput filter)
        {
            Boolean filtered = true;

            // Checks the parameters
            if (output == null)
            {
                throw new ArgumentNullException("output");
            }
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            // When ToCull is not set, every row is rejected and the other criteria are never
            // tested.
            filtered = filter.ToCull;

            // Filtered by mode selected
            if (filtered)
            {
                filtered = BatchFiltered(output, filter);
            }

            // Filtered sows group
            if (filtered)
            {
                // A null or empty group list means no group restriction. Otherwise a row must
                // belong to at least one selected group.
                if (!filter.SowsGroupIds.IsNullOrEmpty())
                {
                    // Retrieves true only if current output matches on the sows group selected by user
                    Boolean valid = false;
                    foreach (Guid sowsGroupId in filter.SowsGroupIds)
                    {
                        valid = valid || (output.SowsGroupIds.Exists(delegate(Guid sowsGroup)
                                          {
                                              return sowsGroup.IsEqual(sowsGroupId);
                                          }));
                    }

                    filtered &= valid;
                }
            }

            // Filtered localizations
            if (filtered)
            {
                // A row without a location is compared using the default value of its type.
                if (!filter.LocalizationIds.IsNullOrEmpty())
                {
                    // Filtered by the localization chosen by user
                    filtered = filter.LocalizationIds.Contains(output.LocalizationId.GetValueOrDefault());
                }
            }

            return filtered;
        }

        /// <summary>
        /// Filtered.
        /// </summary>
        /// <param name="output">The output.</param>
        /// <param name="filter">The filter.</param>
        /// <returns>True if the specified output item is filtered otherwise, False.</returns>
        /// <exception cref="System.ArgumentNullException">output
        /// or
        /// filter</exception>
        private static Boolean BatchFiltered(WorkSheetBreedingOutput output, FilterWorkSheetBreedingOutput filter)
        {
            Boolean filtered = true;

            // Checks the parameters
            if (output == null)
            {
                throw new ArgumentNullException("output");
            }
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            // Filtered by batch selected
            filtered = filter.BatchIds.IsNullOrEmpty() || filter.BatchIds.Exists(delegate(Guid batch) { return batch.IsEqual(output.ExpectedBatchId); });

            return filtered;
        }

        /// <summary>
        /// Filters the outputs by sows group.
        /// </summary>
        /// <param name="outputs">The outputs.</param>
        /// <param name="filter">The filter.</param>
        /// <returns>The workSheetBreedingOutput filtered.</returns>
        /// <exception cref="System.ArgumentNullException">outputs
        /// or
        /// filter</exception>
        public static List<WorkSheetBreedingOutput> WorkSheetBreedingOutputFiltered(List<WorkSheetBreedingOutput> outputs, FilterWorkSheetBreedingOutput filter)
        {
            // Applies only the sow group criterion. When no groups are selected, the same list
            // instance is returned.
            if (outputs == null)
            {
                throw new ArgumentNullException("outputs");
            }

            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            // Gets the outputs
            var filteredOutputs = outputs;

            // Filter by sows group
            if (!filter.SowsGroupIds.IsNullOrEmpty())
            {
                // Get items with correpsonding sows group
                filteredOutputs = filteredOutputs.Where(item => filter.SowsGroupIds.Exists(delegate(Guid sowsGroupId) { return item.SowsGroupIds.Contains(sowsGroupId); })).ToList();
            }

            return filteredOutputs;
        }

        /// <summary>
        /// Checks the specified filter.
        /// </summary>
        /// <param name="filter">The filter.</param>
        /// <param name="today">Today's date.</param>
        /// <returns>The business result filter.</returns>
        public static BusinessResult Check(FilterWorkSheetBreedingOutput filter, DateTime today)
        {
            // Only DateFrom is checked. It must be set and must not fall before the given today.
            // For example, DateFrom equal to today is accepted.
            BusinessResult result = new BusinessResult();

            // Date is mandatory
            if (filter.DateFrom == null)
            {
                result.AddError(() => filter.DateFrom, BusinessErrorKindsCore.BreedingWorkSheet.DateMandatory, "Core.Breeding.WorkSheets.Outputs.FilterWorkSheetBreedingOutputControl.DateMandatory");
            }
            else
            {
                if (filter.DateFrom.Value.IsLessThan(today))
                {
                    result.AddError(() => filter.DateFrom, BusinessErrorKindsCore.BreedingWorkSheet.DateError, "Core.Breeding.WorkSheets.Outputs.FilterWorkSheetBreedingOutputControl.DateUpperOrEqualThanToday");
                }
            }

            return result;
        }

        #endregion

        #endregion

        #endregion

        #endregion

        #endregion
    }
}
