using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Markup;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Porc.Core.Administration.InputPOUser;
using Lanlavik.Rights;
using Lanlavik.Windows.Rights;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Administration.Delegations
{
	/// <summary>
	/// Fiche de saisie InputDelegation.
	/// </summary>
    public partial class InputDelegationForm : UIForm
	{
		#region private methods

		/// ------------------------------------------------------------------------
		/// <summary>
		/// Initialise le module.
		/// </summary>
		private void InitializeModule()
		{
			// The form's module is created through the factory and kept in InternalModule; the
			// Module property only casts that field, so it must be set before Module is read.
			InternalModule = (IUIModule)UIModuleFactory.CreateModule<InputDelegationModule>();
		}
		#endregion
		
		#region public methods

		/// ------------------------------------------------------------------------
		/// <summary>
		/// Renvoie le module de la fiche actuelle
		/// </summary>
		/// <results>Retourne le module associé à la fiche.</results>
		/// <exception cref="InvalidCastException">Une exception de la classe System.InvalidCastException est levée si l'opération n'est pas valide.</exception>
		public InputDelegationModule Module
		{
			// This cast throws InvalidCastException if InternalModule was set to a module of
			// another type through the base class.
			get { return (InputDelegationModule)InternalModule; }
			set { InternalModule = (IUIModule)value; }
		}

		#region Overrides of UIModuleForm

		/// -----------------------------------------------------------------------------
        /// <summary>
		/// Fiche dans laquelle IsScrollable vaut la valeur par défaut
		/// </summary>
        /// -----------------------------------------------------------------------------
		public override bool IsScrollableDefault
        {
        	// Returning false keeps the form itself from scrolling.
        	get { return false; }
        }

		#endregion
		#endregion

		/// ------------------------------------------------------------------------
		/// <summary>
		/// Constructeur de InputDelegationForm.
		/// </summary>
		public InputDelegationForm()
		{
			// Components are loaded before the module is created so the named grid columns exist
			// when the module is attached.
			InitializeComponent();
			InitializeModule();
		}
	}
}
