using System;
using System.Linq.Expressions;
using Lanlavik.Porc.Core;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;


namespace Lanlavik.Porc.Core.Thirds.InputThird
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
	public class ThirdDriverView : global::Lanlavik.Windows.Data.EntityViewBase<ThirdDriver>
	{
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<global::Lanlavik.Porc.Core.Thirds.ThirdDriver, global::Lanlavik.Porc.Core.Thirds.InputThird.ThirdDriverView> ThirdDriverViewInstance = new global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<global::Lanlavik.Porc.Core.Thirds.ThirdDriver, global::Lanlavik.Porc.Core.Thirds.InputThird.ThirdDriverView>();
		
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Thirds.ThirdDriver, global::Lanlavik.Porc.Core.Thirds.InputThird.ThirdDriverView, global::System.Guid> IdProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Thirds.ThirdDriver, global::Lanlavik.Porc.Core.Thirds.InputThird.ThirdDriverView, global::System.Guid>("Id");
		
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Thirds.ThirdDriver, global::Lanlavik.Porc.Core.Thirds.InputThird.ThirdDriverView, global::System.String> NameProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Thirds.ThirdDriver, global::Lanlavik.Porc.Core.Thirds.InputThird.ThirdDriverView, global::System.String>("Name");
		
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Thirds.ThirdDriver, global::Lanlavik.Porc.Core.Thirds.InputThird.ThirdDriverView, global::System.Nullable<System.Boolean>> IsUsedProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Thirds.ThirdDriver, global::Lanlavik.Porc.Core.Thirds.InputThird.ThirdDriverView, global::System.Nullable<System.Boolean>>("IsUsed");
		
		static ThirdDriverView()
		{
			ThirdDriverViewInstance.SetDefaultValues += new global::System.EventHandler<global::Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<global::Lanlavik.Porc.Core.Thirds.ThirdDriver, global::Lanlavik.Porc.Core.Thirds.InputThird.ThirdDriverView>>(ThirdDriverViewInstance_SetDefaultValues);
			ThirdDriverViewInstance.PreviewDelete += new global::System.EventHandler<global::Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyBaseEventArgs<global::Lanlavik.Porc.Core.Thirds.ThirdDriver, global::Lanlavik.Porc.Core.Thirds.InputThird.ThirdDriverView>>(ThirdDriverViewInstance_PreviewDelete);
			ThirdDriverViewInstance.Validating += new global::System.EventHandler<global::Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<global::Lanlavik.Porc.Core.Thirds.ThirdDriver, global::Lanlavik.Porc.Core.Thirds.InputThird.ThirdDriverView>>(ThirdDriverViewInstance_Validating);
			NameProperty.MaxLength = 50;
		}
		
		static void ThirdDriverViewInstance_Validating(object sender, global::Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<global::Lanlavik.Porc.Core.Thirds.ThirdDriver, global::Lanlavik.Porc.Core.Thirds.InputThird.ThirdDriverView> e)
		{
			if (string.IsNullOrWhiteSpace(e.EntityView.Name)) {
				e.EntityView.CheckBusinessError(() => e.EntityView.Name, global::Lanlavik.Porc.Core.BusinessErrorKindsCore.DriverInvalid, "Core.Thirds.Errors.DriverNameEmpty");
				return;
			}
		}
		
		static void ThirdDriverViewInstance_PreviewDelete(object sender, global::Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyBaseEventArgs<global::Lanlavik.Porc.Core.Thirds.ThirdDriver, global::Lanlavik.Porc.Core.Thirds.InputThird.ThirdDriverView> e)
		{
			if (e.EntityView.IsUsed == true) {
				e.EntityView.CheckBusinessError(global::Lanlavik.Porc.Core.BusinessErrorKindsCore.DriverUsed, "//Core.Thirds.Errors.DriverUsed");
				e.Handled = true;
				return;
			}
		}
		
		static void ThirdDriverViewInstance_SetDefaultValues(object sender, global::Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<global::Lanlavik.Porc.Core.Thirds.ThirdDriver, global::Lanlavik.Porc.Core.Thirds.InputThird.ThirdDriverView> e)
		{
			e.NewEntity.Id = global::System.Guid.NewGuid();
			e.NewEntity.IsUsed = false;
		}
		
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Guid Id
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
		
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.String Name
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
		
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<System.Boolean> IsUsed
		{
			get
			{
				return this.GetValue(IsUsedProperty);
			}
			set
			{
				this.SetValue(IsUsedProperty, value);
			}
		}
	}
}
