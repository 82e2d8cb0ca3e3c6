using Lanlavik.Windows.Input;
using Lanlavik.Windows.Themes;
using System;
using System.Windows.Markup;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Control of <see cref="DisplayDataModesAvailablesBase"/> association
    /// </summary>
    [MarkupExtensionReturnType(typeof(DisplayDataModesAvailablesBase))]
	public class DisplayDataModesAvailableExtension : System.Windows.Markup.MarkupExtension
    {
		/// <summary>
		/// Constructor by default
		/// </summary>
		public DisplayDataModesAvailableExtension()		{		}

        /// <summary>
        /// constructor with enum
        /// </summary>
        /// <param name="enumType">Id from <see cref="DisplayDataModeGroup"/></param>
        public DisplayDataModesAvailableExtension(String enumType)
		{
			this.VariableName = enumType;
		}

        /// <summary>
        /// Enum designation which represent link between Enum definition and <see cref="DisplayDataModeGroup.ResourceId"/>
        /// </summary>
        public String VariableName{ get ; set;}

        ///<inheritDoc/>
		public override object ProvideValue(IServiceProvider serviceProvider)
		{
			// Group ids are matched case-sensitively against VariableName.
			DisplayDataModeGroup group = DisplayDataMode.Groups.Find((item) => { return String.Equals(item.Id, this.VariableName); });
			if (group == null)
			{
				// An unknown name gives the name in brackets instead of failing, so a missing
				// group shows up in the UI instead of breaking XAML loading.
				return "[" + this.VariableName + "]";
			}
			
            return ThemeHelper.FindResource(group.ResourceId);
		}
    }
}
