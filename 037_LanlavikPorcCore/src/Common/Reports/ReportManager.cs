using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Printing;
using System.Resources;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Controls;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Reports;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Reporting.Behaviors;
using Lanlavik.Reporting.Data;
using Lanlavik.Reporting.Data.Behaviors;
using Lanlavik.Reporting.Data.Behaviors.Request;
using Lanlavik.Reporting.Rendering;
using Lanlavik.Reporting.Windows;
using Lanlavik.Reporting.Windows.Controls;
using Lanlavik.Reporting.Windows.Data;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Themes;
using Visifire.Charts;
using Window = System.Windows.Window;

namespace Lanlavik.Porc.Core.Common.Reports
{
	/// <summary>
	/// Utilitaire permettant de facilement rajouter des commande d'impressions avec prévisualisation aux différents écrans
	/// Les commandes doivent juste être liées dans le xaml de l'écran où elles doivent s'afficher.
	/// Attention : Appliqué au niveau de l'écran et non globale.
	/// </summary>
	public class ReportManager : DescriptableObjectContextOwnerBase
	{

		/// <summary>
		/// Gets the description.
		/// </summary>
		/// <value>The description.</value>
		[System.Diagnostics.CodeAnalysis.SuppressMessage( "Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline" )]
		public static readonly ObjectDescription<ReportManager> Description = new ObjectDescription<ReportManager>( ObjectScope.ObjectContext );

		private const double LeftMargin = 0.5;

		/// <summary>
		/// Initializes a new instance of the <see cref="ReportManager"/> class.
		/// </summary>
		public ReportManager()
		{
			// A new id per instance lets the preview toolbar of this screen be found and closed
			// again.
			Id = Guid.NewGuid();
		}

		#region Propriétés

		/// <summary>
		/// Action de génération d'une description spécifique des colonnes
		/// </summary>
		public Action<GeneratingColumnDescriptionEventArgs> GeneratingColumnDescription { get; set; }

		/// <summary>
		/// Action de demande de données utiles en dehors de la grille
		/// </summary>
		public Action<NeedUniqueFieldsDataEventArgs> NeedUniqueFieldsData { get; set; }

		/// <summary>
		/// Action de demande d'information pour unzoom a zone d'un champ graphique;
		/// </summary>
		public Action<NeedTilesInfoFieldEventArgs> NeedTilesInfoField { get; set; }

		/// <summary>
		///Action de demande de zone d'un champ graphique
		/// </summary>
		public Action<NeedTileDataFieldEventArgs> NeedTileDataField { get; set; }

		/// <summary>
		///Action de demande d'un champ graphique
		/// </summary>
		public Func<NeedTileDataFieldEventArgs, Chart> GetChartDataField { get; set; }

		/// <summary>
		/// Action de demande de données utiles à l'itération
		/// </summary>
		public Action<NeedIterationDataEventArgs> NeedIterationData { get; set; }

		/// <summary>
		/// Action de demande de styles utiles aux données d'occurrence des rapports imbriqué
		/// </summary>
		public Action<NeedGraphicStyleEventArgs> NeedGraphicStyle { get; set; }

		/// <summary>
		/// Action de demande de styles utiles aux données d'occurrence des rapports imbriqué
		/// </summary>
		public Action<NeedGraphicStyleForOccurrenceFieldDataEventArgs>
			NeedGraphicStyleForOccurrenceFieldData { get; set; }

		/// <summary>
		/// Action de demande d'un package de documents PDF à générer
		/// </summary>
		public Action<NeedDocumentPackageEventArgs> NeedDocumentPackage { get; set; }

		/// <summary>
		/// Collection des descriptions d'itérations contextuelles
		/// </summary>
		public Collection<IterationContextDescription> IterationContextDescriptions { get; set; }

		/// <summary>
		/// Démarque une étape du processus de génération d'un document
		/// </summary>
		public Action<GenerationStepEventArgs, Collection<IterationContextDescription>> GenerationStep { get; set; }

		/// <summary>
		/// Demande de données pour la surcharge des données de champ d'unicité
		/// </summary>
		public Action<NeedUniqueFieldsDataEventArgs> NeedOverloadedUniqueFieldsData { get; set; }

		/// <summary>
		/// Demande de données pour la surcharge des données de partie d'occurrence d'itération
		/// </summary>
		public Action<NeedIterationOccurrenceDataEventArgs>
			NeedOverloadedIterationOccurrenceData { get; set; }

		/// <summary>
		/// Impression en mode aperçu
		/// </summary>
		public Action<PrintGeneratedInPreviewEventArgs> PrintGeneratedInPreview { get; set; }

		/// <summary>
		/// Affichage écran de choix de l'écran de rapport
		/// </summary>
		public UISelectBreedingReport ReportSettings { get; set; }

		#endregion

		#region Gestion des commandes

		/// <summary>
		/// Id unique du rapport généré en mode statique
		/// </summary>
		public Guid Id { get; private set; }

		private DelegateCommand _PrintPreviewCommand;

		/// <summary>
		/// Gets the print preview command.
		/// </summary>
		/// <value>The print preview command.</value>
		[SuppressMessage( "Microsoft.Security", "CA2109:ReviewVisibleEventHandlers" )]
		public DelegateCommand PrintPreviewCommand
		{
			get
			{
				if ( _PrintPreviewCommand == null )
				{
					_PrintPreviewCommand = new DelegateCommand( "PrintPreviewCommand", typeof( ReportManager ), PrintPreviewCommand_Execute, PrintPreviewCommand_CanExecute );
				}
				return _PrintPreviewCommand;
			}
		}

		private bool PrintPreviewCommand_CanExecute( object parameter )
		{
			return PrintPreviewCommandCanExecute == null || PrintPreviewCommandCanExecute();
		}

