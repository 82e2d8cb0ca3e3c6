using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq.Expressions;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;

namespace Lanlavik.Porc.Core.Administration.InputPOProfile
{
	/// <summary>Template pour une profil utilisateur</summary>
	[PropertyLoadPolicy(DeferredLoad = false)]
	public class POProfileView : Lanlavik.Windows.Data.EntityViewBase<POProfile>
	{
        public NavigationContext CurrentNavigationContext
	    {
            get { return Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext; }
	    }

		static POProfileView()
		{
            // événements
            POProfileViewInstance.SetDefaultValues += new EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<POProfile, POProfileView>>(POProfileViewInstance_SetDefaultValues);
            POProfileViewInstance.Validating += new EventHandler<EntityInstancePropertyValidatingEventArgs<POProfile, POProfileView>>(POProfileViewInstance_Validating);
		}

		public POProfileView()
		{
		}

        private static void POProfileViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<POProfile, POProfileView> e)
        {
            if (String.IsNullOrEmpty(e.EntityView.UpdatingEntity.Name))
            {
                e.EntityView.CheckBusinessError(() => e.EntityView.UpdatingEntity.Name, BusinessErrorKindsCore.ProfileNameEmpty, "//Core.Administration.Errors.ProfileNameEmpty");
            } 
        }

        private static void POProfileViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<POProfile, POProfileView> e)
        {
            e.NewEntity.Id = Guid.NewGuid();
            e.NewEntity.FarmGroupId = e.EntityView.CurrentNavigationContext.FarmGroupId;
        }

		/// <summary>
		/// Accès en lecture so the Id property.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Guid Id
		{
			get
			{
				return this.GetValue(IdProperty);
			}
			set
			{
				this.SetValue(IdProperty, value);
			}
		}

		/// <summary>
		/// Accès en lecture so the FarmGroupId property.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Guid> FarmGroupId
		{
			get
			{
				return this.GetValue(FarmGroupIdProperty);
			}
			set
			{
				this.SetValue(FarmGroupIdProperty, value);
			}
		}

		/// <summary>
		/// Accès en lecture so the Name property.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string Name
		{
			get
			{
				return this.GetValue(NameProperty);
			}
			set
			{
				this.SetValue(NameProperty, value);
			}
		}

		/// <summary>
		/// Accès en lecture so the Description property.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string Description
		{
			get
			{
				return this.GetValue(DescriptionProperty);
			}
			set
			{
				this.SetValue(DescriptionProperty, value);
			}
		}

		/// <summary>
		/// Accès en lecture so the ProfileType property.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public POProfileType ProfileType
		{
			get
			{
				return this.GetValue(ProfileTypeProperty);
			}
			set
			{
				this.SetValue(ProfileTypeProperty, value);
			}
		}

		/// <summary>
		/// Accès en lecture so the DefaultProfile property.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Boolean> DefaultProfile
		{
			get
			{
				return this.GetValue(DefaultProfileProperty);
			}
			set
			{
				this.SetValue(DefaultProfileProperty, value);
			}
		}

		/// <summary>
		/// Accès en lecture so the FunctionsNames primitive list property.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Collections.Generic.IList<System.String> FunctionsNames
		{
			get
			{
				return this.GetValue(FunctionsNamesProperty);
			}
			set
			{
				this.SetValue(FunctionsNamesProperty, value);
			}
		}

		/// <summary>
		/// Accès en lecture so the NbUsers property.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Int32> NbUsers
		{
			get
			{
				return this.GetValue(NbUsersProperty);
			}
			set
			{
				this.SetValue(NbUsersProperty, value);
			}
		}

        /// <summary>
        /// Descripteur de propriété pour la propriété POProfileViewInstance
        /// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<POProfile, POProfileView> POProfileViewInstance = new EntityInstanceProperty<POProfile, POProfileView>();

        /// <summary>
        /// Descripteur de propriété pour la propriété Id
        /// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<POProfile, POProfileView, System.Guid> IdProperty = new EntityValueProperty<POProfile, POProfileView, System.Guid>("Id");

        /// <summary>
        /// Descripteur de propriété pour la propriété FarmGroupId
        /// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<POProfile, POProfileView, System.Nullable<System.Guid>> FarmGroupIdProperty = new EntityValueProperty<POProfile, POProfileView, System.Nullable<System.Guid>>("FarmGroupId");

        /// <summary>
        /// Descripteur de propriété pour la propriété Name
        /// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<POProfile, POProfileView, System.String> NameProperty = new EntityValueProperty<POProfile, POProfileView, System.String>("Name");

        /// <summary>
        /// Descripteur de propriété pour la propriété Description
        /// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<POProfile, POProfileView, System.String> DescriptionProperty = new EntityValueProperty<POProfile, POProfileView, System.String>("Description");

        /// <summary>
        /// Descripteur de propriété pour la propriété ProfileType
        /// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<POProfile, POProfileView, POProfileType> ProfileTypeProperty = new EntityValueProperty<POProfile, POProfileView, POProfileType>("ProfileType");

        /// <summary>
        /// Descripteur de propriété pour la propriété DefaultProfile
        /// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<POProfile, POProfileView, System.Nullable<System.Boolean>> DefaultProfileProperty = new EntityValueProperty<POProfile, POProfileView, System.Nullable<System.Boolean>>("DefaultProfile");

        /// <summary>
        /// Descripteur de propriété pour la propriété FunctionsNames
        /// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListPrimitiveProperty<POProfile, POProfileView, System.String> FunctionsNamesProperty = new EntityListPrimitiveProperty<POProfile, POProfileView, System.String>("FunctionsNames");

        /// <summary>
        /// Descripteur de propriété pour la propriété NbUsers
        /// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<POProfile, POProfileView, System.Nullable<System.Int32>> NbUsersProperty = new EntityValueProperty<POProfile, POProfileView, System.Nullable<System.Int32>>("NbUsers");
	}

}
