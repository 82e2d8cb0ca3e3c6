using System.Collections.Generic;
using System;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Controls;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups.Internal;
using System.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Data;
using Lanlavik.Progiciel.Windows;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Porc.Core.Breeding;

namespace Lanlavik.Porc.Core.Breeding.Lists
{
    /// <summary>
    /// Form for piglet mortality input
    /// </summary>
    public partial class InputPigletMortalityForm : UIForm
    {
        /// <summary>
        /// Gets the value indicating whether window is scrollable or not (default value for this property)
        /// </summary>
        /// <value><c>true</c> if window is scrollable; else, <c>false</c></value>
        public override Boolean IsScrollableDefault
        {
            // The form does not scroll as a whole; the grid is left to handle scrolling itself.
            get { return false; }
        }


        private void InitializeModule()
        {
            this.InternalModule = UIModuleFactory.CreateModule<InputPigletMortalityModule>();
        }

        /// <summary>
        /// Gets or sets the module of the view
        /// </summary>
        /// <value>The module of the view</value>
        public InputPigletMortalityModule Module
        {
            get { return (InputPigletMortalityModule)this.InternalModule;  }
            set { this.InternalModule = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InputPigletMortalityForm"/> class
        /// </summary>
        public InputPigletMortalityForm() : this(null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InputPigletMortalityForm"/> class
        /// </summary>
        /// <param name="objectProvider">Object provider</param>
        public InputPigletMortalityForm(IUIModule objectProvider)
        {
            this.InitializeComponent();

            if (objectProvider == null)
            {
                this.InitializeModule();
            }
            else
            {
                // When the form is opened from a lookup, it shares that lookup's module instance
                // instead of creating its own.
                this.Module = objectProvider.InstanceFor<InputPigletMortalityModule>(InputPigletMortalityModule.InputPigletMortalityModuleDescription);

                // The casts assume the provider is also an ILookupModule; any other provider gives
                // null and throws here.
                this.Module.AddPropertyCaller = (objectProvider as ILookupModule).CurrentManager.SelectionProperty;
                this.Module.AddSourceCaller = (objectProvider as ILookupModule).CurrentManager.SelectionPropertySource;
            }

            // load piglet repositories to generate repository columns
            BusinessResult<List<Repository>> repositoryResult = this.Module.InstanceFor<RepositoryDataProvider>(RepositoryDataProvider.Description).LoadRepositories(RepositoryKind.Piglet);
            this.Module.CheckBusinessResult(repositoryResult);

            if (repositoryResult.IsSuccess)
            {
                // One lookup column is added after Code, Name and Visible for each piglet
                // repository. It uses the named combo template and is enabled through
                // IsRepositoryColumnEnabled. On failure no repository columns are added.
                RepositoryColumn.GenerateRepositoryColumns(this.xDataGridPigletMortality, repositoryResult.Value, "RepositoryPigletMortalityLookupCombo", "IsRepositoryColumnEnabled");
            }
        }
    }
}
