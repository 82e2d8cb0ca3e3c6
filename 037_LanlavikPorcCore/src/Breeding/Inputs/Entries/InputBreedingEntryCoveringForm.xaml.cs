using System.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Entries
{
	/// <summary>
	///  Form which allow to enter a new BreedingCovering.
	/// </summary>
	public partial class InputBreedingEntryCoveringForm
	{
		#region LifeCycle

		/// <summary>
		/// Initialize module.
		/// </summary>
		private void InitializeModule()
		{
			this.InternalModule = UIModuleFactory.CreateModule<InputBreedingEntryCoveringModule>();
		}

		#endregion

		#region Properties
		
		/// <summary>
		/// Module
		/// </summary>
		public InputBreedingEntryCoveringModule Module
		{
			get { return (InputBreedingEntryCoveringModule)this.InternalModule; }
		}

		#endregion

		/// <summary>
		/// Constructor for input Covering form.
		/// </summary>
		public InputBreedingEntryCoveringForm()
		{
			this.InitializeComponent();
			
			this.PrepareParamChanged += this.OnMyPrepareParamChanged;
		}
		
		/// <summary>
		/// Cet évènement est appelé par les "WindowServices" pour passer les paramètres à la fenêtre.
		/// </summary>
		/// <param name="sender">Object which send event</param>
		/// <param name="e">Arguments of the event</param>
		private void OnMyPrepareParamChanged(object sender, ParamChangeEventArgs e)
		{
            BreedingEntryCoveringParameter entryThirdParameter = e.Param as BreedingEntryCoveringParameter;
			// With no parameter or no context, a new module comes from the factory and nothing is
			// loaded into it.
			if (entryThirdParameter != null && entryThirdParameter.Context != null)
			{
				// Resolving the module from the caller's context makes the form share that
				// context's instance.
				InputBreedingEntryCoveringModule module = entryThirdParameter.Context.InstanceFor(InputBreedingEntryCoveringModule.Description);
                this.InternalModule = module;

				// Must come after InternalModule is assigned, because Module casts InternalModule.
				this.Module.Load(entryThirdParameter);
			}
			else
			{
				this.InitializeModule();
			}
		}
	}
}
