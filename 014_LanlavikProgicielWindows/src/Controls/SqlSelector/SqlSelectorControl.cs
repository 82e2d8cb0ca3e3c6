using System.Data.SqlClient;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Data.SqlClient;

namespace Lanlavik.Progiciel.Windows.Controls
{
    /// <summary>
    /// Choice of a database of a SQL Server instance: the instance (<c>server\instance</c>), the database's name and its
    /// state (sys.databases' state, null when it cannot be read).
    /// </summary>
    public class SqlSelectorControl : Control
    {
        public static readonly DependencyProperty DataSourceProperty = DependencyProperty.Register("DataSource", typeof(string), typeof(SqlSelectorControl), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        public static readonly DependencyProperty DatabaseNameProperty = DependencyProperty.Register("DatabaseName", typeof(string), typeof(SqlSelectorControl), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        public static readonly DependencyProperty DatabaseStateProperty = DependencyProperty.Register("DatabaseState", typeof(int?), typeof(SqlSelectorControl), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public string DataSource
        {
            get { return (string)GetValue(DataSourceProperty); }
            set { SetValue(DataSourceProperty, value); }
        }

        public string DatabaseName
        {
            get { return (string)GetValue(DatabaseNameProperty); }
            set { SetValue(DatabaseNameProperty, value); }
        }

        public int? DatabaseState
        {
            get { return (int?)GetValue(DatabaseStateProperty); }
            set { SetValue(DatabaseStateProperty, value); }
        }

        /// <summary>
        /// Reads the state of the database again (after an action that may have changed it).
        /// </summary>
        public void UpdateDatabaseState()
        {
            int? state = null;
            if (!string.IsNullOrEmpty(DataSource) && !string.IsNullOrEmpty(DatabaseName))
            {
                try
                {
                    int value = new SqlHelper(DataSource).CheckBaseState(DatabaseName);
                    state = value < 0 ? (int?)null : value;
                }
                catch (SqlException)
                {
                }
            }
            DatabaseState = state;
        }
    }
}