		private void PrintPreviewCommand_Execute( object parameter )
		{
			if ( SetCurrentReport() )
			{
				if ( PrintPreviewCommandBeforeExecute == null || PrintPreviewCommandBeforeExecute.Invoke() )
				{
					var isReportModal = false;
					// The command parameter may be a bool or a string that parses as a bool. Any
					// other value opens a non-modal preview.
					if ( parameter is bool )
					{
						isReportModal = (bool)parameter;
					}
					else
					{
						bool param;
						if ( parameter is string && bool.TryParse( (string)parameter, out param ) )
						{
							isReportModal = param;
						}
					}
					OnCreateReport( ReportMode.Preview, isReportModal );
				}
			}
		}

		/// <summary>
		/// Gets or sets the print preview before execution command.
		/// </summary>
		/// <value>The print preview before execute command.</value>
		[SuppressMessage( "Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Propriété voulue en accès complet pour pouvoir initialiser la commande a posteriori" )]
		public Func<bool> PrintPreviewCommandBeforeExecute { get; set; }

		/// <summary>
		/// Gets or sets the print preview command can execute.
		/// </summary>
		/// <value>The print preview command can execute.</value>
		[SuppressMessage( "Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Propriété voulue en accès complet pour pouvoir initialiser la commande a posteriori" )]
		public Func<bool> PrintPreviewCommandCanExecute { get; set; }

		private DelegateCommand _QuickPrintCommand;

		/// <summary>
		/// Gets the quick print command.
		/// </summary>
		/// <value>The quick print command.</value>
		[SuppressMessage( "Microsoft.Security", "CA2109:ReviewVisibleEventHandlers" )]
		public DelegateCommand QuickPrintCommand
		{
			get
			{
				if ( _QuickPrintCommand == null )
				{
					_QuickPrintCommand = new DelegateCommand( "QuickPrintCommand", typeof( ReportManager ), QuickPrintCommand_Execute, QuickPrintCommand_CanExecute );
				}
				return _QuickPrintCommand;
			}
		}

		private bool QuickPrintCommand_CanExecute( object parameter )
		{
			return QuickPrintCommandCanExecute == null || QuickPrintCommandCanExecute();
		}

		private void QuickPrintCommand_Execute( object parameter )
		{
			if ( SetCurrentReport() )
			{
				if ( QuickPrintCommandBeforeExecute == null || QuickPrintCommandBeforeExecute.Invoke() )
				{
					OnCreateReport( ReportMode.Print, false );
				}
			}
		}

		/// <summary>
		/// Gets or sets the quick print before execution command.
		/// </summary>
		/// <value>The quick print before execute command.</value>
		[SuppressMessage( "Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Propriété voulue en accès complet pour pouvoir initialiser la commande a posteriori" )]
		public Func<bool> QuickPrintCommandBeforeExecute { get; set; }

		/// <summary>
		/// Gets or sets the print preview command can execute.
		/// </summary>
		/// <value>The print preview command can execute.</value>
		[SuppressMessage( "Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Propriété voulue en accès complet pour pouvoir initialiser la commande a posteriori" )]
		public Func<bool> QuickPrintCommandCanExecute { get; set; }

		private DelegateCommand _PrintWithSettingsCommand;

		/// <summary>
		/// Gets the print with settings command.
		/// </summary>
		/// <value>The print with settings command.</value>
		[SuppressMessage( "Microsoft.Security", "CA2109:ReviewVisibleEventHandlers" )]
		public DelegateCommand PrintWithSettingsCommand
		{
			get
			{
				if ( _PrintWithSettingsCommand == null )
				{
					_PrintWithSettingsCommand = new DelegateCommand( "PrintWithSettingsCommand", typeof( ReportManager ), PrintWithSettingsCommand_Execute, PrintWithSettingsCommand_CanExecute );
				}
				return _PrintWithSettingsCommand;
			}
		}

		private bool PrintWithSettingsCommand_CanExecute( object parameter )
		{
			return PrintWithSettingsCommandCanExecute == null || PrintWithSettingsCommandCanExecute();
		}

		private void PrintWithSettingsCommand_Execute( object parameter )
		{
			if ( SetCurrentReport() )
			{
				if ( PrintWithSettingsCommandBeforeExecute == null || PrintWithSettingsCommandBeforeExecute.Invoke() )
				{
					OnCreateReport( ReportMode.PrintSettings, false );
				}
			}
		}

		/// <summary>
		/// Gets or sets the Print with settings before execution command.
		/// </summary>
		/// <value>The Print with settings before execute command.</value>
		[SuppressMessage( "Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Propriété voulue en accès complet pour pouvoir initialiser la commande a posteriori" )]
		public Func<bool> PrintWithSettingsCommandBeforeExecute { get; set; }

		/// <summary>
		/// Gets or sets the Print with settings command can execute.
		/// </summary>
		/// <value>The Print with settings command can execute.</value>
		[SuppressMessage( "Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Propriété voulue en accès complet pour pouvoir initialiser la commande a posteriori" )]
		public Func<bool> PrintWithSettingsCommandCanExecute { get; set; }

		private DelegateCommand _ExportToPdfCommand;

		/// <summary>
		/// Gets the export to Pdf command.
		/// </summary>
		/// <value>The export to Pdf command.</value>
		[SuppressMessage( "Microsoft.Security", "CA2109:ReviewVisibleEventHandlers" )]
		public DelegateCommand ExportToPdfCommand
		{
			get
			{
				if ( _ExportToPdfCommand == null )
				{
					_ExportToPdfCommand = new DelegateCommand( "ExportToPdfCommand", typeof( ReportManager ), ExportToPdfCommand_Execute, ExportToPdfCommand_CanExecute );
				}
				return _ExportToPdfCommand;
			}
		}

		private bool ExportToPdfCommand_CanExecute( object parameter )
		{
			return ExportToPdfCommandCanExecute == null || ExportToPdfCommandCanExecute();
		}

		private void ExportToPdfCommand_Execute( object parameter )
		{
			if ( SetCurrentReport() )
			{
				if ( ExportToPdfCommandBeforeExecute == null || ExportToPdfCommandBeforeExecute.Invoke() )
				{
					OnCreateReport( ReportMode.ExportToPdf, false );
				}
			}
		}

