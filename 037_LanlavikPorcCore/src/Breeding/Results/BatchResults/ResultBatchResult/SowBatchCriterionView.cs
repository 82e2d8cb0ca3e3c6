using System;
using System.Collections.Generic;
using System.Text;
using Lanlavik.Porc.Core.Breeding.Results;
using Lanlavik.Data;
using Lanlavik.Resources;
using Lanlavik.Windows.Data;
using Lanlavik.Porc.Core.Breeding.Boars.Results;
using Lanlavik.Porc.Core.Breeding;

namespace Lanlavik.Porc.Core.Breeding.Results.BatchResults.ResultBatchResult
{
    public partial class SowBatchCriterionView : EntityViewBase<SowBatchCriterion>
    {
        public SowBatchCriterionView()
        {
            // BoarId1..BoarId4 are view-only values, so they are filled from BoarIds once the
            // entity instance is initialized, not in the constructor.
            SowBatchCriterionViewInstance.Initialized += new EventHandler<Windows.Data.PropertyDescription.EntityInstancePropertyInitializedEventArgs<SowBatchCriterion, SowBatchCriterionView>>(SowBatchCriterionViewInstance_Initialized);
            // The same handler serves all four boar pickers, so each one gets the same production
            // unit and covering date restriction.
            LookupBoarResultModule.LookupEvents[BoarId1Property].Initialize += BoarLookup_Initialize;
            LookupBoarResultModule.LookupEvents[BoarId2Property].Initialize += BoarLookup_Initialize;
            LookupBoarResultModule.LookupEvents[BoarId3Property].Initialize += BoarLookup_Initialize;
            LookupBoarResultModule.LookupEvents[BoarId4Property].Initialize += BoarLookup_Initialize;
        }

        public FilterBatchResultModule FilterModule { get { return Module.InstanceFor(FilterBatchResultModule.Description); } }

        /// <summary>
        /// Filtrage boars sur unité de production
        /// </summary>
        void BoarLookup_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<BoarResultParams> e)
        {
            // The boar picker only offers boars of the production unit selected in the filter
            // module, so the filter must have a current entity before a lookup opens.
            e.Params.ProductionUnitIds = new List<Guid> { FilterModule.CurrentEntity.ProductionUnitId };
            // Without a covering date, CoveringDate on the lookup params is left as it is and
            // boars are filtered on production unit only.
            if (CoveringDate != null)
            {
                e.Params.CoveringDate = CoveringDate.Value;
            }
        }
        /// <summary>
        /// Initialisation des géniteurs utilisés en 1er , en 2 nd etc.
        /// </summary>
        void SowBatchCriterionViewInstance_Initialized(object sender, Windows.Data.PropertyDescription.EntityInstancePropertyInitializedEventArgs<SowBatchCriterion, SowBatchCriterionView> e)
        {
            // Copies up to the first four entries of BoarIds into BoarId1..BoarId4 in list order;
            // extra entries are ignored. With an empty list all four stay at their default, and
            // with two entries only BoarId1 and BoarId2 are set.
            if (BoarIds.Count > 0)
            {
                BoarId1 = BoarIds[0];
                if (BoarIds.Count > 1)
                {
                    BoarId2 = BoarIds[1];
                }
                if (BoarIds.Count > 2)
                {
                    BoarId3 = BoarIds[2];
                }
                if (BoarIds.Count > 3)
                {
                    BoarId4 = BoarIds[3];
                }
            }
        }

        /// <summary>
        /// Jour de la monte
        /// </summary>
        public DayOfWeek? CoveringDay
        {
            get
            {
                // A missing covering date gives null, not a default day.
                if (CoveringDate != null)
                {
                    return CoveringDate.Value.DayOfWeek;
                }

                return null;
            }
        }

        /// <summary>
        /// Jour de la mise bas
        /// </summary>
        public DayOfWeek? FarrowingDay
        {
            get
            {
                if (FarrowingDate != null)
                {
                    return FarrowingDate.Value.DayOfWeek;
                }

                return null;
            }
        }

        /// <summary>
        /// Numéro animal avec des 0 devant les numériques pour pouvoir trier un tableau sur cette colonne
        /// (permet de mettre ensuite un "converter retourne la valeur réelle" dans le xaml afin de ne pas affichier les 0 de remplissage supplémentaires).
        /// </summary>
        public string RegisterNoForSort
        {
            // Sorting on this padded value keeps numeric register numbers in numeric order, so "9"
            // comes before "10".
            get { return BreederRule.RegisterNoForSort(RegisterNo); }
        }

        /// <summary>
        /// Identifiant du géniteur 1 utilisé pour la paternité.
        /// </summary>
        public Guid BoarId1
        {
            get { return base.GetValue(BoarId1Property); }
            set { base.SetValue(BoarId1Property, value); }
        }

        /// <summary>
        /// Identifiant du géniteur 2 utilisé pour la paternité.
        /// </summary>
        public Guid BoarId2
        {
            get { return base.GetValue(BoarId2Property); }
            set { base.SetValue(BoarId2Property, value); }
        }

        /// <summary>
        /// Identifiant du géniteur 3 utilisé pour la paternité.
        /// </summary>
        public Guid BoarId3
        {
            get { return base.GetValue(BoarId3Property); }
            set { base.SetValue(BoarId3Property, value); }
        }

        /// <summary>
        /// Identifiant du géniteur 4 utilisé pour la paternité.
        /// </summary>
        public Guid BoarId4
        {
            get { return base.GetValue(BoarId4Property); }
            set { base.SetValue(BoarId4Property, value); }
        }

        /// <summary>
        /// Libellé premières lignes du Tooltip  sur le Cadenas de la vue des résultas batch pour lot en sevrage zone Sortie du lot
        /// </summary>
        public string BatchExitKindLabel
        {

            get {

                // Rows with no exit kind show an empty label rather than a resource string.
                if (BatchExitKind == null)
                {
                    return string.Empty;
                }

                // 09/12/2021 / US #153 / Propriété "Nature" à "Non applicable"
                if (BatchExitKind== BreedingEventKind.HeatReturn)
                {
                    return ApplicationResources.Instance.GetString("Core.Breeding.Results.BatchResults.ResultBatchResultForm.HeatReturn");
                }

                // An output exit formats the nature together with the pregnancy state; a
                // NotApplicable pregnancy state gives an empty string in that slot instead of its
                // resource text.
                if (BatchExitKind == BreedingEventKind.Output)
                {
                    return ApplicationResources.Instance.GetString("Core.Breeding.Results.BatchResults.ResultBatchResultForm.BatchExitOutput",
                        EnumHelper.GetResourceString<BreedingEventNature?>(BatchExitNature),
                        // 22/11/2021 / US #144 / Ajout de la propriété Stade physiologique = Non applicable
                        BatchExitPregnancy == PregnancyState.NotApplicable ? "" : EnumHelper.GetResourceString<PregnancyState?>(BatchExitPregnancy));

                }

                // TOUS LES MODES à l'exception du mode "Sortie" : on affiche seulement le Typ de sortie
                if (BatchExitNature == null)
                {
                    return EnumHelper.GetResourceString<BreedingEventKind?>(BatchExitKind);

                }


                // Every other kind with a nature shows the kind and the nature through one
                // formatted resource string.
                return ApplicationResources.Instance.GetString("Core.Breeding.Results.BatchResults.ResultBatchResultForm.BatchExitKindLabel",
                    EnumHelper.GetResourceString<BreedingEventKind?>(BatchExitKind),
                    EnumHelper.GetResourceString<BreedingEventNature?>(BatchExitNature));
            }
        }
    }
}
