/*
 * Presents a UI farm group as a view with two getter-only members: the group as a FarmGroupView
 * and its farms as a ListView of FarmView. Both getters read through the base class's GetValue
 * with static descriptors. UIFarmGroup is the alias for the type in
 * Administration.InputUIFarmGroup.
 */
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Thirds.Address;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

using UIFarmGroup = Lanlavik.Porc.Core.Administration.InputUIFarmGroup.UIFarmGroup;

namespace Lanlavik.Porc.Core.Company.Navigations.SelectFarmGroup
{
    public class UIFarmGroupView : EntityViewBase<UIFarmGroup>
    {
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<UIFarmGroup, UIFarmGroupView> UIFarmGroupViewInstance = new EntityInstanceProperty<UIFarmGroup, UIFarmGroupView>();

        /// <summary>
        /// Reference descriptor pairing the FarmGroup entity with FarmGroupView, the type the
        /// FarmGroup getter passes to GetValue.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<UIFarmGroup, UIFarmGroupView, Core.Company.FarmGroup, FarmGroupView> FarmGroupProperty = new EntityReferenceProperty<UIFarmGroup, UIFarmGroupView, Core.Company.FarmGroup, FarmGroupView>("FarmGroup");

        /// <summary>
        /// List descriptor naming both the Farm entity and the FarmView wrapper, so Farms yields
        /// views rather than Farm entities. No setter exists for either member.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<UIFarmGroup, UIFarmGroupView, Core.Company.Farm, FarmView> FarmsProperty = new EntityListProperty<UIFarmGroup, UIFarmGroupView, Core.Company.Farm, FarmView>("Farms");

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public FarmGroupView FarmGroup
        {
            get { return GetValue<FarmGroupView>(FarmGroupProperty); }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Windows.Data.ListView<FarmView> Farms
        {
            get { return GetValue<Lanlavik.Windows.Data.ListView<FarmView>>(FarmsProperty); }
        }
    }
}