		/// <summary>
		/// Gets or sets the export to Pdf before execution command.
		/// </summary>
		/// <value>The export to Pdf before execute command.</value>
		[SuppressMessage( "Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Propriété voulue en accès complet pour pouvoir initialiser la commande a posteriori" )]
		public Func<bool> ExportToPdfCommandBeforeExecute { get; set; }

		/// <summary>
		/// Gets or sets the export to Pdf command can execute.
		/// </summary>
		/// <value>The export to Pdf command can execute.</value>
		[SuppressMessage( "Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Propriété voulue en accès complet pour pouvoir initialiser la commande a posteriori" )]
		public Func<bool> ExportToPdfCommandCanExecute { get; set; }

		/// <summary>
		/// Rafraichit les actions dans le ruban
		/// </summary>
		public void RefreshReportingContextualRibbon()
		{
			PrintPreviewCommand.Refresh();
			PrintWithSettingsCommand.Refresh();
			QuickPrintCommand.Refresh();
			ExportToPdfCommand.Refresh();
		}

		#endregion



		#region Settings imprimante

		/// <summary>
		/// Loads the default printer settings async.
		/// </summary>
		/// <returns></returns>
		[SuppressMessage( "Microsoft.Reliability", "CA2000:Dispose objects before losing scope" )]
		public static BusinessResult<PrinterSettings> LoadDefaultPrinterSettings()
		{
			var result = new BusinessResult<PrinterSettings>();

			// The printer settings are stored per user as text.
			var providerResult = ServiceProviderHelper<IReportService>.Instance.LoadPrinterSettings( UserContext.Current.Id );
			result.Merge( providerResult );
			if ( result.IsSuccess )
			{
				if ( !string.IsNullOrEmpty( providerResult.Value ) )
				{
					MemoryStream stream = null;
					try
					{
						stream = new MemoryStream();
						// The text is written to the stream and rewound to position 0 before
						// PrinterSettings reads it. Otherwise it would read from the end and find
						// nothing.
						using ( var sw = new StreamWriter( stream ) )
						{
							sw.Write( providerResult.Value );
							sw.Flush();
							stream.Position = 0;
							result.Value = new PrinterSettings( stream );
						}
					}
					catch ( Exception )
					{
						// Valeur par défaut
						result.Value = new PrinterSettings();
					}
					finally
					{
						if ( stream != null )
						{
							stream.Dispose();
						}
					}
				}
				else
				{
					// Valeur par défaut
					result.Value = new PrinterSettings();
				}
			}
			else
			{
				// Valeur par défaut
				result.Value = new PrinterSettings();
			}

			// Si pas d'imprimante dans les settings de dataprovider, on fixe sur l'impria par défaut du poste
			if ( result.Value.PrintQueue == null )
			{
				result.Value.PrintQueue = LocalPrintServer.GetDefaultPrintQueue();
			}
			return result;
		}

		/// <summary>
		/// Sets the printer settings command executed.
		/// </summary>
		/// <param name="parameter">The parameter.</param>
		public static void SetPrinterSettingsCommandExecuted( object parameter )
		{
			// The dialog opens on the user's saved settings, and they are saved back only when the
			// user confirms it.
			var result = LoadDefaultPrinterSettings();
			if ( result.IsSuccess )
			{
				if ( PrinterSettingsDialog.ShowDialog( result.Value ) )
				{
					Stream stream = null;
					try
					{
						stream = new MemoryStream();
						result.Value.SaveTo( stream );
						// Rewind after SaveTo so the reader gets the whole serialized settings.
						stream.Seek( 0, SeekOrigin.Begin );
						using ( var sr = new StreamReader( stream ) )
						{
							var saveSettingsResult = ServiceProviderHelper<IReportService>.Instance.SavePrinterSettings( UserContext.Current.Id, sr.ReadToEnd() );
							if ( !saveSettingsResult.IsSuccess )
							{
								saveSettingsResult.ShowViolations();
							}
							return;
						}
					}
					finally
					{
						if ( stream != null )
						{
							stream.Dispose();
						}
					}
				}
			}
			else
			{
				result.ShowViolations();
			}
		}

		/// <summary>
		/// NB: Si aucun setting trouvé, des settings par défaut dont le Printer Quue est l'imprimante par défaut du poste sont créés
		/// </summary>
		/// <param name="setting">The setting.</param>
		/// <returns></returns>
		[SuppressMessage( "Microsoft.Reliability", "CA2000:Dispose objects before losing scope" )]
		[SuppressMessage( "Microsoft.Design", "CA1062:Validate arguments of public methods" )]
		private static PrinterSettings GetContextualPrinterSettings( ReportSetting setting )
		{
			var findSettingResult = LoadDefaultPrinterSettings();
			// A load failure is shown, but printing goes on with the default settings that
			// LoadDefaultPrinterSettings always supplies.
			if ( !findSettingResult.IsSuccess )
			{
				findSettingResult.ShowViolations();
			}

			var printerSettings = findSettingResult.Value;

			// Orientation de l'impression demandée
			if ( ( setting & ReportSetting.Landscape ) == ReportSetting.Landscape )
			{
				if ( printerSettings.PrintTicket.PageOrientation != PageOrientation.Landscape )
				{
					printerSettings.PrintTicket.PageOrientation = PageOrientation.Landscape;
				}
			}
			else
			{
				if ( printerSettings.PrintTicket.PageOrientation != PageOrientation.Portrait )
				{
					printerSettings.PrintTicket.PageOrientation = PageOrientation.Portrait;
				}
			}

			return printerSettings;
		}

		#endregion

		#region Gestion du rapport sélectionné

		/// <summary>
		/// Gets the report functionality id.
		/// </summary>
		/// <value>The report functionality id.</value>
		public ReportFunctionalityId? ReportFunctionalityId { get; private set; }

