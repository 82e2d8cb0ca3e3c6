/*
 * Worksheet module base that fixes the navigation manager type to NavigationManager. The entities
 * must implement IWorkSheet and the filters IFilterWorkSheet, both with public parameterless
 * constructors. The given options are forwarded unchanged to the base.
 */
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Porc.Core.Breeding.WorkSheets;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Porc.Core.Common.Modules
{
    [SuppressMessage("Microsoft.Design", "CA1005:AvoidExcessiveParametersOnGenericTypes", Justification = "Ancêtre module")]
    public class POWorkSheetModule<TEntity, TEntityView, TFilterEntity, TFilterEntityView, TFilterModule> : 
        POWorkSheetModule<TEntity, TEntityView, TFilterEntity, TFilterEntityView, NavigationManager, TFilterModule>
        where TEntity : class, IWorkSheet, new()
        where TEntityView : ViewBase<TEntity>
        where TFilterEntity : class, IFilterWorkSheet, new()
        where TFilterEntityView : ViewBase<TFilterEntity>
        where TFilterModule : POFilterBreedingNavigationModule<TFilterEntity, TFilterEntityView>
    {
        /// <summary>
        /// No parameterless constructor is declared, so every subclass must pass an options array.
        /// </summary>
        public POWorkSheetModule(UIModuleOption[] modules)
            : base(modules)
        {
        }
    }
}
