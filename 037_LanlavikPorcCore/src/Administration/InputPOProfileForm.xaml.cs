/*
 * Dialog form for entering a profile, bound to an InputPOProfileModule kept in InternalModule.
 * Without a provider, the module comes from UIModuleFactory. With a provider, the module is
 * fetched from it by description, receives the provider's current selection property and has its
 * rights initialized. When the dialog parameter changes, the string "1" switches the module to
 * integrated add and any other string clears that mode. The title is then picked from the module's
 * flag.
 */
namespace Lanlavik.Porc.Core.Administration
{
	using System.Diagnostics.CodeAnalysis;
	using System.Windows;

	using Lanlavik.ComponentModel;
	using Lanlavik.Porc.Core.Common;
	using Lanlavik.Progiciel.Windows;
	using Lanlavik.Windows;
	using Lanlavik.Windows.Controls;
	using Lanlavik.Windows.Data.Internal;
	using Lanlavik.Windows.Lookups;
	using Lanlavik.Windows.Lookups.Internal;

	/// <summary>
	/// Profile form.
	/// </summary>
	public partial class InputPOProfileForm : UIForm
	{
		private void InitializeModule()
		{
			this.InternalModule =
				Lanlavik.Windows.Data.UIModuleFactory.CreateModule<InputPOProfileModule>();
		}

		/// <summary>
		/// Gets or sets profile module.
		/// </summary>
		public InputPOProfileModule Module
		{
			get
			{
				// Same object as InternalModule, so assigning either side changes both.
				return (InputPOProfileModule)this.InternalModule;
			}

			set
			{
				this.InternalModule = value;
			}
		}

		/// <summary>
		/// Gets a value indicating whether scrollable por default.
		/// </summary>
		public override bool IsScrollableDefault
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public InputPOProfileForm()
			: this(null)
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="objectProvider">Object Provider.</param>
		public InputPOProfileForm(IUIModule objectProvider)
		{
			this.InitializeComponent();

			// Subscribed before the module exists; the handler dereferences Module, so it relies
			// on the module being set by the time a parameter arrives.
			this.ParamChanged += new System.EventHandler<ParamChangeEventArgs>(
				this.InputPOProfileForm_ParamChanged);

			if (objectProvider == null)
			{
				this.InitializeModule();
				// Skips the AddPropertyCaller and InitializeRights setup, which only applies to a
				// provider-supplied module.
				return;
			}

			// The provider must implement IObjectProvider, or this cast throws.
			this.Module = ((IObjectProvider)objectProvider).InstanceFor<InputPOProfileModule>(
				InputPOProfileModule.InputProfileModuleDescription);

			// The provider must also be an ILookupModule with a current manager, since the `as`
			// result is dereferenced directly.
			this.Module.AddPropertyCaller = (objectProvider as ILookupModule).CurrentManager.SelectionProperty;
			this.Module.InitializeRights();
		}

		private void InputPOProfileForm_ParamChanged(object sender, ParamChangeEventArgs e)
		{
			// A non-string parameter leaves the integrated flag unchanged, but the title below is
			// still refreshed from it.
			if (e.Param is string)
			{
				this.Module.IsIntegratedAdd = ((string)e.Param == "1") ? true : false;
			}

			if (this.Module.IsIntegratedAdd)
			{
				this.Title = Lanlavik.ApplicationResources.Instance.GetString(
					"Core.Administration.InputPOProfileForm.FormTitleIntegrated");
			}
			else
			{
				this.Title = Lanlavik.ApplicationResources.Instance.GetString(
					"Core.Administration.InputPOProfileForm.FormTitle");
			}
		}
	}
}