		private void SetReportContext( ReportFunctionalityId reportFunctionalityId, ExtendedDataGrid dataGrid, Guid? reportId, string title, ReportSetting? setting, bool showDisplayGroupActionInPreviewContextualRibbon )
		{
			ReportFunctionalityId = reportFunctionalityId;
			_dataGrid = dataGrid;
			_reportId = reportId;
			_title = title;
			_setting = setting;
			_showDisplayGroupActionInPreviewContextualRibbon = showDisplayGroupActionInPreviewContextualRibbon;
			// Refresh the commands so their CanExecute state follows the new context.
			RefreshReportingContextualRibbon();
		}

		/// <summary>
		/// Sets the report context static.
		/// </summary>
		/// <param name="reportFunctionalityId">The report functionality id.</param>
		/// <param name="reportId">The report unique identifier.</param>
		/// <param name="showDisplayGroupActionInPreviewContextualRibbon">if set to <c>true</c> show action to print by group.</param>
		public void SetReportContextStatic( ReportFunctionalityId reportFunctionalityId, Guid reportId, bool showDisplayGroupActionInPreviewContextualRibbon = false )
		{
			// Stored-layout context chosen by report id. There is no title or setting, so the
			// report's own name and setting are used.
			SetReportContext( reportFunctionalityId, null, reportId, null, null, showDisplayGroupActionInPreviewContextualRibbon );
		}

		/// <summary>
		/// Sets the report context static.
		/// </summary>
		/// <param name="reportFunctionalityId">The report functionality id.</param>
		/// <param name="title">The title of the report.</param>
		/// <param name="setting">The setting.</param>
		public void SetReportContextStatic( ReportFunctionalityId reportFunctionalityId, string title, ReportSetting? setting = null )
		{
			// Stored-layout context with no report id. The report comes from the functionality's
			// list or from the user's choice.
			SetReportContext( reportFunctionalityId, null, null, title, setting, false );
		}

		/// <summary>
		/// Sets the report context dynamic.
		/// </summary>
		/// <param name="reportFunctionalityId">The report functionality id.</param>
		/// <param name="dataGrid">The DataGrid.</param>
		/// <param name="title">The title of the report.</param>
		/// <param name="setting">The settings.</param>
		public void SetReportContextDynamic( ReportFunctionalityId reportFunctionalityId, ExtendedDataGrid dataGrid, string title = null, ReportSetting? setting = null )
		{
			// Grid-generated context. The grid is required when the selected report has no body
			// content.
			SetReportContext( reportFunctionalityId, dataGrid, null, title, setting, false );
		}

		/// <summary>
		/// Sets the printer orientation.
		/// </summary>
		/// <param name="printerOrientation">The printer orientation.</param>
		public void SetPrinterOrientation( ReportSetting printerOrientation )
		{
			// With no setting yet, the requested value is stored as it is, even if it is neither
			// Landscape nor Narrow.
			if ( !_setting.HasValue )
			{
				// On sait pas s'il doit être en paysage ou en portrait
				// C'est l'imprimante par défaut qui saura
				_setting = printerOrientation;
			}
			else
			{
				// On filtre les demandes d'orientation supplémentaire en memoire de Settings (désiré en double paysage, on change pas le setting)
				if ( printerOrientation == ReportSetting.Landscape && !_setting.Value.HasFlag( ReportSetting.Landscape ) )
				{
					_setting |= ReportSetting.Landscape;
				}
				else if ( printerOrientation == ReportSetting.Narrow && _setting.Value.HasFlag( ReportSetting.Landscape ) )
				{
					_setting = _setting.Value & ~ReportSetting.Landscape;
				}
			}
		}

		/// <summary>
		/// Gets the selected report.
		/// </summary>
		/// <value>The selected report.</value>
		public Report SelectedReport { get; private set; }

		/// <summary>
		/// Creation du rapport
		/// </summary>
		/// <param name="isPreviewModal"></param>
		/// <returns></returns>
		public bool CreatePreview( bool isPreviewModal )
		{
			// The wait status is shown before the report is looked up, because loading it and
			// showing the lookup can take time.
			Wait.ShowWaitStatus();
			return SetCurrentReport() && OnCreateReport( ReportMode.Preview, isPreviewModal );
		}

		private bool OnCreateReport( ReportMode mode, bool isPreviewModal )
		{
			// An empty or null title falls back to the name of the selected report.
			var reportTitle = string.IsNullOrEmpty( _title ) ? SelectedReport.Name : _title;
			// An orientation or setting given through the context or SetPrinterOrientation takes
			// precedence over the setting stored with the report.
			var setting = _setting.HasValue ? _setting.Value : SelectedReport.Setting;
			// A report with a body content is built from its stored layout. Without one, it is
			// generated from the data grid.
			if ( SelectedReport.BodyContentId.HasValue )
			{
				return CreateStaticReport( mode, reportTitle, setting, isPreviewModal );
			}
			return CreateDynamicReport( mode, reportTitle, setting, isPreviewModal );
		}

		private Guid? _reportId;
		private string _title;
		private ReportSetting? _setting;
		private ExtendedDataGrid _dataGrid;
		private bool _showDisplayGroupActionInPreviewContextualRibbon;

