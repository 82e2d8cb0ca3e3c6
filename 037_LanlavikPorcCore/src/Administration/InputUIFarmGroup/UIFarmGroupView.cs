using System.Collections.Generic;
using System.CodeDom.Compiler;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Company;

namespace Lanlavik.Porc.Core.Administration.InputUIFarmGroup
{
    /// <summary>Provides access to <see cref="UIFarmGroup"/> objects</summary>
    public class UIFarmGroupView : EntityViewBase<UIFarmGroup>
    {
		#region EntityProperties
		///<summary>Managed entity instance on view</summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<UIFarmGroup, UIFarmGroupView> UIFarmGroupViewInstance = new EntityInstanceProperty<UIFarmGroup, UIFarmGroupView>();
		#endregion
		#region EntityReferenceProperties
		///<summary>Reference to View of FarmGroup</summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityReferenceProperty<UIFarmGroup, UIFarmGroupView, FarmGroup, FarmGroupView> FarmGroupProperty = new EntityReferenceProperty<UIFarmGroup, UIFarmGroupView, FarmGroup, FarmGroupView>(nameof(FarmGroup));
		#endregion
		#region EntityListProperties
		///<summary>List of View of Farm</summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListProperty<UIFarmGroup, UIFarmGroupView, Farm, FarmView> FarmsProperty = new EntityListProperty<UIFarmGroup, UIFarmGroupView, Farm, FarmView>(nameof(Farms));
		#endregion
		static UIFarmGroupView()
		{
			UIFarmGroupViewInstance.Validating += UIFarmGroupViewInstance_Validating;
		}
		
		private static void UIFarmGroupViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<UIFarmGroup, UIFarmGroupView> e)
		{	
			if (GuidHelper.IsNullOrEmpty(e.EntityView.FarmGroup.IntegratedProfileId))
			{
				e.EntityView.CheckBusinessError(() => e.EntityView.FarmGroup.IntegratedProfileId, BusinessErrorKindsCore.FarmGroupMandatoryValue,
					"Core.Administration.InputUIFarmGroupForm.ProfileMandatory");
			}
		}		
        
        /// <summary>Gets FarmGroup name</summary>
        public string FarmGroupName
        {
            get
            {
                if (!string.IsNullOrEmpty(this.FarmGroup.Name))
                {
                    return this.FarmGroup.Name;                    
                }
                
                return this.Farms[0].Name;
            }
        }

		/// <summary>Reference to View of FarmGroup</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public FarmGroupView FarmGroup
		{
			get
			{
				return this.GetValue(FarmGroupProperty);
			}
		}

		/// <summary>List of View of Farm</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public ListView<FarmView> Farms
		{
			get
			{
				return this.GetValue(FarmsProperty);
			}
		}
    }
}
