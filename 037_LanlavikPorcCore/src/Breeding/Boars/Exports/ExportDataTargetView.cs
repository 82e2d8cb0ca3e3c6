using System;
using Lanlavik.Porc.Core.Common.ExportDatas;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Breeding.Boars.Exports
{
	public class ExportDataTargetView<T> : EntityViewBase<T>, IExportBoarAIDataTargetView where T : ExportDataTarget
	{
		/// <summary>
		/// Obtient le type de la vue
		/// </summary>
		public Type CurrentType
		{
			get { return GetType(); }
		}

		public string GetDataForView( )
		{
			return string.Empty;
		}

		public void InitializeDataFromView( string data )
		{
			// nothing to do
		}

		public virtual void Initialize( )
		{
			// nothing to do
		}

		public virtual bool IsValid( )
		{
			return true;
		}

		/// <summary>
		/// verifies if export data target is valid to export
		/// </summary>
		/// <returns></returns>
		public virtual bool Check( )
		{
			return true;
		}

	    public virtual ExportBoarAISendParameter GetSendParameter()
	    {
            return new ExportBoarAISendParameter();
	    }
		#region ExportDataTargetViewInstance

		/// <summary>
		/// Référence d'instance d'une vue exportDataTargetView.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0" )]
		public static readonly EntityInstanceProperty<T, ExportDataTargetView<T>> ExportDataTargetViewInstance = new EntityInstanceProperty<T, ExportDataTargetView<T>>( );
		#endregion
	}
}
