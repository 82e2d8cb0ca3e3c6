using System;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Breeding.NursingRobots.InputNursingRobot
{
    public class NursingRobotView : EntityViewBase<NursingRobot>
    {
        #region Instance

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<NursingRobot, NursingRobotView> NursingRobotViewInstance = new EntityInstanceProperty<NursingRobot, NursingRobotView>();
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<NursingRobot, NursingRobotView, Guid> IdProperty = new EntityValueProperty<NursingRobot, NursingRobotView, Guid>("Id");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<NursingRobot, NursingRobotView, String> CodeProperty = new EntityValueProperty<NursingRobot, NursingRobotView, String>("Code");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<NursingRobot, NursingRobotView, String> NameProperty = new EntityValueProperty<NursingRobot, NursingRobotView, String>("Name");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<NursingRobot, NursingRobotView, Nullable<Boolean>> VisibleProperty = new EntityValueProperty<NursingRobot, NursingRobotView, Nullable<Boolean>>("Visible");
		
		#endregion Instance

        static NursingRobotView()
        {
            // Set UICharacters
            POValuePropertyDescriptorHelper.SetInputProperty<NursingRobot, NursingRobotView, string>(CodeProperty, POPropertyType.Code);
            POValuePropertyDescriptorHelper.SetInputProperty<NursingRobot, NursingRobotView, string>(NameProperty, POPropertyType.Name);
            
			NursingRobotViewInstance.SetDefaultValues += NursingRobotViewInstance_SetDefaultValues;
			NursingRobotViewInstance.Validating += NursingRobotViewInstance_Validating;
        }
        
        private static void NursingRobotViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<NursingRobot, NursingRobotView> e)
        {
			e.NewEntity.Id = Guid.NewGuid();
			e.NewEntity.Visible = true;
        }
        
        private static void NursingRobotViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<NursingRobot, NursingRobotView> e)
        {
			e.EntityView.CheckBusinessResult(NursingRobotRule.Check(e.EntityView.UpdatingEntity));
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid Id
        {
            get { return base.GetValue(IdProperty); }
            set { base.SetValue(IdProperty, value); }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public String Code
        {
            get { return base.GetValue(CodeProperty); }
            set { base.SetValue(CodeProperty, value); }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public String Name
        {
            get { return base.GetValue(NameProperty); }
            set { base.SetValue(NameProperty, value); }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Boolean> Visible
        {
            get { return base.GetValue(VisibleProperty); }
            set { base.SetValue(VisibleProperty, value); }
        }
    }
}
