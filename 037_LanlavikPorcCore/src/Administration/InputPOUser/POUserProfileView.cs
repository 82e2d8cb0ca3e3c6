using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Controls.Internal;
using System;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Porc.Core.Administration.InputPOUser
{ 
	/// <summary>
	/// Vue pour l'édition de POUserProfile.
	/// </summary>
	public class POUserProfileView : EntityViewBase<POUserProfile>
	{
		#region Properties descriptions
		/// <summary>
		/// Description de la propriété :  une vue de l'entité complète POUserProfile.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","9.8.12.0")]
		public static readonly EntityInstanceProperty<POUserProfile, POUserProfileView> POUserProfileViewInstance = new EntityInstanceProperty<POUserProfile, POUserProfileView>();
		/// <summary>
		/// Description de la propriété :  utilisateur POC associé
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","9.8.12.0")]
		public static readonly EntityValueProperty<POUserProfile, POUserProfileView,Guid> UserIdProperty = new EntityValueProperty<POUserProfile, POUserProfileView,Guid>("UserId");
		/// <summary>
		/// Description de la propriété :   identifiant du POProfile d'activité associé.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","9.8.12.0")]
		public static readonly EntityValueProperty<POUserProfile, POUserProfileView,Nullable<Guid>> ProfileIdProperty = new EntityValueProperty<POUserProfile, POUserProfileView,Nullable<Guid>>("ProfileId");
		/// <summary>
		/// Description de la propriété :   indicateur d'accès à toutes les unités de productions.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","9.8.12.0")]
		public static readonly EntityValueProperty<POUserProfile, POUserProfileView,Nullable<bool>> AccessAllProductionUnitProperty = new EntityValueProperty<POUserProfile, POUserProfileView,Nullable<bool>>("AccessAllProductionUnit");
		#endregion
		
        /// ------------------------------------------------------------------------
		/// <summary>
		/// Constructeur de POUserProfileView
		/// </summary>
		public POUserProfileView()
			: base()
		{
			LookupPOProfileModule.LookupEvents[ProfileIdProperty].Initialize += POUserProfileView_Initialize;
		}
		#region Handlers
		private void POUserProfileView_Initialize(object sender, InitializeLookupModuleEventArgs<POProfileParams> e)
		{
			e.Params.ProfileType = POProfileType.Activity;
		}
		#endregion

		#region Accessor methods



		#region UserId

		/// ------------------------------------------------------------------------
		/// <summary>
		///   utilisateur POC associé
		/// </summary>
		///<value>
		///  Un Guid
		///</value>
		/// <exception cref="InvalidOperationException">Une exception de la classe System.InvalidOperationException est levée si l'opération n'est pas valide.</exception>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","9.8.12.0")]
		public Guid UserId
		{
			get { return GetValue<Guid>(UserIdProperty); }
			set { SetValue<Guid>(UserIdProperty, value); }
		}

		#endregion

		#region ProfileId

		/// ------------------------------------------------------------------------
		/// <summary>
		///   identifiant du POProfile d'activité associé.
		/// </summary>
		///<value>
		///  Un Guid?
		///</value>
		/// <exception cref="InvalidOperationException">Une exception de la classe System.InvalidOperationException est levée si l'opération n'est pas valide.</exception>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","9.8.12.0")]
		public Nullable<Guid> ProfileId
		{
			get { return GetValue<Nullable<Guid>>(ProfileIdProperty); }
			set { SetValue<Nullable<Guid>>(ProfileIdProperty, value); }
		}

		#endregion

		#region AccessAllProductionUnit

		/// ------------------------------------------------------------------------
		/// <summary>
		///   indicateur d'accès à toutes les unités de productions.
		/// </summary>
		///<value>
		///  Un bool?
		///</value>
		/// <exception cref="InvalidOperationException">Une exception de la classe System.InvalidOperationException est levée si l'opération n'est pas valide.</exception>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","9.8.12.0")]
		public Nullable<bool> AccessAllProductionUnit
		{
			get { return GetValue<Nullable<bool>>(AccessAllProductionUnitProperty); }
			set { SetValue<Nullable<bool>>(AccessAllProductionUnitProperty, value); }
		}

		#endregion
		#endregion
	}
}
