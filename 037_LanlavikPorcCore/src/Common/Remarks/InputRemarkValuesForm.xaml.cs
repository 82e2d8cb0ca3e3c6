/*
 * Hosts the remark-values input screen: the constructor builds the UI, creates its
 * InputRemarkValuesModule and subscribes to parameter changes, and each InputRemarkParameter
 * received loads its remark values into that module.
 */
namespace Lanlavik.Porc.Core.Common.Remarks
{
	using System.Diagnostics.CodeAnalysis;
	using System.Windows;

	/// <summary>
	/// Interaction logic for InputRemarkValuesForm.xaml
	/// </summary>
	public partial class InputRemarkValuesForm
	{
		private void InitializeModule()
		{
			this.InternalModule = Lanlavik.Windows.Data.UIModuleFactory.CreateModule<InputRemarkValuesModule>();
		}

		public InputRemarkValuesModule Module
		{
			get
			{
				return (InputRemarkValuesModule)this.InternalModule;
			}
			set
			{
				this.InternalModule = value;
			}
		}

		public override bool IsScrollableDefault
		{
			get
			{
				return false;
			}
		}

		public InputRemarkValuesForm()
		{
			this.InitializeComponent();
			this.InitializeModule();
			this.ParamChanged += this.InputRemarkValuesForm_ParamChanged;
		}

		/// <summary>
		/// Parameters of any other type are ignored; the entity is assigned and EndEdit called
		/// before IsReadOnly is set on the module's CurrentItem.
		/// </summary>
		private void InputRemarkValuesForm_ParamChanged(object sender, Lanlavik.Windows.ParamChangeEventArgs e)
		{
			if (e.Param is InputRemarkParameter)
			{
				InputRemarkParameter param = (InputRemarkParameter)e.Param;

				this.Module.CurrentEntity = param.RemarkValues;
				this.Module.EndEdit();
				this.Module.CurrentItem.IsReadOnly = param.IsReadOnly;
			}
		}
	}
}