		private bool SetCurrentReport()
		{
			// Cleared first so that any early return or exception leaves no report from an earlier
			// run selected.
			SelectedReport = null;
			if ( !ReportFunctionalityId.HasValue )
			{
				// Every command requires one of the SetReportContext methods to have been called
				// first.
				throw new NullReferenceException( "Report Context not initialized." );
			}

			// Plus propre mais on peut se passer du POContext en faisant appel au NavigationDataProvider
			// On peut le faire car l'analyse des types de rapports ira le plus souvent dans les bases communes
			var poContext = InstanceFor( NavigationDataProvider.Description ).CurrentNavigationContext.POContext;

			var reportsResult = InstanceFor( ReportDataProvider.Description ).LoadReports( poContext, ReportFunctionalityId.Value );
			if ( reportsResult.IsSuccess && !EnumerableHelper.IsNullOrEmpty( reportsResult.Value ) )
			{
				// An explicit report id wins over the list, but the list must still be non-empty
				// for it to be loaded.
				if ( _reportId.HasValue )
				{
					SelectedReport = InstanceFor( ReportDataProvider.Description ).LoadReport( _reportId.Value );
				}
				else if ( reportsResult.Value.Count == 1 )
				{
					SelectedReport = reportsResult.Value[ 0 ];
				}
				else
				{
					var lookup = LookupHelper.CreateHelper( this );
					lookup.KindId = "ReportModalLookup";
					lookup.SelectedKeys = new List<Guid>();
					lookup.IsMultiSelection = false;
					// The lookup is filtered to the reports of this functionality when it
					// initializes.
					LookupReportModule.LookupEvents[ lookup ].Initialize += ( sender, e ) =>
						{
							e.Params.ReportFunctionalityId = ReportFunctionalityId.Value;
						};

					if ( lookup.ShowDialog() == Lanlavik.Windows.DialogResult.Ok )
					{
						// Cancelling the lookup, or a selection other than exactly one key, leaves
						// no report selected and the command stops.
						if ( lookup.SelectedKeys.Count == 1 )
						{
							SelectedReport = InstanceFor( ReportDataProvider.Description ).LoadReport( (Guid)lookup.SelectedKeys[ 0 ] );
						}
					}
				}
			}

			if ( SelectedReport == null )
			{
				return false;
			}
			// A grid-generated report needs a grid, so the report must have been set up with
			// SetReportContextDynamic.
			if ( !SelectedReport.BodyContentId.HasValue && _dataGrid == null )
			{
				throw new NullReferenceException( "Report Context not initialized." );
			}
			// A report id only makes sense with a stored layout. A grid-generated report selected
			// by id is rejected.
			if ( !SelectedReport.BodyContentId.HasValue && _reportId.HasValue )
			{
				throw new NullReferenceException( "Report Context not initialized." );
			}
			// The content is loaded only to check that it is available. A failure is shown to the
			// user and cancels the command.
			var reportContentResult = InstanceFor( ReportDataProvider.Description ).LoadReportContent( SelectedReport.Id );
			if ( !reportContentResult.IsSuccess )
			{
				DialogBox.Error( reportContentResult.GetAllViolationMessages() );
				SelectedReport = null;
				return false;
			}
			return true;
		}

		#endregion

		#region Affichage

		private bool CreateDynamicReport( ReportMode mode, string reportTitle, ReportSetting setting, bool isPreviewModal )
		{
			var succes = false;
			using ( var reportManager = new ExtendedDataGridReportManager( _dataGrid, null, null ) )
			{
				if ( GeneratingColumnDescription != null )
				{
					// Reset so the display index of the first column seen in this generation is
					// the one recorded.
					FirstColumnDescriptionDisplayIndex = null;
					reportManager.GeneratingColumnDescription += OnGeneratingColumnDescription;
				}

				// The header and footer streams for the document and the page are each optional,
				// and each is loaded only when its content id is set.
				if ( SelectedReport.HighDocContentId.HasValue
						|| SelectedReport.HighPageContentId.HasValue
						|| SelectedReport.LowDocContentId.HasValue
						|| SelectedReport.LowPageContentId.HasValue )
				{
					if ( SelectedReport.HighDocContentId.HasValue )
					{
						var highDoc = InstanceFor( ReportDataProvider.Description ).GetReportContent( SelectedReport.HighDocContentId.Value );
						reportManager.ReportMerger.Streams.ReportOfHighDoc = new MemoryStream( highDoc.Data );
					}
					if ( SelectedReport.HighPageContentId.HasValue )
					{
						var highPage = InstanceFor( ReportDataProvider.Description ).GetReportContent( SelectedReport.HighPageContentId.Value );
						reportManager.ReportMerger.Streams.ReportOfHighPage = new MemoryStream( highPage.Data );
					}
					if ( SelectedReport.LowDocContentId.HasValue )
					{
						var lowDoc = InstanceFor( ReportDataProvider.Description ).GetReportContent( SelectedReport.LowDocContentId.Value );
						reportManager.ReportMerger.Streams.ReportOfLowDoc = new MemoryStream( lowDoc.Data );
					}
					if ( SelectedReport.LowPageContentId.HasValue )
					{
						var lowPage = InstanceFor( ReportDataProvider.Description ).GetReportContent( SelectedReport.LowPageContentId.Value );
						reportManager.ReportMerger.Streams.ReportOfLowPage = new MemoryStream( lowPage.Data );
					}

					// Rapport multi stream, on demande les données uniques sous la grille
					if ( NeedUniqueFieldsData != null )
					{
						// The unique fields under the grid are requested only when at least one
						// header or footer stream exists.
						var needUniqueFieldsDataRequestBehavior = new DataSourceRequestBehavior();
						needUniqueFieldsDataRequestBehavior.NeedUniqueFieldsData += ( sender, e ) => NeedUniqueFieldsData( e );
						reportManager.ReportMerger.ReportBehaviors.Add( needUniqueFieldsDataRequestBehavior );
					}
				}

				// LeftMargin is the horizontal component of the margin. The vertical margin is 0.
				reportManager.Margin = new Point( LeftMargin, 0 );
				var printerSettings = GetContextualPrinterSettings( setting );
				// The printer name from the user's settings is kept when the report renders.
				reportManager.RenderSettings.PrinterSettingsSelection = PrinterSettingsSelection.KeepPrinterName;
				reportManager.RenderSettings.PrinterSettings = printerSettings;
				reportManager.RenderSettings.RenderPassCount = RenderPassCount.OnePass;

				switch ( mode )
				{
					case ReportMode.Preview:
						if ( isPreviewModal )
						{
							var previewSettings = GetPreviewSettings( reportTitle, isPreviewModal );
							succes = reportManager.ShowDialog( previewSettings );
						}
						else
						{
							// A non-modal preview already open for this functionality and instance
							// is closed first, so each screen has at most one.
							var previewContextualToolBar = InstanceFor( ReportPreviewContextualToolBarDataProvider.Description ).LoadContextualToolBar( ReportFunctionalityId.Value, Id );
							if ( previewContextualToolBar != null )
							{
								previewContextualToolBar.ClosePreview();
							}

							// Show ne bloque pas et pas de call back quand fermeture appli donc si overDialog, alors n'apparait pas au premier plan et on peut laisser l'application ouverte derriere
							var previewSettings = GetPreviewSettings( reportTitle, isPreviewModal );
							succes = reportManager.Show( previewSettings );
						}
						break;

					case ReportMode.Print:
						succes = reportManager.Print();
						break;

					case ReportMode.PrintSettings:
						// The user edits the contextual settings, and printing happens only if the
						// dialog is confirmed. Cancelling returns false.
						if ( PrinterSettingsDialog.ShowDialog( printerSettings ) )
						{
							succes = reportManager.Print();
						}
						break;

					case ReportMode.ExportToPdf:
						// A cancelled save dialog gives null settings, so nothing is exported and
						// the result is false.
						var settings = GetPdfSettings( reportTitle );
						if ( settings != null )
						{
							succes = reportManager.ExportToPDF( settings );
						}
						break;
				}
			}
			return succes;
		}

