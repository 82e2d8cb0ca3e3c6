using Lanlavik.Porc.Core.Common.ExportDatas;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Common.Repositories;

namespace Lanlavik.Porc.Core.Breeding.Boars.Exports
{
	/// <summary>
	/// représente un élément dont les données sont affichées lors de l'édition des données à exporter d'un verrat.
	/// </summary>
	public class UIExportBoarAIView : EntityViewBase<UIExportBoarAI>
	{
		public IViewBase<ExportDataTarget> Target
		{
			get { return GetValue( TargetProperty ); }
		}

		public static readonly EntityReferenceProperty<UIExportBoarAIView, ExportDataTarget, IViewBase<ExportDataTarget>> TargetProperty = new EntityReferenceProperty<UIExportBoarAIView, ExportDataTarget, IViewBase<ExportDataTarget>>( "Target" );

		public IViewBase<ExportDataFilter> Filter
		{
			get { return GetValue( FilterProperty ); }
		}

		public static readonly EntityReferenceProperty<UIExportBoarAIView, ExportDataFilter, IViewBase<ExportDataFilter>> FilterProperty = new EntityReferenceProperty<UIExportBoarAIView, ExportDataFilter, IViewBase<ExportDataFilter>>( "Filter" );

		public string StatusLabel
		{
			get
			{
				if( IsError == true )
					return ApplicationResources.Instance.GetString( "Core.Breeding.Boars.Exports.ExportBoarAIReportControl.ErrorStatus" );

				return ApplicationResources.Instance.GetString( "Core.Breeding.Boars.Exports.ExportBoarAIReportControl.SuccessStatus" );
			}
		}

		/// <summary>
		/// Référence d'instance d'une vue UIExportBoarAIView.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0" )]
		public static readonly EntityInstanceProperty<UIExportBoarAI, UIExportBoarAIView> UIExportBoarAIViewInstance = new EntityInstanceProperty<UIExportBoarAI, UIExportBoarAIView>( );
		#region RepositoryExportKeyProperty

		/// <summary>
		/// Clé du dépot du fichier d'export généré, non vide uniquement si export réussi.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0" )]
		public RepositoryConceptEntityKey RepositoryExportKey
		{
			get
			{
				return GetValue( RepositoryExportKeyProperty );
			}
			set
			{
				SetValue( RepositoryExportKeyProperty, value );
			}
		}

		[System.CodeDom.Compiler.GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0" )]
		public static readonly EntityValueProperty<UIExportBoarAI, UIExportBoarAIView, RepositoryConceptEntityKey> RepositoryExportKeyProperty = new EntityValueProperty<UIExportBoarAI, UIExportBoarAIView, RepositoryConceptEntityKey>( "RepositoryExportKey" );
		#endregion
		#region ProgressFormatLabelProperty

		/// <summary>
		/// libellé du format de progression.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0" )]
		public string ProgressFormatLabel
		{
			get
			{
				return GetValue( ProgressFormatLabelProperty );
			}
			set
			{
				SetValue( ProgressFormatLabelProperty, value );
			}
		}

		[System.CodeDom.Compiler.GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0" )]
		public static readonly EntityValueProperty<UIExportBoarAI, UIExportBoarAIView, string> ProgressFormatLabelProperty = new EntityValueProperty<UIExportBoarAI, UIExportBoarAIView, string>( "ProgressFormatLabel" );
		#endregion
		#region IsErrorProperty

		/// <summary>
		/// Info d'un export en erreur.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0" )]
		public System.Nullable<bool> IsError
		{
			get
			{
				return GetValue( IsErrorProperty );
			}
			set
			{
				SetValue( IsErrorProperty, value );
			}
		}

		[System.CodeDom.Compiler.GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0" )]
		public static readonly EntityValueProperty<UIExportBoarAI, UIExportBoarAIView, System.Nullable<bool>> IsErrorProperty = new EntityValueProperty<UIExportBoarAI, UIExportBoarAIView, System.Nullable<bool>>( "IsError" );
		#endregion
		#region ErrorMessageProperty

		/// <summary>
		/// Message d'erreur d'export.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0" )]
		public string ErrorMessage
		{
			get
			{
				return GetValue( ErrorMessageProperty );
			}
			set
			{
				SetValue( ErrorMessageProperty, value );
			}
		}

		[System.CodeDom.Compiler.GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0" )]
		public static readonly EntityValueProperty<UIExportBoarAI, UIExportBoarAIView, string> ErrorMessageProperty = new EntityValueProperty<UIExportBoarAI, UIExportBoarAIView, string>( "ErrorMessage" );
		#endregion
		#region TreatmentReportIdProperty

		/// <summary>
		/// Identifiant du rapport de traitement servant à afficher les informations en erreur. 
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0" )]
		public System.Guid TreatmentReportId
		{
			get
			{
				return GetValue( TreatmentReportIdProperty );
			}
			set
			{
				SetValue( TreatmentReportIdProperty, value );
			}
		}

		[System.CodeDom.Compiler.GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0" )]
		public static readonly EntityValueProperty<UIExportBoarAI, UIExportBoarAIView, System.Guid> TreatmentReportIdProperty = new EntityValueProperty<UIExportBoarAI, UIExportBoarAIView, System.Guid>( "TreatmentReportId" );
		#endregion
	}
}
