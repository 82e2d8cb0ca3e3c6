using System;
using System.Linq.Expressions;
using Lanlavik.Porc.Core;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;


namespace Lanlavik.Porc.Core.Thirds.InputThird
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
	public class ThirdRegistrationView : global::Lanlavik.Windows.Data.EntityViewBase<ThirdRegistration>
	{
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<global::Lanlavik.Porc.Core.Thirds.ThirdRegistration, global::Lanlavik.Porc.Core.Thirds.InputThird.ThirdRegistrationView> ThirdRegistrationViewInstance = new global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<global::Lanlavik.Porc.Core.Thirds.ThirdRegistration, global::Lanlavik.Porc.Core.Thirds.InputThird.ThirdRegistrationView>();
		
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Thirds.ThirdRegistration, global::Lanlavik.Porc.Core.Thirds.InputThird.ThirdRegistrationView, global::System.Guid> IdProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Thirds.ThirdRegistration, global::Lanlavik.Porc.Core.Thirds.InputThird.ThirdRegistrationView, global::System.Guid>("Id");
		
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Thirds.ThirdRegistration, global::Lanlavik.Porc.Core.Thirds.InputThird.ThirdRegistrationView, global::System.String> RegistrationNumberProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Thirds.ThirdRegistration, global::Lanlavik.Porc.Core.Thirds.InputThird.ThirdRegistrationView, global::System.String>("RegistrationNumber");
		
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Thirds.ThirdRegistration, global::Lanlavik.Porc.Core.Thirds.InputThird.ThirdRegistrationView, global::System.Nullable<System.Boolean>> IsUsedProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Thirds.ThirdRegistration, global::Lanlavik.Porc.Core.Thirds.InputThird.ThirdRegistrationView, global::System.Nullable<System.Boolean>>("IsUsed");
		
		static ThirdRegistrationView()
		{
			ThirdRegistrationViewInstance.SetDefaultValues += new global::System.EventHandler<global::Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<global::Lanlavik.Porc.Core.Thirds.ThirdRegistration, global::Lanlavik.Porc.Core.Thirds.InputThird.ThirdRegistrationView>>(ThirdRegistrationViewInstance_SetDefaultValues);
			ThirdRegistrationViewInstance.PreviewDelete += new global::System.EventHandler<global::Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyBaseEventArgs<global::Lanlavik.Porc.Core.Thirds.ThirdRegistration, global::Lanlavik.Porc.Core.Thirds.InputThird.ThirdRegistrationView>>(ThirdRegistrationViewInstance_PreviewDelete);
			ThirdRegistrationViewInstance.Validating += new global::System.EventHandler<global::Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<global::Lanlavik.Porc.Core.Thirds.ThirdRegistration, global::Lanlavik.Porc.Core.Thirds.InputThird.ThirdRegistrationView>>(ThirdRegistrationViewInstance_Validating);
			RegistrationNumberProperty.MaxLength = 10;
		}
		
		static void ThirdRegistrationViewInstance_Validating(object sender, global::Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<global::Lanlavik.Porc.Core.Thirds.ThirdRegistration, global::Lanlavik.Porc.Core.Thirds.InputThird.ThirdRegistrationView> e)
		{
			if (string.IsNullOrWhiteSpace(e.EntityView.RegistrationNumber)) {
				e.EntityView.CheckBusinessError(() => e.EntityView.RegistrationNumber, global::Lanlavik.Porc.Core.BusinessErrorKindsCore.RegistrationInvalid, "Core.Thirds.Errors.RegistrationNumberEmpty");
				return;
			}
		}
		
		static void ThirdRegistrationViewInstance_PreviewDelete(object sender, global::Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyBaseEventArgs<global::Lanlavik.Porc.Core.Thirds.ThirdRegistration, global::Lanlavik.Porc.Core.Thirds.InputThird.ThirdRegistrationView> e)
		{
			if (e.EntityView.IsUsed.GetValueOrDefault()) {
				e.EntityView.CheckBusinessError(global::Lanlavik.Porc.Core.BusinessErrorKindsCore.RegistrationUsed, "//Core.Thirds.Errors.RegistrationUsed");
				e.Handled = true;
				return;
			}
		}
		
		static void ThirdRegistrationViewInstance_SetDefaultValues(object sender, global::Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<global::Lanlavik.Porc.Core.Thirds.ThirdRegistration, global::Lanlavik.Porc.Core.Thirds.InputThird.ThirdRegistrationView> e)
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
		public global::System.String RegistrationNumber
		{
			get
			{
				return this.GetValue(RegistrationNumberProperty);
			}
			set
			{
				this.SetValue(RegistrationNumberProperty, value);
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