		/// <summary>
		/// Gets the first column description display index.
		/// </summary>
		/// <value>The first column description display index.</value>
		public int? FirstColumnDescriptionDisplayIndex { get; private set; }

		private void OnGeneratingColumnDescription( object sender, GeneratingColumnDescriptionEventArgs e )
		{
			if ( !FirstColumnDescriptionDisplayIndex.HasValue )
			{
				FirstColumnDescriptionDisplayIndex = e.DataGridColumn.DisplayIndex;
			}
			GeneratingColumnDescription( e );
		}

		[SuppressMessage( "Microsoft.Reliability", "CA2000:Dispose objects before losing scope" )]
		private bool CreateStaticReport( ReportMode mode, string reportTitle, ReportSetting setting, bool isPreviewModal )
		{
			var success = false;
			using ( var reportManager = new DocumentRender() )
			{
				// Iteration descriptions are passed only when some exist.
				if ( !EnumerableHelper.IsNullOrEmpty( IterationContextDescriptions ) )
				{
					reportManager.SetIterationContextDescriptions( IterationContextDescriptions );
				}

				//NeedDocumentPackage permet la génération de plusieurs rapport PDF "filles" dont le maître est le rapport contenu dans le report
				if ( NeedDocumentPackage != null )
				{
					var needDocumentPackageRequestBehavior = new DocumentPackageRequestBehavior();
					needDocumentPackageRequestBehavior.NeedDocumentPackage += ( sender, e ) => NeedDocumentPackage( e );

					if ( GenerationStep != null )
					{
						needDocumentPackageRequestBehavior.GenerationStep += ( sender, e ) => GenerationStep( e, IterationContextDescriptions );
					}

					reportManager.RequestBehaviors.Add( needDocumentPackageRequestBehavior );

					if ( NeedOverloadedUniqueFieldsData != null || NeedOverloadedIterationOccurrenceData != null )
					{
						var needOverloadedDataRequestBehavior = new ReportOverloaderRequestBehavior();

						if ( NeedOverloadedUniqueFieldsData != null )
						{
							needOverloadedDataRequestBehavior.NeedUniqueFieldsData += ( sender, e ) => NeedOverloadedUniqueFieldsData( e );
						}

						if ( NeedOverloadedIterationOccurrenceData != null )
						{
							needOverloadedDataRequestBehavior.NeedIterationOccurrenceData += ( sender, e ) => NeedOverloadedIterationOccurrenceData( e );
						}

						reportManager.RequestBehaviors.Add( needOverloadedDataRequestBehavior );
					}
				}
				else
				{
					var needReportRequestBehavior = new DataSourceRequestBehavior();
					needReportRequestBehavior.NeedReport += OnNeedReport;

					if ( GenerationStep != null )
					{
						// Each step is reported together with the current iteration descriptions.
						needReportRequestBehavior.GenerationStep += ( sender, e ) => GenerationStep( e, IterationContextDescriptions );
					}

					if ( NeedUniqueFieldsData != null )
					{
						needReportRequestBehavior.NeedUniqueFieldsData += ( sender, e ) => NeedUniqueFieldsData( e );

						// Chart tiles are wired only when unique field data is handled too. An
						// image field without GetChartDataField gets no tile handling.
						if ( GetChartDataField != null )
						{
							needReportRequestBehavior.NeedTilesInfoField += RequestBehavior_NeedTilesInfoField;
							needReportRequestBehavior.NeedTileDataField += RequestBehavior_NeedTileDataField;
						}
					}

					if ( NeedIterationData != null )
					{
						needReportRequestBehavior.NeedIterationData += ( sender, e ) => NeedIterationData( e );
					}

					// Graphic styles are wired only when both style handlers are set. One handler
					// alone is ignored.
					if ( NeedGraphicStyle != null && NeedGraphicStyleForOccurrenceFieldData != null )
					{
						needReportRequestBehavior.NeedGraphicStyle += ( sender, e ) => NeedGraphicStyle( e );
						needReportRequestBehavior.NeedGraphicStyleForOccurrenceFieldData += ( sender, e ) => NeedGraphicStyleForOccurrenceFieldData( e );
					}

					reportManager.RequestBehaviors.Add( needReportRequestBehavior );

					// In non-package mode this behavior is always added, even when there is no
					// handler.
					var needOverloadedDataRequestBehavior = new ReportOverloaderRequestBehavior();

					if ( NeedOverloadedIterationOccurrenceData != null )
					{
						needOverloadedDataRequestBehavior.NeedIterationOccurrenceData += ( sender, e ) => NeedOverloadedIterationOccurrenceData( e );
					}

					reportManager.RequestBehaviors.Add( needOverloadedDataRequestBehavior );
				}

				// The static report applies the same per-user printer and orientation settings as
				// the grid report.
				reportManager.RenderSettings.PrinterSettings = GetContextualPrinterSettings( setting );
				reportManager.RenderSettings.PrinterSettingsSelection = PrinterSettingsSelection.KeepPrinterName;
				reportManager.RenderSettings.RenderPassCount = RenderPassCount.OnePass;

				switch ( mode )
				{
					case ReportMode.Preview:
						BusinessResult result;
						if ( isPreviewModal )
						{
							// Show bloque la + application mais call back à la fermeture
							var previewSettings = GetPreviewSettings( reportTitle, isPreviewModal );
							result = reportManager.ShowDialog( previewSettings );
						}
						else
						{
							var previewContextualToolBar = InstanceFor( ReportPreviewContextualToolBarDataProvider.Description ).LoadContextualToolBar( ReportFunctionalityId.Value, Id );
							if ( previewContextualToolBar != null )
							{
								previewContextualToolBar.ClosePreview();
							}

							// Show ne bloque pas et pas de call back quand fermeture appli donc si overDialog, alors n'apparait pas au premier plan et on peut laisser l'application ouverte derriere
							var previewSettings = GetPreviewSettings( reportTitle, isPreviewModal );
							result = reportManager.Show( previewSettings );
						}
						// Static-report failures are shown as error dialogs. The grid path returns
						// only a bool.
						if ( result.IsSuccess )
						{
							success = true;
						}
						else
						{
							DialogBox.Error( result.GetAllViolationMessages() );
						}
						break;

					case ReportMode.Print:
						var printResult = reportManager.Print();
						if ( printResult.IsSuccess )
						{
							success = true;
						}
						else
						{
							DialogBox.Error( printResult.GetAllViolationMessages() );
						}
						break;

					case ReportMode.PrintSettings:
						// The dialog edits the settings already assigned to the renderer, so the
						// changes apply to this print.
						if ( PrinterSettingsDialog.ShowDialog( reportManager.RenderSettings.PrinterSettings ) )
						{
							var printWithSettingsResult = reportManager.Print();
							if ( printWithSettingsResult.IsSuccess )
							{
								success = true;
							}
							else
							{
								DialogBox.Error( printWithSettingsResult.GetAllViolationMessages() );
							}
						}
						break;

					case ReportMode.ExportToPdf:
						var settings = GetPdfSettings( reportTitle );
						if ( settings != null )
						{
							var pdfResult = reportManager.ExportToPdf( settings );
							if ( pdfResult.IsSuccess )
							{
								success = true;
							}
							else
							{
								DialogBox.Error( pdfResult.GetAllViolationMessages() );
							}
						}
						break;
				}
			}

			return success;
		}

