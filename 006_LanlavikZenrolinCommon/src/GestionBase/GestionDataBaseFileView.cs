using System.IO;

using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Zenrolin.Common.GestionBase
{
    /// <summary>
    /// View of a database file of the database administration.
    /// </summary>
    public class GestionDataBaseFileView : EntityViewBase<GestionDataBaseFile>
    {
        public static readonly EntityInstanceProperty<GestionDataBaseFile, GestionDataBaseFileView> GestionDataBaseFileViewInstance = new EntityInstanceProperty<GestionDataBaseFile, GestionDataBaseFileView>();
        public static readonly EntityValueProperty<GestionDataBaseFile, GestionDataBaseFileView, string> LogicalNameProperty = new EntityValueProperty<GestionDataBaseFile, GestionDataBaseFileView, string>("LogicalName");
        public static readonly EntityValueProperty<GestionDataBaseFile, GestionDataBaseFileView, string> PhysicalNameProperty = new EntityValueProperty<GestionDataBaseFile, GestionDataBaseFileView, string>("PhysicalName");
        public static readonly EntityValueProperty<GestionDataBaseFile, GestionDataBaseFileView, string> PhysicalNamePathProperty = new EntityValueProperty<GestionDataBaseFile, GestionDataBaseFileView, string>("PhysicalNamePath");

        public string LogicalName
        {
            get { return GetValue(LogicalNameProperty); }
            set { SetValue(LogicalNameProperty, value); }
        }

        public string PhysicalName
        {
            get { return GetValue(PhysicalNameProperty); }
            set { SetValue(PhysicalNameProperty, value); }
        }

        public string PhysicalNamePath
        {
            get { return GetValue(PhysicalNamePathProperty); }
            set { SetValue(PhysicalNamePathProperty, value); }
        }

        /// <summary>
        /// Checks the path given to a database file on this machine: its folder must exist.
        /// </summary>
        /// <param name="file">The database file.</param>
        /// <param name="path">The path given to it.</param>
        /// <returns>The result, with an error on the path when its folder does not exist.</returns>
        public static BusinessResult CheckPhysicalNamePath(GestionDataBaseFile file, string path)
        {
            var result = new BusinessResult();
            string folder = string.IsNullOrEmpty(path) ? null : Path.GetDirectoryName(path);
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
            {
                result.EntitiesRef[file].PropertiesRef[PhysicalNamePathProperty.Name].Violations.Add(BusinessErrorKindsIM.GestionBaseErrorBase, BusinessViolationLevel.Error, "Application.GestionBaseForm.PhysicalNamePathError");
            }
            return result;
        }
    }
}
