/*
 * Form that offers a list of SQL Server instances and exposes the chosen one through dependency
 * properties, so the list and the selection can be bound; it starts with the first instance
 * preselected.
 */
using System.Collections.ObjectModel;
using System.Windows;
using Lanlavik.Windows;
using Lanlavik.Progiciel.Startup;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Progiciel.Windows.Startup.UI.Initialization
{
	/// <summary>
	/// Interaction logic for GetCurrentSqlServerInstanceForm.xaml
	/// </summary>
	public partial class GetCurrentSqlServerInstanceForm : UIFormBase
	{
		/// <summary>
		/// The list and the default selection are assigned before InitializeComponent runs.
		/// </summary>
		public GetCurrentSqlServerInstanceForm(ObservableCollection<SqlServerInstance> sqlServerInstanceList)
		{
			SqlInstanceList = sqlServerInstanceList;
			
			// A null or empty list leaves SelectedInstance at its registered default of null;
			// otherwise index 0 is preselected.
			if (sqlServerInstanceList != null && sqlServerInstanceList.Count > 0)
				SelectedInstance = sqlServerInstanceList[0];
			
			InitializeComponent();
		}

		public static readonly DependencyProperty SelectedInstanceProperty = DependencyProperty.Register("SelectedInstance",
			typeof(SqlServerInstance),
			typeof(GetCurrentSqlServerInstanceForm),
			new UIPropertyMetadata(null));

		public SqlServerInstance SelectedInstance
		{
			get { return (SqlServerInstance)GetValue(SelectedInstanceProperty); }
			set { SetValue(SelectedInstanceProperty, value); }
		}

		public static readonly DependencyProperty SqlInstanceListProperty = DependencyProperty.Register("SqlInstanceList",
			typeof(ObservableCollection<SqlServerInstance>),
			typeof(GetCurrentSqlServerInstanceForm),
			new UIPropertyMetadata(null));

		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
		public ObservableCollection<SqlServerInstance> SqlInstanceList
		{
			get { return (ObservableCollection<SqlServerInstance>)GetValue(SqlInstanceListProperty); }
			set { SetValue(SqlInstanceListProperty, value); }
		}
	}
}