		private bool _needTilesInfoFieldCalled;

		// Positionnement direct des infos de pavages, on a pas ou peu de données à placer à la génréation
		private void RequestBehavior_NeedTilesInfoField( object sender, NeedTilesInfoFieldEventArgs e )
		{
			// Mark that the tile info was set, which allows exactly one following tile-data
			// request to load its chart.
			_needTilesInfoFieldCalled = true;
			if ( NeedTilesInfoField == null )
			{
				// With no handler, the whole field image is a single tile. For a 400x300 field
				// image this gives 1 line of 1 tile, and both TileSize and LastTileSize are
				// 400x300.
				e.TilesInfo.TileLines = 1;
				e.TilesInfo.TilesPerLine = 1;
				e.TilesInfo.TileSize = e.TilesInfo.FieldImageSize;
				e.TilesInfo.LastTileSize = e.TilesInfo.FieldImageSize;
			}
			else
			{
				NeedTilesInfoField( e );
			}
		}

		// Charégement directe des données
		private void RequestBehavior_NeedTileDataField( object sender, NeedTileDataFieldEventArgs e )
		{
			// Ce controle permet de faire un rapport avec plusieurs TextBox d'un Rectangle mais sans charger plusieurs fois le même Chart
			if ( !_needTilesInfoFieldCalled )
			{
				return;
			}
			// Clear the flag before producing the data, so the next tile-data request is skipped
			// unless a new tile-info request comes first.
			_needTilesInfoFieldCalled = false;

			if ( NeedTileDataField != null )
			{
				NeedTileDataField( e );
			}
			else if ( GetChartDataField != null )
			{
				var chart = GetChartDataField( e );
				if ( chart != null )
				{
					// On rehydrate les propriétés impactant l'animation avant l'appel a GetResource
					chart.AnimationEnabled = false;
					e.TileSource = ImageFieldDataSource.ByValue;
					// The field gets the chart as an EMF stream cut to the tile sizes set in the
					// tile-info request.
					e.TileValue = ImageFieldDataHelper.ExportWpfControlToEmfStreamWithTilesSizes( chart, e );
				}
			}
		}

