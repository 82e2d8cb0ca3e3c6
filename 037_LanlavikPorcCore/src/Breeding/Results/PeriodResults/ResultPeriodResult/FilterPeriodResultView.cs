using System;
using System.Windows;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Breeding.Results;
using Lanlavik.Porc.Core.Breeding.Results.PeriodResults;
using Lanlavik.Porc.Core.Breeding.Results.PeriodResults.ResultPeriodResult;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;

namespace Lanlavik.Porc.Core.Breeding.Results.PeriodResults.ResultPeriodResult
{
    ///<summary>Vue du filtre de résultats de période</summary>
    public class FilterPeriodResultView : EntityViewBase<FilterPeriodResult>
    {
        /// <summary>Description de l&apos;instance de la vue</summary>
        public static readonly EntityInstanceProperty<FilterPeriodResult, FilterPeriodResultView> FilterPeriodResultViewInstance = new EntityInstanceProperty<FilterPeriodResult, FilterPeriodResultView>();

        /// <summary>Description de la liste des colonnes du filtre</summary>
        public static readonly EntityListProperty<FilterPeriodResult, FilterPeriodResultView, FilterPeriodResultColumn, FilterPeriodResultColumnView> FilterPeriodResultColumnsProperty = new EntityListProperty<FilterPeriodResult, FilterPeriodResultView, FilterPeriodResultColumn, FilterPeriodResultColumnView>("FilterPeriodResultColumns");

        /// <summary>Colonnes du filtre</summary>
        public ListView<FilterPeriodResultColumnView> FilterPeriodResultColumns
        {
            get
            {
                return GetValue<ListView<FilterPeriodResultColumnView>>(FilterPeriodResultColumnsProperty);
            }
        }

        /// <summary>Abonnements uniques aux descripteurs statiques : chaque handler s'exécute sur la vue filtre qui porte la colonne.</summary>
        static FilterPeriodResultView()
        {
            LookupPeriodResultKindModule.LookupEvents[(InputPropertyDescriptor)FilterPeriodResultColumnView.KindProperty].Initialize += OnKindLookup_Initialize;
            FilterPeriodResultColumnView.KindProperty.Changing += OnKindProperty_Changing;
            FilterPeriodResultViewInstance.Validating += OnFilterPeriodResultViewInstance_Validating;
            FilterPeriodResultColumnView.KindProperty.Changed += OnKindProperty_Changed;
        }

        // The descriptor events take no lambda, so each handler goes through a static method that
        // calls it on the view that raised the event.
        private static void OnKindLookup_Initialize(object sender, InitializeLookupModuleEventArgs<PeriodResultKindParam> e)
        {
            ParentOf(sender)?.KindLookup_Initialize(sender, e);
        }

        private static void OnKindProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<FilterPeriodResultColumn, FilterPeriodResultColumnView, PeriodResultKind> e)
        {
            ParentOf(e.EntityView)?.KindProperty_Changing(sender, e);
        }

