using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Administration.InputPortFolio
{
    /// <summary>Provides access to <see cref="PortFolio"/> objects</summary>
    public class PortFolioView : EntityViewBase<PortFolio>
    {
		#region EntityProperties
		///<summary>Managed entity instance on view</summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<PortFolio, PortFolioView> PortFolioViewInstance = new EntityInstanceProperty<PortFolio, PortFolioView>();
		#endregion
		#region EntityReferenceProperties
		///<summary>Reference to View of UserProfile</summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityReferenceProperty<PortFolio, PortFolioView, POUserProfile, POUserProfileView> UserProfileProperty = new EntityReferenceProperty<PortFolio, PortFolioView, POUserProfile, POUserProfileView>(nameof(UserProfile));
		#endregion

		#region EntityListPrimitiveProperties
		///<summary>ProductionUnits Identifiers</summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListPrimitiveProperty<PortFolio, PortFolioView, Guid> ProductionUnitIdsProperty = new EntityListPrimitiveProperty<PortFolio, PortFolioView, Guid>(nameof(ProductionUnitIds));
		#endregion		

		/// <summary>Reference to View of UserProfile</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public POUserProfileView UserProfile
		{
			get
			{
				return this.GetValue(UserProfileProperty);
			}
		}

		/// <summary>ProductionUnits Identifiers</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public IList<Guid> ProductionUnitIds
		{
			get
			{
				return this.GetValue(ProductionUnitIdsProperty);
			}
			set
			{
				this.SetValue(ProductionUnitIdsProperty, value);
			}
		}
    }
}
