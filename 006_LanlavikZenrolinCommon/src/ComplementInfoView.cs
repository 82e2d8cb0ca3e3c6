namespace Lanlavik.Zenrolin.Common
{
	using System.Windows;
	using System.Windows.Controls;
	using Lanlavik.Windows;	
	using Lanlavik.Windows.Data;
	using Lanlavik.Data;

	public class ComplementInfoView : EntityViewBase<ComplementInfo>
	{

		#region Label

		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Zenrolin.Common.ComplementInfo, global::Lanlavik.Zenrolin.Common.ComplementInfoView, string> LabelProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Zenrolin.Common.ComplementInfo, global::Lanlavik.Zenrolin.Common.ComplementInfoView, string>("Label");

		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string Label
		{
			get
			{
				return base.GetValue<string>(global::Lanlavik.Zenrolin.Common.ComplementInfoView.LabelProperty);
			}
			set
			{
				base.SetValue<string>(global::Lanlavik.Zenrolin.Common.ComplementInfoView.LabelProperty, value);
			}
		}

		#endregion

		#region Value

		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Zenrolin.Common.ComplementInfo, global::Lanlavik.Zenrolin.Common.ComplementInfoView, string> ValueProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Zenrolin.Common.ComplementInfo, global::Lanlavik.Zenrolin.Common.ComplementInfoView, string>("Value");

		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string Value
		{
			get
			{
				return base.GetValue<string>(global::Lanlavik.Zenrolin.Common.ComplementInfoView.ValueProperty);
			}
			set
			{
				base.SetValue<string>(global::Lanlavik.Zenrolin.Common.ComplementInfoView.ValueProperty, value);
			}
		}

		#endregion

		#region EntityViewBase
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<global::Lanlavik.Zenrolin.Common.ComplementInfo, global::Lanlavik.Zenrolin.Common.ComplementInfoView> ComplementInfoViewInstance = new global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<global::Lanlavik.Zenrolin.Common.ComplementInfo, global::Lanlavik.Zenrolin.Common.ComplementInfoView>();

		#endregion
	}
}
