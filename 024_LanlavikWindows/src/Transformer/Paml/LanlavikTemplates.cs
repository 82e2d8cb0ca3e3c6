/*
 * Assembles the Lanlavik Paml templating set. The composite template, tied to the Paml-to-XAML
 * transformer, registers one sub-template per supported markup: basic inputs and layout first,
 * then grids, tabs, input settings and forms, and a template for unknown markup last. The
 * Namespace constant holds the short prefix for this markup.
 */
using Lanlavik.Transformer.Paml;

namespace Lanlavik.Windows.Transformer.Paml
{
	/// <summary>
	/// User header for Lanlavik Paml templating
	/// </summary>
	public class LanlavikTemplates : PamlCompositeTemplate<PamlToXamlTransformer>
	{
		/// <summary>
		/// Gets the namespace.
		/// </summary>
		public const string Namespace = "i";

		/// <summary>
		/// Registers the sub templates.
		/// </summary>
		protected override void RegisterSubTemplates()
		{
			//Basics
			RegisterSubTemplate(new InputTemplate());
			RegisterSubTemplate(new TablePanelTemplate());
			RegisterSubTemplate(new ButtonTemplate());

			//Templates
			RegisterSubTemplate(new InputColumnTemplate());
			RegisterSubTemplate(new DataGridTemplate());
			RegisterSubTemplate(new ExpanderTemplate());
			RegisterSubTemplate(new NavigatorTemplate());
			RegisterSubTemplate(new SearchControlTemplate());
			RegisterSubTemplate(new GroupBoxTemplate());
			
			//Tab
			RegisterSubTemplate(new TabControlTemplate());
			RegisterSubTemplate(new ValueTemplate());

			//Settings
			RegisterSubTemplate(new TextInputSettingTemplate());
			// Each kind of input setting value gets its own template: text, numbers, currency,
			// date, bool, single and multi lists, label and radio.
			RegisterSubTemplate(new DoubleInputSettingTemplate());
			RegisterSubTemplate(new DecimalInputSettingTemplate());
			RegisterSubTemplate(new IntInputSettingTemplate());
			RegisterSubTemplate(new CurrencyInputSettingTemplate());
			RegisterSubTemplate(new DateInputSettingTemplate());
			RegisterSubTemplate(new BoolInputSettingTemplate());
			RegisterSubTemplate(new ListSingleInputSettingTemplate());
			RegisterSubTemplate(new ListMultiInputSettingTemplate());
			RegisterSubTemplate(new LabelInputSettingTemplate());
			RegisterSubTemplate(new RadioInputSettingTemplate());

			RegisterSubTemplate(new TableBlankTemplate());

			RegisterSubTemplate(new FormTemplate());

			RegisterSubTemplate(new CommentTemplate());
			// The comment, plain Paml and column group templates come after the form template and
			// before the unknown-markup entry.
			RegisterSubTemplate(new PamlTemplate());
			RegisterSubTemplate(new ColumnGroupTemplate());

			//Dump
			RegisterSubTemplate(new UnknownMarkupTemplate());
		}
	}
}