        private static void OnFilterPeriodResultViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<FilterPeriodResult, FilterPeriodResultView> e)
        {
            e.EntityView.FilterPeriodResultViewInstance_Validating(sender, e);
        }

        private static void OnKindProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FilterPeriodResultColumn, FilterPeriodResultColumnView, PeriodResultKind> e)
        {
            ParentOf(e.EntityView)?.KindProperty_Changed(sender, e);
        }

        /// <summary>Constructeur de l&apos;objet.</summary>
        public FilterPeriodResultView()
        {
        }

        /// <summary>La vue filtre qui porte la colonne donnée.</summary>
        private static FilterPeriodResultView ParentOf(object columnView)
        {
            FilterPeriodResultColumnView column = columnView as FilterPeriodResultColumnView;
            return column != null ? column.ParentView as FilterPeriodResultView : null;
        }

        private void KindProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FilterPeriodResultColumn, FilterPeriodResultColumnView, PeriodResultKind> e)
        {
            // Mettre à jour la gestion des droits de modification de la typologie du filtre ainsi que l'historique pour les colonnes 3/4
            foreach(FilterPeriodResultColumnView filterPeriodResultColView in FilterPeriodResultColumns)
            {
                // Only columns 3 and 4 depend on the kinds chosen in other columns, so only their
                // rights are recomputed after any kind change.
                if (filterPeriodResultColView.ColumnNo >= 3)
                {
                    filterPeriodResultColView.RefreshKindColumnRightType();
                }
            }          
        }

        /// <summary>Rafraîchissement de la liste déroulante (URALED) des filtres min. max</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs{PeriodResultKindParam}"/> instance containing the event data.</param>
        private void KindLookup_Initialize(object sender, InitializeLookupModuleEventArgs<PeriodResultKindParam> e)
        {
            FilterPeriodResultColumnView filterPeriodResultColumnView = sender as FilterPeriodResultColumnView;
            // ColumnNo is assumed to have a value; the sender is also assumed to be a column view,
            // otherwise this throws.
            int index = filterPeriodResultColumnView.ColumnNo.Value;
            bool periodVisible = true;
            bool targetVisible = true;
            bool differenceValueVisibility = true;
            bool differenceGaugeVisibility = false;

            bool otherTarget = false;
            bool otherDifferenceValue = false;
            bool otherDifferenceGauge = false;

            // Columns 1 and 2 skip the scan, so for them the flags keep their defaults: period,
            // target and value difference visible, gauge difference hidden.
            if (index >= 3)
            {
                // Deux premieres colonnes sont pour le reel, inutile de les parcourir
                // Dans le cadre des ratios et des benchs et des consos
                // Si le premier ratio a pour libelle "Fertilite" alors on ne peux mettre comme libelle "Fertilite" sur le 2eme ratio
                for (int tmpIndex = 1; tmpIndex <= 3; tmpIndex++) // Il y a toujours trois colonnes depuis la 2.10.3
                {
                    // The list is indexed from 0 while ColumnNo starts at 1, so tmpIndex + 1 is
                    // the column number and the current column is excluded from the "other"
                    // checks.
                    if (this.UpdatingEntity.FilterPeriodResultColumns[tmpIndex].Kind == PeriodResultKind.Bench && tmpIndex + 1 != index)
                    {
                        otherTarget = true;
                    }
                    if (this.UpdatingEntity.FilterPeriodResultColumns[tmpIndex].Kind == PeriodResultKind.Consumption && tmpIndex + 1 != index)
                    {
                        otherDifferenceValue = true;
                    }
                    if (this.UpdatingEntity.FilterPeriodResultColumns[tmpIndex].Kind == PeriodResultKind.ZootechnicalCriterion && tmpIndex + 1 != index)
                    {
                        otherDifferenceGauge = true;
                    }

                    //Sur le "cell", on ne peut pas mettre un consommé ou une stat avant, ni derriere ...
                    if (this.UpdatingEntity.FilterPeriodResultColumns[tmpIndex].Kind == PeriodResultKind.Bench || this.UpdatingEntity.FilterPeriodResultColumns[tmpIndex].Kind == PeriodResultKind.Consumption || this.UpdatingEntity.FilterPeriodResultColumns[tmpIndex].Kind == PeriodResultKind.ZootechnicalCriterion)
                    {
                        // A bench, consumption or zootechnical kind in an earlier column hides
                        // Period; e.g. for column 4, a bench in column 3 (tmpIndex 2) hides it.
                        if (tmpIndex + 1 < index)  //Pour mettre Periode avant un bench/consommé/statistique, il ne faut pas avoir dans le filtre de période souhaitée mise à oui avant la colonne.
                        {
                            periodVisible = false; 
                        }
                    }
                    
                    //L'écart en jauge n'est proposé que si un bench est placé devant.
                    if (this.UpdatingEntity.FilterPeriodResultColumns[tmpIndex].Kind == PeriodResultKind.Bench && tmpIndex + 1 < index)  
                    {
                        // Only a bench in an earlier column allows the gauge difference; a later
                        // bench does not.
                        differenceGaugeVisibility = true;
                    }
                }
            }

            // IL NE PEUT Y AVOIR QU'UN SEUL PAR FILTRE
            if (otherTarget)
            {
                // Target, value difference and gauge difference each map to a kind already used
                // elsewhere, so once another column holds it the option is hidden; this overrides
                // the gauge flag set just above.
                targetVisible = false;
            }
            if (otherDifferenceValue)
            {
                differenceValueVisibility = false;
            }
            if (otherDifferenceGauge)
            {
                differenceGaugeVisibility = false;
            }

            // Mise à jour des visibilité en fonction de certaines conditions
            switch (filterPeriodResultColumnView.ColumnNo.Value)
            {
                // Column 1 is limited to Period and cannot be left empty.
                case 1:
                    e.Params.IsPeriodVisible = true;
                    e.Params.IsNoneVisible = false;
                    e.Params.IsTargetVisible = false;
                    e.Params.IsDifferenceValueVisible = false;
                    e.Params.IsDifferenceGaugeVisible = false;
                    break;
                // Column 2 never offers differences, whatever the other columns hold.
                case 2:
                    e.Params.IsPeriodVisible = true;
                    e.Params.IsNoneVisible = true;
                    e.Params.IsTargetVisible = targetVisible;
                    e.Params.IsDifferenceValueVisible = false;
                    e.Params.IsDifferenceGaugeVisible = false;
                    break;
                // Columns 3 and 4 share the same rules, driven by the flags computed from the
                // other columns.
                case 3:
                    e.Params.IsPeriodVisible = periodVisible;
                    e.Params.IsNoneVisible = true;
                    e.Params.IsTargetVisible = targetVisible;
                    e.Params.IsDifferenceValueVisible = differenceValueVisibility;
                    e.Params.IsDifferenceGaugeVisible = differenceGaugeVisibility;
                    break;
                case 4:
                    e.Params.IsPeriodVisible = periodVisible;
                    e.Params.IsNoneVisible = true;
                    e.Params.IsTargetVisible = targetVisible;
                    e.Params.IsDifferenceValueVisible = differenceValueVisibility;
                    e.Params.IsDifferenceGaugeVisible = differenceGaugeVisibility;
                    break;
            }
        }

        /// <summary>Handles the <see cref="E:Instance_Validating" />
        /// event.</summary>
        /// <param name="e">The <see cref="Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs{Lanlavik.Porc.Core.Breeding.Results.PeriodResults.ResultPeriodResult.FilterPeriodResult,Lanlavik.Porc.Core.Breeding.Results.PeriodResults.ResultPeriodResult.FilterPeriodResultView}" />
        /// instance containing the event data.</param>
        private void FilterPeriodResultViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<FilterPeriodResult, FilterPeriodResultView> e)
        {
            e.EntityView.CheckBusinessResult(this.CheckFilter());
        }
        
        /// <summary>Contrôles les propriétés de l'entité</summary>
        /// <returns>BusinessResult contenant les différents résultats</returns>
        public BusinessResult CheckFilter()
        {
            return PeriodResultRule.Check(UpdatingEntity);
        }

        /// <summary>Est appelé pour contrôler la typologie proposée pour une colonne</summary>
        /// <param name="sender">Contient la vue</param>
        /// <param name="e">Contient la colonne et la typologie proposée</param>
        private void KindProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<FilterPeriodResultColumn, FilterPeriodResultColumnView, PeriodResultKind> e)
        {
            // Columns other than 2 and 3 are checked against None as the neighbouring kind.
            PeriodResultKind? result = PeriodResultKind.None;

            switch (e.EntityView.ColumnNo)
            {
                case 2:
                    // Because the list is indexed from 0, column 2 is checked against the kind of
                    // column 3, and column 3 against column 4.
                    result = this.FilterPeriodResultColumns[2].UpdatingEntity.Kind;
                    break;
                case 3:
                    result = this.FilterPeriodResultColumns[3].UpdatingEntity.Kind;
                    break;
            }

            // The proposed kind is checked before it is applied, together with the kind of the
            // following column.
            e.EntityView.CheckBusinessResult(PeriodResultRule.CheckFilterPeriodResultKind(e.EntityView.UpdatingEntity, e.ProposedValue, result));
        }

        /// <summary>Indique si l'utilisateur a accès à plusieurs troupeaux pour définir si il peut filtrer tous les troupeaux. Si il ne peut filtrer tous les troupeaux, la colonne Troupeau n'est pas affichée</summary>
        /// <value>Type de droit de l'utilisateur</value>
        public RightType ProductionUnitIdsRightType
        {
            get
            {
                // A user limited to a single production unit gets no right, which hides the herd
                // column; several units give full rights.
                if (this.Module.InstanceFor(NavigationDataProvider.Description).CurrentNavigationContext.HasManyBreedingProductionUnit == false)
                {
                    return RightType.None;
                }
                return RightType.Full;
            }
        }
    }
}
