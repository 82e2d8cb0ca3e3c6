using System;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Porc.Core.Breeding.Results;
using Lanlavik.ComponentModel;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Breeding.Results.Controls;
using Lanlavik.Data;
using System.Windows;
using Lanlavik.Porc.Core.Breeding.Results.PeriodResults.ResultPeriodResult;
using Lanlavik.Rights;

namespace Lanlavik.Porc.Core.Breeding.Results.PeriodResults
{
    /// <summary>Module associé à la fenêtre SowFilterPeriodResultForm</summary>
    public partial class SowFilterPeriodResultModule : POItemModule<SowFilterResult, SowFilterResultView>
    {
        /// <summary>Le type SowFilterPeriodResultModule en tant qu&apos;IObjectDescription</summary>
        public static readonly ObjectDescription<SowFilterPeriodResultModule> Description = new ObjectDescription<SowFilterPeriodResultModule>(ObjectScope.Instance);

        private SowFilterPeriodResultParameter FilterParameter { get; set; }

        /// <summary>Initialise une nouvelle instance de la classe <see cref="SowFilterPeriodResultModule" />.</summary>
        public SowFilterPeriodResultModule() : base(UIModuleBaseOptions.ReadOnly)
        {
            this.Manager.SaveExecuted += new EventHandler<ExecutedEventArgs>(this.Manager_SaveExecuted);
        }

        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            // Saving only goes through the supplied handler; with no parameter loaded or no
            // handler, the save event leaves Success untouched.
            if (FilterParameter != null && FilterParameter.SaveHandler != null)
            {
                // Appel du delegué de sauvegarde
                // Cette façon de procéder est atypique mais répond aux besoins spécifiques des résultats:
                //      => Les données utilisateurs son stockées dans la table T_Period_RES et non dans la table T_Filter_RES
                //      => Le filtre résultat doit être sauvegardé pour que les rafraîchissements automatiques soient corrects
                // The handler receives the entity being edited and the column number from the
                // parameter, so Load must have run before a save.
                BusinessResult result = FilterParameter.SaveHandler(this.CurrentItem.UpdatingEntity, FilterParameter.ColumnNo);
                this.CheckBusinessResult(result);
                // Success is read from the result returned by the handler.
                e.Success = result.IsSuccess;
            }
        }

        /// <summary>Charge le FilterPeriodResult à afficher</summary>
        /// <param name="filterParameter">Les paramètres du filtre</param>
        public void Load(SowFilterPeriodResultParameter filterParameter)
        {
            // Load requires a parameter because the save handler and column number are later read
            // from it.
            if (filterParameter == null)
            {
                throw new ArgumentNullException("filterParameter");
            }
            FilterParameter = filterParameter;
            // The filter result from the parameter becomes the current item, which the save
            // handler later receives.
            this.Manager.MoveCurrentTo(filterParameter.SowFilterResult);
        }
    }
}
