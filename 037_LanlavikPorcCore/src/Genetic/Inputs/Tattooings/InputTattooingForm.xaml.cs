using System;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Genetic.Lists;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;

namespace Lanlavik.Porc.Core.Genetic.Inputs.Tattooings
{
	/// <summary>
	/// Représente la fiche d'entrée du tatouage.
	/// </summary>
	public partial class InputTattooingForm : UIForm
	{
		#region Constructeurs

		/// <summary>
		/// Initialise une nouvelle instance de la classe <see cref="InputTattooingForm"/> et initialise le view model.
		/// </summary>
		public InputTattooingForm()
		{
			InitializeComponent();
			// Every parameter received re-prepares the module, so the form holds no module until
			// the first parameter arrives; the Module property casts InternalModule and is only
			// usable after that.
			PrepareParamChanged += InputTattooingForm_PrepareParamChanged;
		}

		#endregion Constructeurs

		#region Propriétés

		/// <summary>
		/// Obtient le module de la fiche.
		/// </summary>
		public InputTattooingModule Module
		{
			get { return (InputTattooingModule)InternalModule; }
		}

		/// <summary>
		/// Obtient la valeur indiquant si le scroll est activé pour la fiche.
		/// </summary>
		public override bool IsScrollableDefault
		{
			get { return false; }
		}

		#endregion Propriétés

		#region Méthodes

		/// <summary>
		/// Gère l'initialisation du module pour la fiche d'entrée de saisie de tatouage.
		/// </summary>
		private void InitializeModule()
		{
			InternalModule = UIModuleFactory.CreateModule<InputTattooingModule>();
		}

		/// <summary>
		/// Gère la préparation du module à chaque réception de paramètre par la fiche.
		/// </summary>
		/// <param name="sender">Object envoyant l'événement.</param>
		/// <param name="e">Arguments de l'événement.</param>
		private void InputTattooingForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
		{
			TattooingParameter tattooingParameter = e.Param as TattooingParameter;

			// Without a context there is no shared module to reuse, so a fresh module is built and
			// loaded with an empty farrowing.
			if (tattooingParameter != null && tattooingParameter.Context != null)
			{
				var module = tattooingParameter.Context.InstanceFor<InputTattooingModule>(InputTattooingModule.Description);
				// The control's sex flag is set before Load so the grid matches the parameter,
				// which also drives which remarks get completed.
				xTattooingControl.IsFemaleTattooings = tattooingParameter.IsFemaleTattooings;
				// The module comes from the context with context scope, so forms sharing that
				// context share one module and its state.
				InternalModule = module;
				Module.Load(tattooingParameter);
			}
			else
			{
				InitializeModule();
				// The fallback parameter keeps IsFemaleTattooings at its default, so it follows
				// the male branch of Load with an empty farrowing.
				Module.Load(new TattooingParameter { TattooingFarrowing = new TattooingFarrowing() });
			}
		}
		#endregion
	}
}
