/*
 * A lookup over reports keyed by their Guid. Both the list and the single-key path fetch the two
 * data providers and call LoadReports for the current navigation's context and the functionality
 * id from the module parameters. The list path returns the loaded reports sorted by name, the key
 * path returns the one report matching a Guid, and the lookup shows each report by its Name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Controls;
using Lanlavik.Data;
using Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Company.Navigations;

namespace Lanlavik.Porc.Core.Common.Reports
{
    /// <summary>
    /// Module de lookup : recherche d'un lookup de report
    /// </summary>    
    public class LookupReportModule : POCustomLookupModule<LookupReportModule, Report, Guid, ReportParams>
    {
        /// <inheritdoc />
        protected override Report KeyToEntity(Guid key)
        {
            NavigationDataProvider navigationProvider = InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description);
            ReportDataProvider reportProvider = InstanceFor<ReportDataProvider>(ReportDataProvider.Description);
            // LoadReports runs first for the same context and functionality as the list path; its
            // result is not checked here before LoadReport is called.
            reportProvider.LoadReports(navigationProvider.CurrentNavigationContext.POContext, Params.Entity.ReportFunctionalityId);
            Report entity = reportProvider.LoadReport(key);
            return entity;
        }

        /// <inheritdoc />
        protected override IEnumerable<Report> LoadEntities()
        {
            List<Report> reports = new List<Report>();
            NavigationDataProvider navigationProvider = InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description);
            ReportDataProvider reportProvider = InstanceFor<ReportDataProvider>(ReportDataProvider.Description);
            BusinessResult<List<Report>> result = reportProvider.LoadReports(navigationProvider.CurrentNavigationContext.POContext, Params.Entity.ReportFunctionalityId);
            // A failed load, a null value or an empty value all end in an empty list, never null.
            if (result.IsSuccess && !result.Value.IsNullOrEmpty())
            {
                // Sorted by Name with the default string comparer; for example "Margins", "Costs"
                // become "Costs", "Margins", and equal names keep their loaded order.
                reports.AddRange(result.Value.OrderBy(item => item.Name));
            }
            return reports;
        }

        /// <inheritdoc />
        protected override Guid EntityToKey(Report entity)
        {
            if (entity == null)
            {
                // A null report cannot be turned into a key.
                throw new ArgumentNullException("entity");
            }
            return entity.Id;
        }

        /// <inheritdoc />
        protected override string ViewToText(EntityViewBase<Report> view)
        {
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }
            // The text shown for a row is the report's Name, the same value the list is sorted on.
            return view.Entity.Name;
        }
    }

}
