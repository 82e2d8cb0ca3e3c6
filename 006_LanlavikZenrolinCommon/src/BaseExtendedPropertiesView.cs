using Lanlavik.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Zenrolin.Common
{
    /// <summary>
    /// View of the extended properties of a database (<see cref="BaseExtendedProperties"/>).
    /// </summary>
    public class BaseExtendedPropertiesView : Lanlavik.Windows.Data.EntityViewBase<BaseExtendedProperties>
    {
        /// <summary>
        /// Instance property of the view.
        /// </summary>
        public static readonly EntityInstanceProperty<BaseExtendedProperties, BaseExtendedPropertiesView> BaseExtendedPropertiesViewInstance = new EntityInstanceProperty<BaseExtendedProperties, BaseExtendedPropertiesView>();

        /// <summary>
        /// Name of the database.
        /// </summary>
        public static readonly EntityValueProperty<BaseExtendedProperties, BaseExtendedPropertiesView, string> DataBaseNameProperty = new EntityValueProperty<BaseExtendedProperties, BaseExtendedPropertiesView, string>("DataBaseName");

        /// <summary>
        /// Gets or sets the name of the database.
        /// </summary>
        public string DataBaseName
        {
            get { return this.GetValue<string>(DataBaseNameProperty); }
            set { this.SetValue<string>(DataBaseNameProperty, value); }
        }
    }
}
