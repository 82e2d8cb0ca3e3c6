/*
 * Turns an ExtendedDataGrid into a tabular report. It first derives a TabularReportDescription
 * from the grid: columns, groups, column groups, and header and footer totals. It then writes each
 * row's cell values into a DataContainer stream, plus a second totals stream with one row per run
 * of rows that share the same group, header and footer totals. PrepareReport and CreateIFM build
 * the description only when none is set, CreateDataStream fills both streams,
 * RequestBehaviorNeedDataTotal gives the totals stream to the renderer, and FinalizeReport closes
 * it and drops the description so the next run rebuilds it. Column descriptions live in a static
 * dictionary keyed by grid column, which CreateColumnsReportDescription rebuilds and the group,
 * total and header/footer builders read, so columns must be described before anything else.
 * Column-description handlers are stored per grid in a static dictionary keyed by weak references,
 * so registering one does not keep a grid alive.
 */
using System.Collections.Generic;
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Diagnostics.CodeAnalysis;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Reflection;
using Lanlavik.Reporting.Data;
using Lanlavik.Reporting.Data.Behaviors.Request;
using Lanlavik.Reporting.Data.ReportDescription;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Input;
using System.Windows.Data;
using Microsoft.Windows.Controls;
using DataGridColumn = System.Windows.Controls.DataGridColumn;
using Lanlavik.Reporting.Rendering;
using TextAlignment = Lanlavik.Reporting.Data.ReportDescription.TextAlignment;

