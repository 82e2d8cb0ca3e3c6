using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System.CodeDom.Compiler;

namespace Lanlavik.Porc.Core.Breeding.Preferences.InputPreferenceInput
{
	/// <summary>
	/// Defines a view for editing <see cref="PreferenceBatchesManagement" />.
	/// </summary>
	public partial class PreferenceBatchesManagementView : EntityViewBase<PreferenceBatchesManagement>
	{
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<PreferenceBatchesManagement, PreferenceBatchesManagementView> PreferenceBatchesManagementViewInstance = new EntityInstanceProperty<PreferenceBatchesManagement, PreferenceBatchesManagementView>();
		
		/// <summary>
		/// Gets or sets an <see cref="int?" /> representing the <see cref="PreferenceBatchesManagement.BatchesManagementModeValue">BatchesManagementModeValue</see> property value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public int? BatchesManagementModeValue
		{
			get
			{
				return GetValue(BatchesManagementModeValueProperty);
			}
			set
			{
				SetValue(BatchesManagementModeValueProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceBatchesManagement, PreferenceBatchesManagementView, int?> BatchesManagementModeValueProperty = new EntityValueProperty<PreferenceBatchesManagement, PreferenceBatchesManagementView, int?>("BatchesManagementModeValue");
		
		/// <summary>
		/// Gets or sets an <see cref="BatchesManagementMode" /> representing the <see cref="PreferenceBatchesManagement.BatchesManagementMode">BatchesManagementMode</see> property value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public BatchesManagementMode BatchesManagementMode
		{
			get
			{
				return GetValue(BatchesManagementModeProperty);
			}
			set
			{
				SetValue(BatchesManagementModeProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceBatchesManagement, PreferenceBatchesManagementView, BatchesManagementMode> BatchesManagementModeProperty = new EntityValueProperty<PreferenceBatchesManagement, PreferenceBatchesManagementView, BatchesManagementMode>("BatchesManagementMode");
	}
}