		private void OnNeedReport( object sender, NeedReportEventArgs e )
		{
			// With no selected report, an error is added to the request and no stream is set.
			if ( SelectedReport != null )
			{
				// Each part is optional. Parts whose content id is missing are passed as null.
				ReportContent reportBodyContent = null;
				if ( SelectedReport.BodyContentId.HasValue )
				{
					reportBodyContent = InstanceFor( ReportDataProvider.Description ).GetReportContent( SelectedReport.BodyContentId.Value );
				}

				ReportContent reportHighDocContent = null;
				if ( SelectedReport.HighDocContentId.HasValue )
				{
					reportHighDocContent = InstanceFor( ReportDataProvider.Description ).GetReportContent( SelectedReport.HighDocContentId.Value );
				}

				ReportContent reportHighPageContent = null;
				if ( SelectedReport.HighPageContentId.HasValue )
				{
					reportHighPageContent = InstanceFor( ReportDataProvider.Description ).GetReportContent( SelectedReport.HighPageContentId.Value );
				}

				ReportContent reportLowDocContent = null;
				if ( SelectedReport.LowDocContentId.HasValue )
				{
					reportLowDocContent = InstanceFor( ReportDataProvider.Description ).GetReportContent( SelectedReport.LowDocContentId.Value );
				}

				ReportContent reportLowPageContent = null;
				if ( SelectedReport.LowPageContentId.HasValue )
				{
					reportLowPageContent = InstanceFor( ReportDataProvider.Description ).GetReportContent( SelectedReport.LowPageContentId.Value );
				}

				var result = ReportRule.GetReportStream( SelectedReport.Name, reportBodyContent, reportHighDocContent, reportHighPageContent, reportLowDocContent, reportLowPageContent );

				e.BusinessResult.Merge( result );
				// The stream is set only on success with a value. Otherwise only the merged errors
				// reach the request.
				if ( result.IsSuccess && result.Value != null )
				{
					e.ReportStream = result.Value;
					return;
				}
			}
			else
			{
				e.BusinessResult.AddError( BusinessErrorKindsCore.ReportContentNotFound, "Core.Common.Reports.Messages.ReportContentNotFound", string.Empty );
			}
		}

		private PreviewSettings GetPreviewSettings( string reportTitle, bool isPreviewModal )
		{
			var previewSettings = new PreviewSettings();
			previewSettings.PreviewTitle = ApplicationResources.Instance.GetString( "Core.Common.Reports.Messages.PreviewTitle", reportTitle );
			// The title is the name of the single report listed in the preview.
			previewSettings.ReportNames.Add( reportTitle );
			previewSettings.ShowExportToPdfActions = true;

			// By default, the export from the preview targets the user's documents folder, with
			// the title as the file name.
			previewSettings.ExportPdfSettings.ExportFilePath = Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.Personal ), reportTitle );
			previewSettings.ExportPdfSettings.CanExportMultiFile = false;
			previewSettings.ExportPdfSettings.ExportAndPrint = false;
			// The save dialog still opens, so the user can change that path.
			previewSettings.ExportPdfSettings.MustShowFileSaveDialogInPreview = true;

			// The contextual toolbar and the refresh hook apply only to non-modal previews that
			// have a functionality id.
			if ( !isPreviewModal )
			{
				// On ajoute un ruban pour fermer tous les rapports ouvert par cet écran, si on passe par parametre finction
				if ( ReportFunctionalityId.HasValue )
				{
					previewSettings.ContextualToolBarInitializing += previewSettings_ContextualToolBarInitializing;

					previewSettings.RenderRefreshShow += previewSettings_RenderRefreshShow;
				}
			}
			if ( PrintGeneratedInPreview != null )
			{
				previewSettings.PrintGeneratedInPreview += ( sender, e ) => PrintGeneratedInPreview( e );
			}
			return previewSettings;
		}


		private void previewSettings_RenderRefreshShow( object sender, RenderRefreshShowEventArgs e )
		{
			// Refreshing the preview is always allowed.
			e.CancelRefresh = false;
		}

		private void previewSettings_ContextualToolBarInitializing( object sender, ContextualToolBarEventArgs e )
		{
			// The toolbar is bound to this manager, and it shows the print-by-group action only if
			// that was requested through the static context.
			e.ContextualTab = new ReportPreviewContextualToolBar( this, _showDisplayGroupActionInPreviewContextualRibbon );
		}

		[SuppressMessage( "Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes" )]
		private static ExportPdfSettings GetPdfSettings( string reportTitle )
		{
			ExportPdfSettings settings = null;
			using ( var fileDialog = new SaveFileDialog() )
			{
				fileDialog.Title = ApplicationResources.Instance.GetString( "Core.Common.Reports.Messages.SavePdfDialogTitle" );
				fileDialog.DefaultExt = "pdf";
				fileDialog.Filter = ApplicationResources.Instance.GetString( "Core.Common.Reports.Messages.SavePdfDialogFilter" );
				// RestoreDirectory keeps the current directory of the process unchanged after the
				// dialog closes.
				fileDialog.RestoreDirectory = true;
				// The file may not exist yet, but its folder must exist.
				fileDialog.CheckFileExists = false;
				fileDialog.CheckPathExists = true;
				fileDialog.InitialDirectory = Environment.GetFolderPath( Environment.SpecialFolder.Personal );
				fileDialog.FileName = reportTitle;

				if ( fileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK )
				{
					settings = new ExportPdfSettings();
					settings.ExportFilePath = fileDialog.FileName;
					settings.CanExportMultiFile = false;
					settings.ExportAndPrint = false;
					// Export as PDF/A-1b, with fonts embedded and subset.
					settings.PdfNorme = PdfNorme.PdfA1B;
					settings.PdfFontMode = PdfFontMode.EmbeddedAndSubset;
				}
			}
			return settings;
		}

		#endregion

		#region Fonctions utiles

		/// <summary>
		/// Sets a predefined Image to image field.
		/// </summary>
		/// <param name="imageFieldData">The imageFieldData.</param>
		/// <param name="resourceId">The resource id.</param>
		public static void SetImageToField( ImageFieldData imageFieldData, string resourceId )
		{
			if ( imageFieldData == null )
			{
				throw new ArgumentNullException( "fieldData" );
			}
			if ( String.IsNullOrEmpty( resourceId ) )
			{
				throw new ArgumentNullException( "resourceId", "Resource name is needed" );
			}
			if ( imageFieldData != null )
			{
				var image = new Image();
				// A resource that is missing or is not an ImageSource leaves the field unchanged.
				image.Source = ThemeHelper.FindResource( resourceId ) as System.Windows.Media.ImageSource;
				if ( image.Source == null )
				{
					return;
				}
				// The image takes the natural size of its source.
				image.Width = image.Source.Width;
				image.Height = image.Source.Height;

				imageFieldData.Source = ImageFieldDataSource.ByValue;
				imageFieldData.Value = image;

			}
		}

		#endregion

	}
}