namespace Lanlavik.Reporting.Windows
{
	/// <summary>
	/// Report manager bound to a single grid, given at construction. The totals memory stream it
	/// holds is closed in FinalizeReport.
	/// </summary>
	[SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable")]
	public sealed class ExtendedDataGridReportManager : TabularReportManager
	{
		#region Private Fields

		/// <summary>
		/// Maps a weak reference to a grid to the handlers registered for that grid. The map is
		/// static, so handlers registered for a grid apply to every manager built for that grid.
		/// Entries whose grid has been collected are purged during lookups in
		/// GetWeakReferenceForDataGrid.
		/// </summary>
		private static readonly Dictionary<WeakReference, List<EventHandler<GeneratingColumnDescriptionEventArgs>>> HandlersGeneratingColumnDescription = new Dictionary<WeakReference, List<EventHandler<GeneratingColumnDescriptionEventArgs>>>();
		/// <summary>
		/// Messages collected by ThrowReportException, each at most once. The list is shared by all
		/// managers and cleared in FinalizeReport.
		/// </summary>
		private static readonly List<string> ReportExceptions = new List<string>();
		internal const string PrefixBottomGroup = "bot_";
		/// <summary>
		/// Maps each grid column, hidden ones included, to its report description. It is replaced
		/// on every CreateColumnsReportDescription call, so it always reflects the last grid
		/// described by any manager. Lookups elsewhere filter on Visibility.Visible before
		/// matching.
		/// </summary>
		private static Dictionary<DataGridColumn, TabularColumnReportDescriptionInternal> _internalColumnsDescriptions = new Dictionary<DataGridColumn, TabularColumnReportDescriptionInternal>();
		private readonly ExtendedDataGrid _dataGrid;
		/// <summary>
		/// Created once per manager; the constructor copies incoming settings into it through
		/// ApplySettings instead of replacing it.
		/// </summary>
		private readonly ExtendedDataGridReportSettings _reportSettings = new ExtendedDataGridReportSettings();

		/// <summary>
		/// Totals stream. It stays null until CreateDataStream reaches the end of the first run of
		/// rows, is reset in PrepareReport, and is closed in FinalizeReport.
		/// </summary>
		private MemoryStream _totalMemoryStream;

		#endregion

		#region ctor

		/// <summary>
		/// renderSettings goes to the base class. When reportSettings is null, the defaults of the
		/// new settings object are kept.
		/// </summary>
		public ExtendedDataGridReportManager(ExtendedDataGrid dataGrid, RenderSettings renderSettings = null, ExtendedDataGridReportSettings reportSettings = null)
			: base(renderSettings)
		{
			_dataGrid = dataGrid;
			if (reportSettings != null)
			{
				ReportSettings.ApplySettings(reportSettings);
			}
		}

		#endregion

		#region Properties

		public ExtendedDataGridReportSettings ReportSettings
		{
			get
			{
				return _reportSettings;
			}
		}

		#endregion

		#region PrintCommand

		private static DelegateCommand<ExtendedDataGrid> __printCommand;
		/// <summary>
		/// Created on first access, then the same instance is returned. The command parameter is
		/// the grid to print.
		/// </summary>
		public static DelegateCommand<ExtendedDataGrid> PrintCommand
		{
			get
			{
				if (__printCommand == null)
				{
					// Execution forwards the grid to ExtendedDataGridReportHelper.Print.
					__printCommand = new DelegateCommand<ExtendedDataGrid>("PrintCommand", typeof(ExtendedDataGridReportManager), PrintCommand_Execute);
				}

				return __printCommand;
			}
		}

		private static void PrintCommand_Execute(ExtendedDataGrid parameter)
		{
			ExtendedDataGridReportHelper.Print((ExtendedDataGrid)parameter);
		}
		#endregion

		#region ShowCommand

		private static DelegateCommand<ExtendedDataGrid> __showCommand;

		/// <summary>
		/// Created on first access and reused. It shows the report for the grid passed as the
		/// command parameter.
		/// </summary>
		public static DelegateCommand<ExtendedDataGrid> ShowCommand
		{
			get
			{
				if (__showCommand == null)
				{
					__showCommand = new DelegateCommand<ExtendedDataGrid>("ShowCommand", typeof(ExtendedDataGridReportManager), ShowCommand_Execute);
				}

				return __showCommand;
			}
		}

		private static void ShowCommand_Execute(ExtendedDataGrid parameter)
		{
			ExtendedDataGridReportHelper.Show((ExtendedDataGrid)parameter);
		}

		#endregion

		#region ShowDialogCommand

		private static DelegateCommand<ExtendedDataGrid> __showDialogCommand;

		/// <summary>
		/// Created on first access and reused. It shows the report of the grid parameter as a
		/// dialog.
		/// </summary>
		public static DelegateCommand<ExtendedDataGrid> ShowDialogCommand
		{
			get
			{
				if (__showDialogCommand == null)
				{
					__showDialogCommand = new DelegateCommand<ExtendedDataGrid>("ShowDialogCommand", typeof(ExtendedDataGridReportManager), ShowDialogCommand_Execute);
				}

				return __showDialogCommand;
			}
		}

		private static void ShowDialogCommand_Execute(ExtendedDataGrid parameter)
		{
			ExtendedDataGridReportHelper.ShowDialog((ExtendedDataGrid)parameter);
		}

		#endregion

		#region ExportToPDFCommand

		private static DelegateCommand<ExtendedDataGrid> __exportToPDFCommand;

		[SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "PDF")]
		public static DelegateCommand<ExtendedDataGrid> ExportToPDFCommand
		{
			get
			{
				if (__exportToPDFCommand == null)
				{
					__exportToPDFCommand = new DelegateCommand<ExtendedDataGrid>("ExportToPDFCommand", typeof(ExtendedDataGridReportManager), ExportToPDFCommand_Execute);
				}

				return __exportToPDFCommand;
			}
		}

		private static void ExportToPDFCommand_Execute(ExtendedDataGrid parameter)
		{
			ExtendedDataGridReportHelper.ExportToPDF((ExtendedDataGrid)parameter);
		}

		#endregion

		#region Misc Mehods

		/// <summary>
		/// Chooses the report's rows from ReportSettings.ContentOption: all grid items or only the
		/// selected ones. Any other option value throws NotImplementedException. It is called again
		/// for every lookup, including once per row in the int overload of GetGroupDataReport.
		/// </summary>
		private System.Collections.IList GetDataGridItemsSource()
		{
			switch (ReportSettings.ContentOption)
			{
				case ExtendedDataGridReportContentOption.AllItems:
					return _dataGrid.Items;
				case ExtendedDataGridReportContentOption.SelectedItems:
					return _dataGrid.SelectedItems;
				default:
					throw new NotImplementedException(ReportSettings.ContentOption.ToString());
			}
		}

		/// <summary>
		/// Appends a handler to the grid's list, creating the list and its weak-reference key on
		/// first use. The same handler added twice is stored twice and will then be invoked twice.
		/// </summary>
		private static void AddReportingHandler<TReportingEventArgs>(ExtendedDataGrid dataGrid, EventHandler<TReportingEventArgs> reportingHandler, Dictionary<WeakReference, List<EventHandler<TReportingEventArgs>>> handlersRepository)
			where TReportingEventArgs : ExtendedDataGridReportEventArgs
		{
			if (dataGrid == null)
			{
				throw new ArgumentNullException("dataGrid");
			}
			if (reportingHandler == null)
			{
				throw new ArgumentNullException("reportingHandler");
			}
			if (handlersRepository == null)
			{
				throw new ArgumentNullException("handlersRepository");
			}

			// Cherche le WeakReference lié à la DataGrid
			WeakReference weakReferenceOfDataGrid = GetWeakReferenceForDataGrid(dataGrid, handlersRepository);

			// Si aucun WeakReference n'est trouvé, il n'y a pas de handlers pour cette DataGrid
			if (weakReferenceOfDataGrid != null)
			{
				// Il y a déjà des handlers enregistrés pour cette DataGrid, ajout du handler à la suite des autres
				handlersRepository[weakReferenceOfDataGrid].Add(reportingHandler);
			}
			else
			{
				// Il n'y a pas encore de handlers pour cette DataGrid, création de la liste en y ajoutant le handler à l'intérieur
				List<EventHandler<TReportingEventArgs>> handlers = new List<EventHandler<TReportingEventArgs>>();
				handlers.Add(reportingHandler);

				handlersRepository.Add(new WeakReference(dataGrid), handlers);
			}
		}

		/// <summary>
		/// Removes one occurrence of the handler; a handler that was never registered is ignored.
		/// When the grid's list becomes empty, its weak-reference entry is dropped so the
		/// dictionary does not keep empty lists.
		/// </summary>
		private static void RemoveReportingHandler<TReportingEventArgs>(ExtendedDataGrid dataGrid, EventHandler<TReportingEventArgs> reportingHandler, Dictionary<WeakReference, List<EventHandler<TReportingEventArgs>>> handlersRepository)
			where TReportingEventArgs : ExtendedDataGridReportEventArgs
		{
			if (dataGrid == null)
			{
				throw new ArgumentNullException("dataGrid");
			}
			if (reportingHandler == null)
			{
				throw new ArgumentNullException("reportingHandler");
			}
			if (handlersRepository == null)
			{
				throw new ArgumentNullException("handlersRepository");
			}

			// Cherche le WeakReference lié à la DataGrid
			WeakReference weakReferenceOfDataGrid = GetWeakReferenceForDataGrid(dataGrid, handlersRepository);

			// Si aucun WeakReference n'est trouvé, il n'y a pas de handlers pour cette DataGrid
			if (weakReferenceOfDataGrid != null)
			{
				// Il y a des handlers enregistrés pour cette DataGrid, suppression du handler
				List<EventHandler<TReportingEventArgs>> handlers = handlersRepository[weakReferenceOfDataGrid];
				if (handlers.Contains(reportingHandler))
				{
					// Suppression du handler
					handlers.Remove(reportingHandler);
					// Sélecte count = 0
					if (handlers.Count == 0)
					{
						// S'il n'y a plus de handlers, suppression du WeakReference dans le dictionnaire
						handlersRepository.Remove(weakReferenceOfDataGrid);
					}
				}
			}
		}

		/// <summary>
		/// Combines the given delegate with the handlers registered for the grid, then invokes the
		/// result with the grid as sender, in registration order. Delegates are immutable and
		/// reportingEvent is a parameter, so combining changes only this local value, not the
		/// caller's field. When the grid has no entry, nothing is invoked, even if the passed
		/// delegate is non-null.
		/// </summary>
		private static void LaunchReportingEvent<TReportingEventArgs>(ExtendedDataGrid dataGrid, EventHandler<TReportingEventArgs> reportingEvent, TReportingEventArgs reportingEventArgs, Dictionary<WeakReference, List<EventHandler<TReportingEventArgs>>> handlersRepository)
			where TReportingEventArgs : ExtendedDataGridReportEventArgs
		{
			// Cherche le WeakReference lié à la DataGrid
			WeakReference weakReferenceOfDataGrid = GetWeakReferenceForDataGrid(dataGrid, handlersRepository);

			// Si aucun WeakReference n'est trouvé, il n'y a pas de handlers pour cette DataGrid
			if (weakReferenceOfDataGrid != null)
			{
				// Ajout des handlers enregistrés pour cette DataGrid luanceur de l'évènement
				foreach (EventHandler<TReportingEventArgs> eventHandler in handlersRepository[weakReferenceOfDataGrid])
				{
					// If the passed delegate was null, the combined delegate is just the
					// registered handlers.
					reportingEvent += eventHandler;
				}

				try
				{
					// Lancement de l'évènement
					reportingEvent.Invoke(dataGrid, reportingEventArgs);
				}
				finally
				{
					// Suppression des handlers enregistrés pour cette DataGrid du lanceur de l'évènement

					foreach (EventHandler<TReportingEventArgs> eventHandler in handlersRepository[weakReferenceOfDataGrid])
					{
						reportingEvent -= eventHandler;
					}
				}
			}
		}

		/// <summary>
		/// Linear scan comparing each live target with the grid by object.Equals. Dead references
		/// are gathered while scanning and removed only after the loop, because removing keys while
		/// enumerating Keys throws InvalidOperationException. The break stops at the match, so dead
		/// entries after it are purged by a later call. Returns null when the grid has no entry.
		/// </summary>
		private static WeakReference GetWeakReferenceForDataGrid<TReportingEventArgs>(ExtendedDataGrid dataGrid, Dictionary<WeakReference, List<EventHandler<TReportingEventArgs>>> handlersRepository)
			where TReportingEventArgs : ExtendedDataGridReportEventArgs
		{
			WeakReference weakReference = null;
			HashSet<WeakReference> weakReferencesToRemove = new HashSet<WeakReference>();
			foreach (WeakReference currentWeakReference in handlersRepository.Keys)
			{
				if (!currentWeakReference.IsAlive)
				{
					// La WeakReference est morte, ce qui signifie que la DataGrid associée à été collectée par le GC, suppression des handlers
					weakReferencesToRemove.Add(currentWeakReference);
				}
				else if (object.Equals(currentWeakReference.Target, dataGrid))
				{
					// Sélectionne le WeakReference attaché au DataGrid qui a lancé la requête
					weakReference = currentWeakReference;
					break;
				}
			}

			// Supprime les WeakReference morts
			foreach (WeakReference weakReferenceToRemove in weakReferencesToRemove)
			{
				handlersRepository.Remove(weakReferenceToRemove);
			}

			return weakReference;
		}


		#endregion

		#region GeneratingColumnDescription Events


		/// <summary>
		/// The base delegate passed to LaunchReportingEvent. Nothing in this class subscribes to
		/// it, so at launch the invoked delegate consists of the per-grid handlers.
		/// </summary>
		private static event EventHandler<GeneratingColumnDescriptionEventArgs> PrivateGeneratingColumnDescription;

		/// <summary>
		/// Subscribing through a manager stores the handler in the static per-grid registry. Any
		/// manager of the same grid therefore sees it, until it is removed or the grid is
		/// collected.
		/// </summary>
		public event EventHandler<GeneratingColumnDescriptionEventArgs> GeneratingColumnDescription
		{
			add
			{
				AddGeneratingColumnDescriptionHandler(_dataGrid, value);
			}
			remove
			{
				RemoveGeneratingColumnDescriptionHandler(_dataGrid, value);
			}
		}

		/// <summary>
		/// Static form that lets a handler be registered for a grid without creating a manager;
		/// argument checks happen in AddReportingHandler.
		/// </summary>
		public static void AddGeneratingColumnDescriptionHandler(ExtendedDataGrid dataGrid, EventHandler<GeneratingColumnDescriptionEventArgs> handler)
		{
            AddReportingHandler(dataGrid, handler, HandlersGeneratingColumnDescription);
		}

		/// <summary>
		/// Static counterpart of the event's remove accessor; an unknown handler or grid is
		/// ignored.
		/// </summary>
		public static void RemoveGeneratingColumnDescriptionHandler(ExtendedDataGrid dataGrid, EventHandler<GeneratingColumnDescriptionEventArgs> handler)
		{
			RemoveReportingHandler(dataGrid, handler, HandlersGeneratingColumnDescription);
		}

		#endregion

		#region TabularReportManager Members

		#region PrepareReport

		/// <summary>
		/// Report Preparation.
		/// </summary>
		protected override BusinessResult PrepareReport()
		{
            // Builds the description from the grid only when none is set, so a description
            // assigned beforehand is kept. FinalizeReport resets it to null, so every new run
            // rebuilds it.
            if (TabularReportDescription == null)
            {
                TabularReportDescription = CreateTabularReportDescription(_dataGrid);
            }

			// Forgets a previous run's totals stream so RequestBehaviorNeedDataTotal cannot serve
			// stale totals.
			_totalMemoryStream = null;
			
			return base.PrepareReport();
		}

		#endregion

		#region FinalizeReport

		/// <summary>
		/// Finalization of report preparation.
		/// </summary>
		protected override void FinalizeReport()
		{
			// The base finalization runs first; then the static message list is cleared for every
			// manager, the totals stream is closed, and the description is dropped.
			base.FinalizeReport();
			ReportExceptions.Clear();
			if (_totalMemoryStream != null)
			{
				_totalMemoryStream.Close();
				_totalMemoryStream = null;
			}

            TabularReportDescription = null;
		}

		#endregion

		#region CreateDataStream with Group

		// $CSCodeAccepted$ : Long Method
		/// <summary>
		/// Creation of report data stream.
		/// </summary>
		/// <returns>The report data stream.</returns>
		protected override Stream CreateDataStream()
		{
			// Writes one data row per non-placeholder item. Each row holds the visible columns'
			// values, then any remaining description columns filled by name, then TotalsId. A run
			// ends at the last row, before a placeholder, or when the next row's totals contain a
			// key/value pair absent from this row's; the run's totals are then written once under
			// the current ID, and the ID is incremented. Example: rows grouped by City with values
			// A, A, B. Rows 0 and 1 get TotalsId 0 and row 1 closes run 0; row 2 gets TotalsId 1
			// and closes run 1.
			int uniqueIdForDataWithoutGroup = 0;
			DataContainer dataContainerForDataWithoutDataGroup = null;

			// Récupération du compteur de lignes par groupe
            Dictionary<string, GroupCounterDescription> groupsCounter = new Dictionary<string, GroupCounterDescription>();
            // The counter tree is needed only when there are groups; without groups the empty
            // dictionary stays and is never read.
            if (TabularReportDescription.Groups.Count != 0)
			{
				groupsCounter = GetCounters(groupsCounter);
			}

			// Récupération de la description des colonnes
            ColumnDescriptionCollection columnDescriptions = GetColumnDescriptions(TabularReportDescription);

			// CHARGEMENT DES DONNEES
			Stream dataStream = new MemoryStream();
			// Main data stream; each Append/Post pair below writes one row to it.
			DataContainer dataContainer = new DataContainer(dataStream, columnDescriptions);
            // Only visible columns, ordered by DisplayIndex, feed the cell values. Their count
            // sets where GetSpecificColumnData starts.
            var columnsToReport = GetColumnsToReport(_dataGrid).Where(col => col.Visibility == Visibility.Visible).ToList();
			System.Collections.IList datagridItemSource = GetDataGridItemsSource();

			// The loop compares with != instead of <, so Count must not change while the report is
			// built.
			for (int currentLine = 0; currentLine != datagridItemSource.Count; currentLine++)
			{
				object data = datagridItemSource[currentLine];

				// The grid's blank new-row item has no data and is skipped both here and in the
				// end-of-run check.
				if (data == CollectionView.NewItemPlaceholder)
				{
					continue;
				}

				dataContainer.Append();

				// Récupère les valeurs de chaque colonne de la ligne en cour
				int indexColum = GetLineData(dataContainer, columnsToReport, data);
                // Description columns beyond the visible grid columns are filled from the item by
                // name, starting at the first unused index.
                if (columnsToReport.Count < columnDescriptions.Count)
				{
					GetSpecificColumnData(columnDescriptions, dataContainer, data, indexColum);
				}

				// TotalsId links each data row to the totals row written with the same ID below.
				dataContainer["TotalsId"] = uniqueIdForDataWithoutGroup;
				dataContainer.Post();

				// The row's totals are built as text: group totals, footer and header totals, and
				// group values.
				Dictionary<string, string> __totals = GetTotalsData(data);



				bool HaveGroup = (TabularReportDescription.Groups.Count != 0);

				// Short-circuit evaluation matters here: the next item is only read after checking
				// this is not the last row, and its totals are only computed when it is not a
				// placeholder. Except compares whole key/value pairs, so a change in any single
				// total or group value ends the run.
				if (currentLine == datagridItemSource.Count - 1 || datagridItemSource[currentLine + 1] == CollectionView.NewItemPlaceholder || ((from _total in GetTotalsData(datagridItemSource[currentLine + 1]) select _total).Except(__totals).Any()))
				{
					// The totals container is created at the first run end. Its columns are ID
					// plus the keys of that row's totals with dots removed, so later runs must
					// produce the same keys.
					if (dataContainerForDataWithoutDataGroup == null)
					{
						ColumnDescriptionCollection _columns = new ColumnDescriptionCollection() {
							 new ColumnDescription("ID",ColumnType.Integer),
						};

						foreach (KeyValuePair<string, string> __datagridColumn in __totals)
						{
							_columns.Add(new ColumnDescription(__datagridColumn.Key.Replace(".", string.Empty), ColumnType.String));
						}

						_totalMemoryStream = new MemoryStream();
						dataContainerForDataWithoutDataGroup = new DataContainer(_totalMemoryStream, _columns);
					}

					dataContainerForDataWithoutDataGroup.Append();
					dataContainerForDataWithoutDataGroup["ID"] = uniqueIdForDataWithoutGroup;

					Dictionary<string, int> countValue = new Dictionary<string, int>();
					// For grouped reports, the last row's value for each group is collected in
					// group order. GetAllCount then walks the counter tree to get the row count
					// for each group level.
					if (HaveGroup)
					{
                        // Alimentation des compteurs par groupe
						Dictionary<string, string> groupColumns = new Dictionary<string, string>();
                        foreach (var T in TabularReportDescription.Groups)
						{
							groupColumns.Add(T.PropertyName, GetGroupDataReport(data, T.PropertyName));
						}

						GetAllCount(groupsCounter, groupColumns, countValue);
					}

					foreach (KeyValuePair<string, string> _column in __totals)
					{
						// Group values (keys starting with "Group_") get the row count appended
						// when the grid displays group counters. For example, value "Paris" with
						// 12 rows becomes "Paris (12)". countValue is keyed by group property
						// names, which are the same keys that CustomizeGroups added.
						if (HaveGroup && _dataGrid.DisplayGroupsCounter && _column.Key.StartsWith("Group_", StringComparison.CurrentCulture))
							dataContainerForDataWithoutDataGroup[_column.Key.Replace(".", string.Empty)] = _column.Value.ToString(CultureInfo.CurrentCulture) + " (" + countValue[_column.Key].ToString(CultureInfo.CurrentCulture) + ")";
						else
							dataContainerForDataWithoutDataGroup[_column.Key.Replace(".", string.Empty)] = _column.Value.ToString(CultureInfo.CurrentCulture);
					}

					dataContainerForDataWithoutDataGroup.Post();
					// The next run's data rows and totals row share the new ID.
					uniqueIdForDataWithoutGroup++;
				}
			}

			return dataStream;
		}

        /// <summary>
        /// Counts rows per path of group values as a tree of GroupCounterDescription: each node's
        /// Count is the number of rows reaching it, and CountDescription holds the next group
        /// level. Row 0 seeds a root entry; every row's walk starts from that entry's children, and
        /// that dictionary is returned. Example with groups City, Status and rows (Paris,Open),
        /// (Paris,Closed), (Lyon,Open): the result holds Paris 2 and Lyon 1, and under Paris, Open
        /// 1 and Closed 1. The argument is returned as is only when there are no rows.
        /// </summary>
        private Dictionary<string, GroupCounterDescription> GetCounters(Dictionary<string, GroupCounterDescription> currentCount)
        {
            Dictionary<string, GroupCounterDescription> rootCount = new Dictionary<string, GroupCounterDescription>();

            var _datagridItemList = GetDataGridItemsSource();
            // Création des groupes dans le compteur
            for (int currentLine = 0; currentLine != _datagridItemList.Count; currentLine++)
            {
                if (_datagridItemList[currentLine] == CollectionView.NewItemPlaceholder)
                {
                    continue;
                }

                string value;

                // Only the first row creates the root entry and sets the starting dictionary for
                // the walks below.
                if (currentLine == 0)
                {
                    value = GetGroupDataReport(currentLine, TabularReportDescription.Groups[0].PropertyName);
                    if (!rootCount.ContainsKey(value))
                    {
                        GroupCounterDescription newCounterDescription = new GroupCounterDescription();
                        newCounterDescription.Count = 0;
                        rootCount.Add(value, newCounterDescription);
                    }

                    // Alimente le nombre de lignes
                    rootCount[value].Count++;

                    currentCount = rootCount[value].CountDescription;
                }
                // Each group level looks up or creates the node for this row's value, increments
                // it, and descends into its children.
                foreach (string group in from G in TabularReportDescription.Groups select G.PropertyName)
                {
                    value = GetGroupDataReport(currentLine, group);
                    if (!currentCount.ContainsKey(value))
                    {
                        GroupCounterDescription newCounterDescription = new GroupCounterDescription();
                        newCounterDescription.Count = 0;
                        currentCount.Add(value, newCounterDescription);
                    }

                    // Alimente le nombre de lignes
                    currentCount[value].Count++;

                    currentCount = currentCount[value].CountDescription;
                }

                // Resets the walk so the next row starts again at the top level under the root
                // entry.
                currentCount = rootCount.Last().Value.CountDescription;
            }

            // Retourne le compteur complet
            return currentCount;
        }

        /// <summary>
        /// Reads the item at this index from the current content option's list, then reads the
        /// group value from it.
        /// </summary>
        private string GetGroupDataReport(int indLine, string group)
        {
            var list = GetDataGridItemsSource();
            object data = list[indLine];
            return GetGroupDataReport(data, group);
        }

		/// <summary>
		/// The value of a group on a row, as text: the item's property named by the group (without
		/// its "Group_" prefix); empty when null.
		/// </summary>
		private static string GetGroupDataReport(object data, string group)
		{
			// Strips the 6-character "Group_" prefix to get the item property. For example,
			// "Group_City" reads City. A null value becomes an empty string.
			string propertyName = group.StartsWith("Group_", StringComparison.CurrentCulture) ? group.Remove(0, 6) : group;
			object value = GetDataSource(data, propertyName);
			return value == null ? string.Empty : Convert.ToString(value, CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Adds to the totals of a row the value of each group read from the totals (those named
		/// "Group_..."), under the group's name.
		/// </summary>
		private void CustomizeGroups(Dictionary<string, string> totals, object data)
		{
			// Only groups renamed with the "Group_" prefix contribute; each adds or overwrites the
			// key equal to the group name. For example, group "Group_City" on a row whose City is
			// Lyon adds "Group_City" = "Lyon".
			foreach (TabularGroupReportDescription group in TabularReportDescription.Groups.Where(g => g.PropertyName.StartsWith("Group_", StringComparison.CurrentCulture)))
			{
				totals[group.PropertyName] = GetGroupDataReport(data, group.PropertyName);
			}
		}

		/// <summary>
		/// Recursive walk that consumes the values dictionary, one group level per call. Each call
		/// takes the first entry, records the node's Count under the group name, removes that
		/// entry, and then descends into the node's children. Example: with values {City: Lyon,
		/// Status: Open} and the tree above, the result gets City = 1, then Status = the count of
		/// Open under Lyon.
		/// </summary>
		private void GetAllCount(Dictionary<string, GroupCounterDescription> currentCount, Dictionary<string, string> values, Dictionary<string, int> result)
		{
			if (result == null)
			{
				result = new Dictionary<string, int>();
			}

			KeyValuePair<string, string> fGroup = values.First();
			// A value missing at this level throws KeyNotFoundException, and a group name already
			// in result makes Add throw.
			GroupCounterDescription thisNode = currentCount[fGroup.Value];

			// Enregistrement du compte pour le groupe courant
			result.Add(fGroup.Key, thisNode.Count);

			values.Remove(values.First().Key);

			// Calcul de tous les autres comptes
			if (values.Count != 0)
			{
				GetAllCount(thisNode.CountDescription, values, result);
			}
		}

		#endregion CreateDataStream with Group

		#region GetSpecificColumnData

		/// <summary>
		/// Fills description columns from indexColum onward by reading the item property named by
		/// each column, with the "Group_" prefix stripped. TotalsId is skipped because
		/// CreateDataStream sets it right after this call.
		/// </summary>
		private static void GetSpecificColumnData(ColumnDescriptionCollection fieldsDescriptions, DataContainer fieldDataContainer, object data, int indexColum)
		{
			for (int columDescriptionCurrentIndex = indexColum; columDescriptionCurrentIndex < fieldsDescriptions.Count; columDescriptionCurrentIndex++)
			{
				string columnDescriptionName = fieldsDescriptions[columDescriptionCurrentIndex].ColumnName;
				if (columnDescriptionName != "TotalsId")
				{
					fieldDataContainer[columDescriptionCurrentIndex] = GetGroupDataReport(data, columnDescriptionName);
				}
			}
		}

		#endregion GetSpecificColumnData

		#region GetLineData

		/// <summary>
		/// Writes the value of each column to the same position in the current row. It returns the
		/// number of columns written, which is the first index left for GetSpecificColumnData.
		/// </summary>
		private static int GetLineData(DataContainer fieldDataContainer, List<DataGridColumn> columns, object data)
		{
			// Récupère les valeurs de chaque colonne de la ligne en cour
			int i = 0;
			for (; i < columns.Count; i++)
			{
				DataGridColumn column = columns[i];

				RightType columnRightType = GetCellRightType(column, data);
				
				// A cell whose right type is Hidden is written as an empty string, so its value
				// never reaches the report.
				object fieldData = columnRightType == RightType.Hidden ? string.Empty : GetDataReport(column, data);
				// Check-box values are stored as 1 or 0 instead of booleans; a non-boolean value
				// is stored as is.
				if (column is ExtendedDataGridCheckBoxColumn && fieldData is bool)
				{
					// Si la colonne est une case à cocher, on change le résultat boolean en Int
					fieldData = ((bool)fieldData) ? 1 : 0;
				}
				fieldDataContainer[i] = fieldData;
			}
			return i;
		}

		#endregion GetLineData

		#region GetTotalsData

		// $CSCodeAccepted$ : Long Method
		/// <summary>
		/// Enumerates totals values and returns them in a list.
		/// </summary>
		/// <param name="data">Element of which total values are recovered.</param>
		/// <returns>A list of totals values</returns>
		private Dictionary<string, string> GetTotalsData(object data)
		{
			// Totaux et totaux de groupes
			Dictionary<string, string> totals = new Dictionary<string, string>();
			GetTotalsOnGroups(totals, data);

			// Totaux sur pied de page et en-têe
			GetTotalsOnSection(totals, _dataGrid.FooterDescription, "Footer_");
			GetTotalsOnSection(totals, _dataGrid.HeaderDescription, "Header_");

			// Déclenche l'évènement de personnalisation des groupes
			CustomizeGroups(totals, data);

			return totals;
		}

		/// <summary>
		/// Pairs report group i with grid GroupDescriptions[i] by position, so both lists must be
		/// in the same order. Totals on upper lines flagged IsTopLevel come from the expander
		/// section; totals on bottom lines not flagged come from the footer section.
		/// </summary>
		private void GetTotalsOnGroups(Dictionary<string, string> totals, object data)
		{
			for (int currentGroupIndex = 0; currentGroupIndex < TabularReportDescription.Groups.Count; currentGroupIndex++)
			{
				TabularGroupReportDescription currentGroup = TabularReportDescription.Groups[currentGroupIndex];

				for (int indLine = 0; indLine < currentGroup.UpperLines.Count; indLine++)
				{
					TabularGroupLineDescription upperLine = currentGroup.UpperLines[indLine];
					foreach (TabularTotalDescription total in upperLine.Totals)
					{
						var gList = _dataGrid.GroupDescriptions[currentGroupIndex];
						// The first summary line must exist; an empty SummaryLines collection
						// throws here.
						if (total.IsTopLevel && gList.GroupExpanderDescription.SummaryLines[0] != null)
						{
							GetTotalOnOneGroup(totals, gList.GroupExpanderDescription, indLine, total, data, currentGroup.PropertyName);
						}
					}
				}

				for (int indLine = 0; indLine < currentGroup.BottomLines.Count; indLine++)
				{
					TabularGroupLineDescription bottomLine = currentGroup.BottomLines[indLine];
					foreach (TabularTotalDescription total in bottomLine.Totals)
					{
						var gList = _dataGrid.GroupDescriptions[currentGroupIndex];
						if (!total.IsTopLevel && gList.GroupFooterDescription.SummaryLines[0] != null)
						{
							GetTotalOnOneGroup(totals, gList.GroupFooterDescription, indLine, total, data, currentGroup.PropertyName);
						}
					}
				}
			}
		}

		/// <summary>
		/// Finds the visible column that owns the total; First throws when there is none. It then
		/// searches the summary line at the same index for cells bound to that column's name. For
		/// each one, the value shown is what the cell displays for the row's value of the group
		/// column. Example: criteria "Group_City" becomes "City", the column described with
		/// PropertyName City is found, and its binding path is read on the row.
		/// </summary>
		private static void GetTotalOnOneGroup(Dictionary<string, string> totals, ExtendedDataGridInformationSectionDescription section, int indLine, TabularTotalDescription total, object data, string criteriaProperty)
		{
			DataGridColumn foundColumn = _internalColumnsDescriptions.Where((col) => col.Key.Visibility == Visibility.Visible).Where(col => col.Value.TabularColumnReportDescription.PropertyName == total.ColumnOwner).First().Key;
			ExtendedDataGridInformationRow infoLine = section.SummaryLines[indLine];

			for (int indInfo = 0; indInfo < infoLine.Informations.Count; indInfo++)
			{
				ExtendedDataGridInformationComponent info = infoLine.Informations[indInfo];
				ExtendedDataGridInformationCell totalInfo = info as ExtendedDataGridInformationCell;
				if (totalInfo != null && totalInfo.ColumnName == ((IExtendedDataGridColumn)foundColumn).Name)
				{
					string groupName = criteriaProperty.StartsWith("Group_", StringComparison.CurrentCulture) ? criteriaProperty.Remove(0, 6) : criteriaProperty;
					DataGridColumn groupColumn = _internalColumnsDescriptions.FirstOrDefault(col => col.Value.TabularColumnReportDescription.PropertyName == groupName).Key;
					// Without a column for the group property, the total is left out of this row's
					// totals.
					if (groupColumn != null)
					{
						totals.Add(total.PropertyName, totalInfo.GetDisplayedData(GetDataSource(data, GetReportContentBindingPath(groupColumn))));
					}
				}
			}
		}

		/// <summary>
		/// Numbers matching cells across all visible summary lines from 1: Total_Footer_1,
		/// Total_Footer_2 and so on. CreateHeaderFooterDescription uses the same visibility and
		/// column-matching rules and the same order, so these keys match the totals declared in the
		/// description.
		/// </summary>
		private static void GetTotalsOnSection(Dictionary<string, string> totals, ExtendedDataGridInformationSectionDescription section, string fieldNamePrefix)
		{
			if (section != null)
			{
				int totalIndexAfterGroups = 0;
				for (int indLine = 0; indLine < section.SummaryLines.Count; indLine++)
				{
					ExtendedDataGridInformationRow infoLine = section.SummaryLines[indLine];
					if (infoLine.Visibility == Visibility.Visible)
					{
						for (int indInfo = 0; indInfo < infoLine.Informations.Count; indInfo++)
						{
							ExtendedDataGridInformationCell cell = infoLine.Informations[indInfo] as ExtendedDataGridInformationCell;
							if (cell != null)
							{
								// Only cells bound to a visible described column count, and the
								// counter advances only for them, keeping numbers in step with the
								// description.
								TabularColumnReportDescriptionInternal internalColumn = _internalColumnsDescriptions.Where((col) => col.Key.Visibility == Visibility.Visible).FirstOrDefault(col => col.Value.ColumnName == cell.ColumnName).Value;

								if (internalColumn != null)
								{
									totalIndexAfterGroups++;
									string totalDisplayedValue = cell.GetDisplayedData();
									totals.Add("Total" + "_" + fieldNamePrefix + totalIndexAfterGroups.ToString(CultureInfo.CurrentCulture), totalDisplayedValue);
								}
							}
						}
					}
				}
			}
		}

		#endregion GetTotalsData

		#region GetCellRightType

		/// <summary>
		/// Reads the binding set on the column's attached CellOverrideRightType property and
		/// resolves its path on the row item. A "DataContext." prefix is removed because the item
		/// itself is the data context; for example, "DataContext.Access" becomes "Access". No
		/// binding, or a value that is not a RightType, gives Editable.
		/// </summary>
		private static RightType GetCellRightType(DataGridColumn column, object data)
		{
			// S'il y a un binding...
			Binding cellRightBinding = BindingOperations.GetBinding(column, ExtendedDataGridHelper.CellOverrideRightTypeProperty);
			if (cellRightBinding != null)
			{
				// ... récupère sa valeur
				string propertyPath = cellRightBinding.Path.Path;
				if (propertyPath.StartsWith(FrameworkElement.DataContextProperty.Name + ".", StringComparison.CurrentCulture))
				{
					propertyPath = propertyPath.Remove(0, FrameworkElement.DataContextProperty.Name.Length + 1);
				}
				object dataValue = PropertyUtils.GetSourceValue(data, propertyPath);
				if (dataValue is RightType)
				{
					// ... si la valeur est du bon type, la retourne
					return (RightType)dataValue;
				}
			}
			// sinon retourne un accès modifiable
			return RightType.Editable;
		}

		#endregion GetCellRightType

		#endregion

		#region CreateIFM

		/// <summary>
		/// Same lazy build as PrepareReport, since this step can run without it; the description is
		/// needed by the base class.
		/// </summary>
		protected override BusinessResult<Stream> CreateIFM()
		{
            if (TabularReportDescription == null)
            {
                TabularReportDescription = CreateTabularReportDescription(_dataGrid);
            }

			return base.CreateIFM();
		}

        /// <summary>
        /// Passes the grid's own columns, group descriptions, item groupings and column groups to
        /// the full builder.
        /// </summary>
        private static TabularReportDescription CreateTabularReportDescription(ExtendedDataGrid dataGrid)
        {
            TabularReportDescription newReport = CreateTabularReportDescription(dataGrid, dataGrid.Columns, dataGrid.GroupDescriptions, dataGrid.Items.GroupDescriptions, dataGrid.ColumnGroups);

            return newReport;
        }

        /// <summary>
        /// Creation of TabularReportManager.
        /// </summary>
        /// <param name="dataGrid">The DataGrid.</param>
        /// <returns>The TabularReportManager Created.</returns>
        private static TabularReportDescription CreateTabularReportDescription(ExtendedDataGrid dataGrid, IList<DataGridColumn> columnsToReport, ExtendedDataGridGroupDescriptionCollection groupDescriptions, IEnumerable<System.ComponentModel.GroupDescription> groupDescriptionsList, ExtendedDataGridColumnGroupCollection columnGroups)
        {
            // Columns are described first, because the group, column-group and header/footer steps
            // all look up _internalColumnsDescriptions, which is filled there. The columns list is
            // recomputed from the grid and then shared with the column-group step.
            TabularReportDescription tabularReportDescription = new TabularReportDescription();

            // Récupère les colonnes à afficher
            columnsToReport = GetColumnsToReport(dataGrid);
            CreateColumnsReportDescription(dataGrid, tabularReportDescription, columnsToReport);

            // Récupère les groupes à afficher
            CreateGroupsReportDescription(tabularReportDescription, groupDescriptions, groupDescriptionsList);

            // Récupère les sur-groupes à afficher
            CreateOverColumnsReportDescription(tabularReportDescription, columnsToReport, columnGroups);

            // Crée les sections header et footer
            CreateHeaderFooterDescription(tabularReportDescription, dataGrid);

            return tabularReportDescription;
        }

		#region CreateHeaderFooterDescription

		/// <summary>
		/// Header and footer are handled the same way. GetInformationLabels first adds one report
		/// line per visible summary row; totals are then attached to the line at lineIndex, which
		/// advances only for visible rows so it points at the line created for that row.
		/// </summary>
		private static void CreateHeaderFooterDescription(TabularReportDescription tabularReportDescription, ExtendedDataGrid dataGrid)
		{
			GetInformationLabels(dataGrid.HeaderDescription, tabularReportDescription.HeaderLines);
			GetInformationLabels(dataGrid.FooterDescription, tabularReportDescription.FooterLines);

			#region Recover Header Totals

			ExtendedDataGridHeaderDescription Header = dataGrid.HeaderDescription;
            // Header total numbers start at 1 and grow across all header lines, matching
            // GetTotalsOnSection's numbering.
            int nbOfTotals = 1;
			if (Header != null && Header.SummaryLines.Any())
			{
				int lineIndex = 0;
				foreach (ExtendedDataGridInformationRow item in Header.SummaryLines)
				{
					if (item.Visibility == Visibility.Visible)
					{
						foreach (ExtendedDataGridInformationComponent information in item.Informations)
						{
							CreateHeaderDescription(tabularReportDescription, ref nbOfTotals, ref lineIndex, information);
						}
						lineIndex++;
					}
				}
			}
			#endregion

			#region Recover Footer Totals

			ExtendedDataGridFooterDescription Footer = dataGrid.FooterDescription;
			// Footer numbering restarts at 1, independent of the header.
			nbOfTotals = 1;
			if (Footer != null && Footer.SummaryLines.Any())
			{
				int lineIndex = 0;
				foreach (ExtendedDataGridInformationRow item in Footer.SummaryLines)
				{
					if (item.Visibility == Visibility.Visible)
					{
						foreach (ExtendedDataGridInformationComponent information in item.Informations)
						{
							CreateFooterDescription(tabularReportDescription, ref nbOfTotals, ref lineIndex, information);
						}
						lineIndex++;
					}
				}
			}
			#endregion
		}

		/// <summary>
		/// A footer cell bound to a visible described column becomes a total named "Total_Footer_n"
		/// and owned by that column, and it takes the column's alignment. Any other component
		/// leaves the counter unchanged.
		/// </summary>
		private static void CreateFooterDescription(TabularReportDescription tabularReportDescription, ref int nbOfTotals, ref int rowIndex, ExtendedDataGridInformationComponent information)
		{
			ExtendedDataGridInformationCell totalCell = information as ExtendedDataGridInformationCell;
			if (totalCell != null)
			{
				TabularColumnReportDescriptionInternal foundColumn = _internalColumnsDescriptions.Where((col) => col.Key.Visibility == Visibility.Visible).FirstOrDefault(col => col.Value.ColumnName == totalCell.ColumnName).Value;
				if (foundColumn != null)
				{
					tabularReportDescription.FooterLines[rowIndex].Totals.Add(new TabularTotalDescription
					{
						ColumnOwner = foundColumn.TabularColumnReportDescription.PropertyName,
						PropertyName = "Total_" + "Footer_" + nbOfTotals.ToString(CultureInfo.CurrentCulture),
						Alignment = foundColumn.TabularColumnReportDescription.Alignment,
						IsTopLevel = false
					});
					nbOfTotals++;
				}
			}
		}

		/// <summary>
		/// Same as the footer version, but it writes "Total_Header_n" totals flagged IsTopLevel
		/// into the header lines.
		/// </summary>
		private static void CreateHeaderDescription(TabularReportDescription tabularReportDescription, ref int nbOfTotals, ref int rowIndex, ExtendedDataGridInformationComponent information)
		{
			ExtendedDataGridInformationCell totalCell = information as ExtendedDataGridInformationCell;
			if (totalCell != null)
			{
				TabularColumnReportDescriptionInternal foundColumn = _internalColumnsDescriptions.Where((col) => col.Key.Visibility == Visibility.Visible).FirstOrDefault(col => col.Value.ColumnName == totalCell.ColumnName).Value;
				if (foundColumn != null)
				{
					tabularReportDescription.HeaderLines[rowIndex].Totals.Add(new TabularTotalDescription
					{
						ColumnOwner = foundColumn.TabularColumnReportDescription.PropertyName,
						PropertyName = "Total_" + "Header_" + nbOfTotals.ToString(CultureInfo.CurrentCulture),
						Alignment = foundColumn.TabularColumnReportDescription.Alignment,
						IsTopLevel = true
					});
					nbOfTotals++;
				}
			}
		}

		/// <summary>
		/// Adds one report line per visible summary row, with the text of the first label on that
		/// row; rows without labels keep the default text. indexLine advances only for visible
		/// rows, in step with the lines added.
		/// </summary>
		private static void GetInformationLabels(ExtendedDataGridInformationSectionDescription section, Collection<TabularGroupLineDescription> lines)
		{
			if (section != null && section.SummaryLines != null)
			{
				int indexLine = 0;
				for (int indLine = 0; indLine < section.SummaryLines.Count; indLine++)
				{
					ExtendedDataGridInformationRow infoLine = section.SummaryLines[indLine];
					if (infoLine.Visibility == Visibility.Visible)
					{
						// Ajout d'un nouveau TabularGroupLineDescription
						lines.Add(new TabularGroupLineDescription());
						if (infoLine.Informations != null)
						{
							// Ajout du texte
							foreach (ExtendedDataGridInformationComponent info in infoLine.Informations)
							{
								if (info is ExtendedDataGridInformationLabel)
								{
									lines[indexLine].TextLine = info.Text;
									break;
								}
							}
						}

						indexLine++;
					}
				}
			}
		}

		#endregion

		#region GetDataReport

		/// <summary>
		/// Columns that implement IDataReportProvider supply their own report value, which is
		/// returned even when null. Other columns, or a provider throwing NotImplementedException,
		/// record a message and yield an empty string, so the row is still written.
		/// </summary>
		private static object GetDataReport(DataGridColumn column, object data)
		{
			try
			{
				IDataReportProvider reportProvider = column as IDataReportProvider;
				if (reportProvider != null)
				{
					object foundValue = reportProvider.GetDataReport(data);
					return foundValue;
				}
			}
			catch (NotImplementedException)
			{
			}

			ThrowReportException(string.Format(CultureInfo.CurrentCulture, "Récupération des données non gérée pour la colonne de type {0}", column.GetType().Name), false);

			return string.Empty;
		}
		#endregion

		#region CreateColumnsReportDescription

		/// <summary>
		/// Returns all columns ordered by DisplayIndex. When the grid has no grouping, hidden
		/// columns are removed. When grouped, the loop casts each grouping to
		/// PropertyGroupDescription, which throws for other kinds, and a hidden column whose
		/// SortMemberPath matches a group property stays in the list.
		/// </summary>
		private static IList<DataGridColumn> GetColumnsToReport(ExtendedDataGrid dataGrid)
		{
			List<DataGridColumn> columnsToReport = dataGrid.Columns.OrderBy(col => col.DisplayIndex).ToList();

			foreach (DataGridColumn col in dataGrid.Columns)
			{
				if (col.Visibility != Visibility.Visible)
				{
					if (dataGrid.Items.GroupDescriptions.Count == 0)
					{
						columnsToReport.Remove(col);
						continue;
					}

					for (int i = 0; i < dataGrid.Items.GroupDescriptions.Count; i++)
					{
						PropertyGroupDescription group = (PropertyGroupDescription)dataGrid.Items.GroupDescriptions[i];

						if (group.PropertyName.Equals(col.SortMemberPath, StringComparison.Ordinal))
						{
							break;
						}
						if (i == dataGrid.Items.GroupDescriptions.Count)
						{
							columnsToReport.Remove(col);
						}
					}
				}
			}

			return columnsToReport;
		}

		/// <summary>
		/// Builds a report column for each column, records it in the static map, and adds only
		/// visible columns to the description after raising the customisation event. The DPI comes
		/// from the desktop, since Graphics.FromHwnd is given a zero handle.
		/// </summary>
		private static void CreateColumnsReportDescription(ExtendedDataGrid dataGrid, TabularReportDescription description, IEnumerable<DataGridColumn> columnsToReport)
		{
			float dpiX;
			IntPtr hwnd = IntPtr.Zero;
			using (Graphics g = Graphics.FromHwnd(hwnd))
			{
				dpiX = g.DpiX;
			}

			// A new map replaces the previous one, so earlier descriptions are not reused across
			// grids or runs.
			_internalColumnsDescriptions = new Dictionary<DataGridColumn, TabularColumnReportDescriptionInternal>();

			// Width divides the on-screen width by the DPI scale and adds 1. For example, 120 at
			// 144 DPI gives 120 / 1.5 + 1 = 81, and at 96 DPI gives 121.
			foreach (DataGridColumn column in columnsToReport)
			{
				// Créé le TabularColumnReportDescription
				TabularColumnReportDescription columnDescription = new TabularColumnReportDescription
				{
					Width = Convert.ToInt32((column.ActualWidth / (dpiX / 96d)) + 1),
					Header = column.Header != null ? column.Header.ToString() : string.Empty,
					FontSize = Convert.ToInt32(System.Windows.Documents.TextElement.GetFontSize(column)) - 4,
					TitleAlignment = TextAlignment.Center,
					CellTextWrapping = false
				};

				// Extended columns override the centred title default with their header alignment;
				// only Center and Right map directly, and anything else gives Left.
				if (column is IExtendedDataGridColumn)
				{
					IExtendedDataGridColumn extColumn = (IExtendedDataGridColumn)column;
					if (extColumn.HeaderTextWrapping != TextWrapping.NoWrap)
					{
						columnDescription.HeaderTextWrapping = true;
					}

					// Récupère les valeurs par défaut de l'entête
					switch (extColumn.HeaderHorizontalAlignment)
					{
						case HorizontalAlignment.Center:
							columnDescription.TitleAlignment = TextAlignment.Center;
							break;
						case HorizontalAlignment.Right:
							columnDescription.TitleAlignment = TextAlignment.Right;
							break;
						default:
							columnDescription.TitleAlignment = TextAlignment.Left;
							break;
					}
				}

				// BUG-37052 : Certains caractères génèrent une erreur au moment de l'export de la DataGrid
				// Bien que les caractères soient valides ils ont été retiré pour éviter les erreurs.
                string propertyName = GetReportContentBindingPath(column).Replace("[", "")
                                                         .Replace("]", "");

				// Without a binding path, the header text names the property.
				if (string.IsNullOrEmpty(propertyName) && column.Header != null)
				{
					propertyName = column.Header.ToString();
				}

                // A repeated name gets a suffix of one more than the number of names containing
                // it. For example, a second "Name" becomes "Name2", and a third becomes "Name3",
                // because Name and Name2 both contain it.
                if (description.Columns.Any(col => col.PropertyName == propertyName))
                {
                    columnDescription.PropertyName = propertyName + (description.Columns.Count(col => col.PropertyName.Contains(propertyName)) + 1);
                }
                else
                {
                    columnDescription.PropertyName = propertyName;
                }

				// Type-specific data type, alignment and wrapping are set before the event, so
				// handlers see and can change them.
				ConfigureColumnDescription(columnDescription, column);

				_internalColumnsDescriptions.Add(column, new TabularColumnReportDescriptionInternal(columnDescription, column));

				// Hidden columns stay in the map for lookups but neither fire the event nor appear
				// in the report.
				if (column.Visibility == Visibility.Visible)
				{
					// Evènement de changement de n'importe quelle propriété de la définition de la colonne
					if (dataGrid != null)
					{
						// Handlers registered for this grid get the description before it is
						// added, so any change they make is kept.
						LaunchReportingEvent(dataGrid, PrivateGeneratingColumnDescription, new GeneratingColumnDescriptionEventArgs(columnDescription, column), HandlersGeneratingColumnDescription);
					}

					description.Columns.Add(columnDescription);
				}
			}
		}

		/// <summary>
		/// The first matching column type decides, and each branch returns. An unknown type records
		/// a message and keeps the defaults set by the caller. For text columns, a locally set
		/// TextBlock.TextAlignment overrides the alignment chosen from the text type.
		/// </summary>
		private static void ConfigureColumnDescription(TabularColumnReportDescription columnDescription, DataGridColumn column)
		{
			ExtendedDataGridTextColumn textColumn = column as ExtendedDataGridTextColumn;
			if (textColumn != null)
			{
				if (textColumn.AcceptsReturn)
				{
					columnDescription.CellTextWrapping = true;
				}
				switch (textColumn.TextType)
				{
					case TextType.Numeric:
					case TextType.NumericAllowSignedInteger:
						columnDescription.DataType = ColumnDataType.Number;
						break;

					case TextType.Date:
					case TextType.DateTime:
					case TextType.DecimalNumeric:
						columnDescription.DataType = ColumnDataType.PlainText;
						columnDescription.Alignment = TextAlignment.Right;
						break;

					default:
						columnDescription.DataType = ColumnDataType.PlainText;
						columnDescription.Alignment = TextAlignment.Left;
						break;
				}

				object bindingForAlignement = textColumn.ReadLocalValue(System.Windows.Controls.TextBlock.TextAlignmentProperty);
				// ReadLocalValue returns UnsetValue when no local alignment is set; in that case
				// the type-based alignment stays.
				if (bindingForAlignement != DependencyProperty.UnsetValue)
				{
					columnDescription.Alignment = GetReportTextAlignementFromSystem((System.Windows.TextAlignment)bindingForAlignement);
				}
				return;
			}

			ExtendedDataGridLookupColumn lookupColumn = column as ExtendedDataGridLookupColumn;
			if (lookupColumn != null)
			{
				columnDescription.DataType = ColumnDataType.PlainText;
				columnDescription.Alignment = TextAlignment.Left;
				if (lookupColumn.SelectedKeysBinding != null)
				{
					columnDescription.CellTextWrapping = true;
				}
				return;
			}

			ExtendedDataGridCommentColumn commentColumn = column as ExtendedDataGridCommentColumn;
			if (commentColumn != null)
			{
				columnDescription.CellTextWrapping = true;
				columnDescription.Alignment = TextAlignment.Left;
				return;
			}

			ExtendedDataGridDatePickerColumn datePickerColumn = column as ExtendedDataGridDatePickerColumn;
			if (datePickerColumn != null)
			{
				columnDescription.Alignment = TextAlignment.Left;
				return;
			}

			if (column is ExtendedDataGridCheckBoxColumn)
			{
				columnDescription.DataType = ColumnDataType.CheckBox;
				return;
			}

			ExtendedDataGridImageColumn imageColumn = column as ExtendedDataGridImageColumn;
			if (imageColumn != null)
			{
				columnDescription.DataType = ColumnDataType.Image;
				columnDescription.Alignment = TextAlignment.Left;
				return;
			}

			ExtendedDataGridRichTextColumn richTextColumn = column as ExtendedDataGridRichTextColumn;
			if (richTextColumn != null)
			{
				columnDescription.DataType = ColumnDataType.PlainText;
				columnDescription.Alignment = TextAlignment.Left;
				columnDescription.CellTextWrapping = true;
				return;
			}

			ExtendedDataGridDynamicColumn dynamicColumn = column as ExtendedDataGridDynamicColumn;
			if (dynamicColumn != null)
			{
				columnDescription.DataType = ColumnDataType.PlainText;
				columnDescription.Alignment = TextAlignment.Left;
				return;
			}

			ThrowReportException(string.Format(CultureInfo.CurrentCulture, "La colonne du type {0}, n'est actuellement pas gérée", column.GetType().Name), false);
		}

		/// <summary>
		/// Dates, date-times and decimal numbers align right; every other text type aligns left.
		/// </summary>
		internal static TextAlignment GetTextTypeAlignement(TextType textType)
		{
			TextAlignment columnAlignement = TextAlignment.Left;
			switch (textType)
			{
				case TextType.DateTime:
				case TextType.Date:
				case TextType.DecimalNumeric:
					columnAlignement = TextAlignment.Right;
					break;
			}
			return columnAlignement;
		}

		#endregion

		#region CreateGroupsReportDescription

		/// <summary>
		/// Creates one report group per grouping in the grid's items, but only when the extended
		/// group description collection is present. Totals are numbered from 1 across the upper
		/// lines and then the bottom lines. For example, City with one expander total and one
		/// footer total gets Total_City1 and Total_City2. The "Group_" prefix is added afterwards,
		/// so total names use the unprefixed name.
		/// </summary>
		private static void CreateGroupsReportDescription(TabularReportDescription description, ExtendedDataGridGroupDescriptionCollection groupDescriptions, IEnumerable<System.ComponentModel.GroupDescription> groupDescriptionList)
		{

			// Créé un groupe par groupement
			if (groupDescriptions != null)
			{
				foreach (System.ComponentModel.GroupDescription __group in groupDescriptionList)
				{
					// Only property groupings are supported; any other kind throws
					// InvalidCastException.
					PropertyGroupDescription group = (PropertyGroupDescription)__group;

					// Can be null when no visible column has this property name; the check-box
					// test below is then false.
					DataGridColumn found = _internalColumnsDescriptions.Where((col) => col.Key.Visibility == Visibility.Visible).Where(col => col.Value.TabularColumnReportDescription.PropertyName == group.PropertyName).FirstOrDefault().Key;

					TabularGroupReportDescription newGroup = new TabularGroupReportDescription();

					// Dots at either end and square brackets are removed, matching how column
					// property names drop brackets.
					newGroup.PropertyName = group.PropertyName.Trim(new char[] { '.' }).Replace("[", "").Replace("]", "");
					newGroup.DataType = ColumnDataType.PlainText;
					newGroup.FontSize = 8;
					newGroup.BackgroundColor = 0x00074A4A;

					// Compte le nombre de lignes
					ExtendedDataGridGroupDescription groupDescription = groupDescriptions.Where((g) => g.GroupExpanderDescription != null && g.GroupPropertyName == group.PropertyName).FirstOrDefault();
					int indexOfNextTotal = 1;
					if (groupDescription != null)
					{
						indexOfNextTotal = GetGroupLinesDescriptions(newGroup, groupDescription, indexOfNextTotal);
					}

					ExtendedDataGridGroupDescription footerDescription = groupDescriptions.Where((g) => g.GroupFooterDescription != null && g.GroupPropertyName == group.PropertyName).FirstOrDefault();
					if (footerDescription != null)
					{
						// A matching footer description marks the group as having a bottom level,
						// even when it has no summary lines.
						newGroup.HasBottomLevel = true;
						if (footerDescription.GroupFooterDescription.SummaryLines != null)
						{
							for (int indLine = 0; indLine < footerDescription.GroupFooterDescription.SummaryLines.Count; indLine++)
							{
								newGroup.BottomLines.Add(new TabularGroupLineDescription { TextLine = string.Empty });
								var currentLine = footerDescription.GroupFooterDescription.SummaryLines[indLine];
								foreach (ExtendedDataGridInformationComponent component in currentLine.Informations)
								{
									ExtendedDataGridInformationCell total = component as ExtendedDataGridInformationCell;
									if (total != null)
									{
										indexOfNextTotal = CreateTotal(newGroup, indexOfNextTotal, indLine, total);
									}
									else
									{
										ExtendedDataGridInformationLabel label = component as ExtendedDataGridInformationLabel;
										TabularGroupLineDescription reportLine = newGroup.BottomLines[indLine];
										// Only the first label fills a bottom line's text; later
										// labels are ignored.
										if (label != null && reportLine.TextLine.IsEmpty())
										{
											reportLine.TextLine = label.Text;
										}
									}
								}
							}
						}
					}

					// A group gets the "Group_" prefix when its column is a check box, or when it
					// has no upper lines. CreateDataStream and GetTotalsData treat prefixed groups
					// as values to read from each item.
					if (found is ExtendedDataGridCheckBoxColumn)
					{
						newGroup.PropertyName = "Group_" + newGroup.PropertyName;
					}

					else if (newGroup.UpperLines.Count == 0)
					{
						newGroup.PropertyName = "Group_" + newGroup.PropertyName;
					}

					description.Groups.Add(newGroup);
				}
			}
		}

		/// <summary>
		/// Adds a total to bottom line indexLine when the cell's column is visible and described,
		/// named from the group name and the current number. It returns the next number, unchanged
		/// when no column matches.
		/// </summary>
		private static int CreateTotal(TabularGroupReportDescription newGroup, int nbOfTotals, int indexLine, ExtendedDataGridInformationCell totalCell)
		{

			TabularColumnReportDescriptionInternal foundColumn = _internalColumnsDescriptions.Where((col) => col.Key.Visibility == Visibility.Visible).FirstOrDefault(col => col.Value.ColumnName == totalCell.ColumnName).Value;
			if (foundColumn != null)
			{
				newGroup.BottomLines[indexLine].Totals.Add(new TabularTotalDescription
				{
					ColumnOwner = _internalColumnsDescriptions.Where((col) => col.Key.Visibility == Visibility.Visible).First(col => col.Value.ColumnName == totalCell.ColumnName).Value.TabularColumnReportDescription.PropertyName,
					PropertyName = "Total_" + newGroup.PropertyName + nbOfTotals.ToString(CultureInfo.CurrentCulture),
					Alignment = foundColumn.TabularColumnReportDescription.Alignment,
					IsTopLevel = false
				});

				nbOfTotals++;
			}

			return nbOfTotals;
		}

		/// <summary>
		/// Builds one upper line per expander summary row, adding totals for cells bound to visible
		/// described columns. The first label gives the line's text. A component that is neither a
		/// cell nor the first label of its line throws NotSupportedException. Returns the next
		/// total number, so bottom-line totals continue the sequence.
		/// </summary>
		private static int GetGroupLinesDescriptions(TabularGroupReportDescription newGroup, ExtendedDataGridGroupDescription groupDescription, int nbOfTotals)
		{
			if (groupDescription.GroupExpanderDescription.SummaryLines != null)
			{
				for (int indLine = 0; indLine < groupDescription.GroupExpanderDescription.SummaryLines.Count; indLine++)
				{
					newGroup.UpperLines.Add(new TabularGroupLineDescription { TextLine = string.Empty });
					TabularGroupLineDescription reportLine = newGroup.UpperLines[indLine];

					foreach (ExtendedDataGridInformationComponent component in groupDescription.GroupExpanderDescription.SummaryLines[indLine].Informations)
					{
						ExtendedDataGridInformationCell totalCell = component as ExtendedDataGridInformationCell;
						if (totalCell != null)
						{
							TabularColumnReportDescriptionInternal foundColumn = _internalColumnsDescriptions.Where((col) => col.Key.Visibility == Visibility.Visible).FirstOrDefault(col => col.Value.ColumnName == totalCell.ColumnName).Value;
							if (foundColumn != null)
							{
								reportLine.Totals.Add(new TabularTotalDescription
								{
									ColumnOwner = foundColumn.TabularColumnReportDescription.PropertyName,
									PropertyName = "Total_" + newGroup.PropertyName + nbOfTotals.ToString(CultureInfo.CurrentCulture),
									IsTopLevel = true,
									Alignment = foundColumn.TabularColumnReportDescription.Alignment
								});
								nbOfTotals++;
							}
						}
						else
						{
							ExtendedDataGridInformationLabel label = component as ExtendedDataGridInformationLabel;
							if (label != null && reportLine.TextLine.IsEmpty())
							{
								reportLine.TextLine = label.Text;
							}

							else
							{
								throw new NotSupportedException();
							}
						}
					}

					// Cas particulier des conditions et de leur résultat, si pas de données je met un espace
					if (reportLine.TextLine.IsEmpty())
					{
						reportLine.TextLine = "  ";
					}
				}
			}

			return nbOfTotals;
		}

		/// <summary>
		/// Justify and any value not listed map to Left.
		/// </summary>
		private static TextAlignment GetReportTextAlignementFromSystem(System.Windows.TextAlignment textAlignement)
		{
			switch (textAlignement)
			{
				case System.Windows.TextAlignment.Center:
					return TextAlignment.Center;
				case System.Windows.TextAlignment.Right:
					return TextAlignment.Right;
				case System.Windows.TextAlignment.Left:
				case System.Windows.TextAlignment.Justify:
				default:
					return TextAlignment.Left;
			}
		}

		#endregion

		#region CreateOverColumnsReportDescription

		/// <summary>
		/// For each visible column group, the comma-separated column names are compared, trimmed,
		/// with each visible column's name. Matching property names are joined with commas in
		/// display order. Content is set only on a match, so a group with no visible matching
		/// column is not added.
		/// </summary>
		private static void CreateOverColumnsReportDescription(TabularReportDescription description, IList<DataGridColumn> columnsToReport, IEnumerable<ExtendedDataGridColumnGroup> columnGroups)
		{
			if (columnGroups != null)
			{
				foreach (ExtendedDataGridColumnGroup group in columnGroups)
				{
					if (group.Visibility == Visibility.Visible)
					{
						TabularOverColumnDescription tabularGroupDescription = new TabularOverColumnDescription();
						string[] groupColumnNames = group.ColumnNames.Split(',');

						// Récupère les propriétés à utiliser sur le SurGroupe
						foreach (DataGridColumn column in columnsToReport.Where(col => col.Visibility == Visibility.Visible))
						{
							if (groupColumnNames.Any(columnName => columnName.Trim() == ExtendedDataGridHelper.GetName(column).Trim()))
							{
								if (tabularGroupDescription.PropertyNames.IsNullOrEmpty())
								{
									// Indexing the map cannot miss here, because the same columns
									// list was described just before.
									tabularGroupDescription.PropertyNames = _internalColumnsDescriptions[column].TabularColumnReportDescription.PropertyName;
								}
								else
								{
									tabularGroupDescription.PropertyNames += ("," + _internalColumnsDescriptions[column].TabularColumnReportDescription.PropertyName);
								}
								tabularGroupDescription.Content = group.Header;
							}
						}
						if (!string.IsNullOrEmpty(tabularGroupDescription.Content))
						{
							description.OverColumns.Add(tabularGroupDescription);
						}
					}
				}
			}
		}
		#endregion

		#endregion

		#region RequestBehaviors

		/// <summary>
		/// Gives the totals request a reader over the stream written by CreateDataStream; with no
		/// stream, DataSource is left as it is.
		/// </summary>
		protected override void RequestBehaviorNeedDataTotal(object sender, NeedIterationDataEventArgs e)
		{
			if (e == null)
			{
				throw new ArgumentNullException("e");
			}
			
			// Condition nécessaire car le rapport détail utilise par défaut les valeurs du rapport major
			if (_totalMemoryStream != null)
			{
				e.DataSource = new DataContainerReader(_totalMemoryStream, true);
			}
		}

		#endregion

		#region GetReportContentBinding

		/// <summary>
		/// Extended columns must provide a Binding in ReportContentBinding; other columns fall back
		/// to ClipboardContentBinding. A non-Binding value throws NotSupportedException. When an
		/// extended column has no ReportContentBinding, a message is recorded and the cast then
		/// yields null, which throws NotSupportedException. A plain column without a clipboard
		/// binding records a message and returns null.
		/// </summary>
		internal static Binding GetReportContentBinding(DataGridColumn column)
		{
			Binding foundReportBinding = null;
			IExtendedDataGridColumn extColumn = column as IExtendedDataGridColumn;
			if (extColumn != null)
			{
				if (extColumn.ReportContentBinding == null)
				{
					ThrowReportException(string.Format(CultureInfo.CurrentCulture, "The property '{0}' should be filled in the column '{1}' ({2})", "ReportContentBinding", extColumn.Name ?? column.Header.ToString(), extColumn.GetType().Name), true);
				}

				Binding binding = extColumn.ReportContentBinding as Binding;
				if (binding == null)
				{
					throw new NotSupportedException("Only the type Binding is managed");
				}

				foundReportBinding = binding;
			}

			else if (column != null && column.ClipboardContentBinding != null)
			{
				Binding binding = column.ClipboardContentBinding as Binding;
				if (binding == null)
				{
					throw new NotSupportedException("Only the type Binding is managed");
				}

				foundReportBinding = binding;
			}

			if (column != null && foundReportBinding == null)
			{
				ThrowReportException(string.Format(CultureInfo.CurrentCulture, "A Binding for column {0} must be recovered to continue printing", column.Header), false);
			}

			return foundReportBinding;
		}

		/// <summary>
		/// Nothing is thrown: the message is stored once in the static list, and repeats are
		/// ignored.
		/// </summary>
		private static void ThrowReportException(string errorMessage, bool forceDisplay)
		{
			// Display the error message in the report
			if (!ReportExceptions.Contains(errorMessage))
			{
				ReportExceptions.Add(errorMessage);
			}
		}

		/// <summary>
		/// Returns the binding path, or an empty string when no binding was found.
		/// </summary>
		private static string GetReportContentBindingPath(DataGridColumn column)
		{
			Binding binding = GetReportContentBinding(column);
			if (binding != null)
			{
				return binding.Path.Path;
			}
			return string.Empty;
		}

		#endregion

		#region GroupDescription
		/// <summary>
		/// Node of the counter tree built by GetCounters. Count is the number of rows reaching this
		/// value, and CountDescription holds the next group level's nodes keyed by value. The child
		/// dictionary is created with the node and never replaced.
		/// </summary>
		private class GroupCounterDescription
		{
            public int Count {get; set;}
            public Dictionary<string, GroupCounterDescription> CountDescription 
            { 
                get
                {
                    return this.countDescription;
                }
            }

            private readonly Dictionary<string, GroupCounterDescription> countDescription = new Dictionary<string, GroupCounterDescription>();

        }
		#endregion
	}
}
