using Lanlavik.ComponentModel;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups.Internal;
using System.CodeDom.Compiler;

namespace Lanlavik.Porc.Core.Common.Localizations.InputLocalization
{
	public class UILocalizationView : EntityViewBase<UILocalization>
	{
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<UILocalization, UILocalizationView> UILocalizationViewInstance = new EntityInstanceProperty<UILocalization, UILocalizationView>();

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListProperty<UILocalization, UILocalizationView, Localization, LocalizationView> LocalizationTreeProperty = new EntityListProperty<UILocalization, UILocalizationView, Localization, LocalizationView>("LocalizationTree");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public ListView<LocalizationView> LocalizationTree
		{
			get
			{
				return base.GetValue<ListView<LocalizationView>>(LocalizationTreeProperty);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityReferenceProperty<UILocalization, UILocalizationView, Localization, LocalizationView> UpdatedLocalizationProperty = new EntityReferenceProperty<UILocalization, UILocalizationView, Localization, LocalizationView>("UpdatedLocalization");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public LocalizationView UpdatedLocalization
		{
			get
			{
				return base.GetValue<LocalizationView>(UpdatedLocalizationProperty);
			}
		}
	}
}
