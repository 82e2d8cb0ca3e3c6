using System;
using System.CodeDom.Compiler;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Company.Navigations;

namespace Lanlavik.Porc.Core.Administration.InputPortFolio
{
    /// <summary>Provides access to <see cref="POUserProfile"/> objects</summary>
    public class POUserProfileView : EntityViewBase<POUserProfile>
    {
		#region EntityProperties
		///<summary>Managed entity instance on view</summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<POUserProfile, POUserProfileView> POUserProfileViewInstance = new EntityInstanceProperty<POUserProfile, POUserProfileView>();
		#endregion

		#region EntityValueProperties
		///<summary>User Identifier</summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<POUserProfile, POUserProfileView, Guid> UserIdProperty = new EntityValueProperty<POUserProfile, POUserProfileView, Guid>(nameof(UserId));
		
		///<summary>Profile Identifier</summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<POUserProfile, POUserProfileView, Guid?> ProfileIdProperty = new EntityValueProperty<POUserProfile, POUserProfileView, Guid?>(nameof(ProfileId));
		
		///<summary>Determines if user has always access to all production units</summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<POUserProfile, POUserProfileView, bool?> AccessAllProductionUnitProperty = new EntityValueProperty<POUserProfile, POUserProfileView, bool?>(nameof(AccessAllProductionUnit));
		#endregion		
		
		/// <summary>Gets user instance for UserId property</summary>
		/// <value>Returns the user retrieve from database, returns <c>null</c> if UserId is empty.</value>
		public POUser User
		{
			get
			{
				BusinessResult<POUser> result = this.Module.InstanceFor<POUserDataProvider>(POUserDataProvider.Description).LoadUser(this.Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.FarmGroupId, this.UserId);

				CheckBusinessResult(result);

				if (result.IsSuccess && result != null)
				{
					return result.Value;
				}
				else
				{
					return new POUser();
				}
			}
		}

		/// <summary>User Identifier</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Guid UserId
		{
			get
			{
				return this.GetValue(UserIdProperty);
			}
			set
			{
				this.SetValue(UserIdProperty, value);
			}
		}

		/// <summary>Profile Identifier</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Guid? ProfileId
		{
			get
			{
				return this.GetValue(ProfileIdProperty);
			}
			set
			{
				this.SetValue(ProfileIdProperty, value);
			}
		}

		/// <summary>Determines if user has always access to all production units</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public bool? AccessAllProductionUnit
		{
			get
			{
				return this.GetValue(AccessAllProductionUnitProperty);
			}
			set
			{
				this.SetValue(AccessAllProductionUnitProperty, value);
			}
		}
    }
}
