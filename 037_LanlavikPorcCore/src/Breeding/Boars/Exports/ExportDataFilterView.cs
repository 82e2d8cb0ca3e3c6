using System;
using Lanlavik.Porc.Core.Common.ExportDatas;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Breeding.Boars.Exports
{
	public class ExportDataFilterView<T> : EntityViewBase<T> where T : ExportDataFilter
	{
		/// <summary>
		/// Obtient le type de la vue
		/// </summary>
		public Type CurrentType
		{
			get { return GetType(); }
		}

		#region ExportDataFilterViewInstance

		/// <summary>
		/// Référence d'instance d'une vue exportDataFilterView.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0" )]
		public static readonly EntityInstanceProperty<T, ExportDataFilterView<T>> ExportDataFilterViewInstance = new EntityInstanceProperty<T, ExportDataFilterView<T>>( );
		#endregion
	}
}
