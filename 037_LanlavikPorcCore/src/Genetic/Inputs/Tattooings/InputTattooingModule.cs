using System;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.InputTattooingFarrowing;

namespace Lanlavik.Porc.Core.Genetic.Inputs.Tattooings
{
	/// <summary>
	/// Module de la fiche d'entée de saisie de tatouage et de validation.
	/// </summary>
	public class InputTattooingModule : POInputItemModule<TattooingFarrowing, TattooingFarrowingView>
	{
		/// <summary>
		/// Obtient ou défini un objet contenant les paramètres pour la fiche de saisie de tatouage.
		/// </summary>
		private TattooingParameter _tattooingParameter { get; set; }

		/// <summary>
		/// Initialisation du module après l'apppel de son constructeur.
		/// </summary>
		public override void OnInitialized()
		{
			base.OnInitialized();
		}

        #region Constructeur
		/// <summary>
		/// Initialise une nouvelle instance de la classe <see cref="InputTattooingModule"/>.
		/// </summary>
		public InputTattooingModule() : base(UIModuleBaseOptions.ReadOnly)
		{
			// Handlers are attached to static view instances, so each module created adds another
			// subscription that stays attached.
			Manager.SaveExecuted += Manager_SaveExecuted;
			TattooingFarrowingView.TattooingFarrowingViewInstance.Initialized += TattooingFarrowingViewInstance_Initialized;
			TattooingView.TattooingViewInstance.SetDefaultValues += TattooingViewInstance_SetDefaultValues;
		}
		/// <summary>
		/// Récupération des paramètres lors de l'initialisation de l'instance, on dépose la référence dans <see cref="TattooingFarrowingView.tattooingParameterNewLitter"/>.
		/// </summary>
		/// <param name="sender">Object envoyant l'événement.</param>
		/// <param name="e">Arguments de l'événement.</param>
		private void TattooingFarrowingViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<TattooingFarrowing, TattooingFarrowingView> e)
		{
			// _tattooingParameter is assigned only at the end of Load; before any Load the view
			// keeps its default.
			if (_tattooingParameter != null)
				e.EntityView.tattooingParameterNewLitter = _tattooingParameter.NewLitter;
		}
		/// <summary>
		/// Gère la définition des valeurs par défaut la création d'une nouvelle entité.
		/// (Sexe, molette, cage...)
		/// </summary>
		/// <param name="sender">Objet déclenchant l'événement.</param>
		/// <param name="e">Contient les données de l'événement.</param>
		private void TattooingViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<Tattooing, TattooingView> e)
		{
			// The sex of a new tattooing comes from the parameter of the last Load, so new rows in
			// a female form are female and male otherwise.
			if (_tattooingParameter != null)
				e.NewEntity.Sex = _tattooingParameter.IsFemaleTattooings ? Sex.Female : Sex.Male;

			// Shared defaults are applied after the sex is set, so they receive an entity that
			// already carries its sex.
			TattooingView.SetDefaultValues(e.NewEntity, this);
		}
#endregion
		#region Propriétés Statiques

		/// <summary>
		/// Obtient la description de l'instance de <see cref="InputTattooingModule"/>.
		/// </summary>
		public static readonly IObjectDescription<InputTattooingModule> Description = new ObjectDescription<InputTattooingModule>(ObjectScope.Context);
		#endregion
		#region Methodes

		/// <summary>
		/// Déclenché après l'appel de la méthode <see cref="UIModuleManager.Save(bool)"/>.
		/// </summary>
		/// <param name="sender">Object envoyant l'événement.</param>
		/// <param name="e">Arguments de l'événement.</param>
		private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
		{
			// With no parameter or no handler, the save result stays as set by the manager;
			// otherwise the handler decides success.
			if (_tattooingParameter != null && _tattooingParameter.SaveHandler != null)
			{
				BusinessResult result = _tattooingParameter.SaveHandler(CurrentItem.UpdatingEntity);
				// Checking the result before copying IsSuccess reports a failing handler to the
				// user while the save is still marked failed.
				CheckBusinessResult(result);
				e.Success = result.IsSuccess;
			}
		}

		/// <summary>
		/// Charge les sources de remarque de la vue en fonction des paramètres reçus par la fiche.
		/// </summary>
		/// <param name="tattooingParameter">Paramètres de la fiche de saisie des tatouages.</param>
		public void Load(TattooingParameter tattooingParameter)
		{
			// A null parameter is rejected before any remark loading, so the module never keeps a
			// null parameter from this path.
			if (tattooingParameter == null)
			{
				throw new ArgumentNullException("tattooingParameter");
			}
			if (tattooingParameter.IsFemaleTattooings)
			{
				// Only the list matching the sex is completed; the other sex's tattooings keep
				// their remark values as received.
				var result = InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(RemarkConceptKind.Tattooing, RemarkSubConceptKind.FemaleTattooing);

				// If the preset remarks fail to load, the items are left untouched and loading
				// carries on without error.
				if (result.IsSuccess)
				{
					foreach (var item in tattooingParameter.TattooingFarrowing.FemalesTattooings)
					{
						RemarkValuesView.CompleteRemarkValues(item.RemarkValues, result.Value);
					}
				}
			}
			else
			{
				var result = InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(RemarkConceptKind.Tattooing, RemarkSubConceptKind.MaleTattooing);

				if (result.IsSuccess)
				{
					foreach (var item in tattooingParameter.TattooingFarrowing.MalesTattooings)
					{
						RemarkValuesView.CompleteRemarkValues(item.RemarkValues, result.Value);
					}
				}
			}

			// The parameter is stored before moving the current item so the view initialization
			// and default handlers read this parameter, not a previous one.
			_tattooingParameter = tattooingParameter;
			Manager.MoveCurrentTo(tattooingParameter.TattooingFarrowing);
		}

		#endregion Methodes
	}
}
