/*
 * Supplies the adapter types a UI item module manager needs, adding the boar AI export target view
 * to those the base manager already provides.
 */
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Common.Repositories;

namespace Lanlavik.Porc.Core.Breeding.Boars.Exports
{
	/// <summary>
	/// Gestionnaire du module d'exporter les donnees d'IA
	/// </summary>
	public class ExportBoarAIModuleManager : Lanlavik.Windows.Data.UIItemModuleManager
	{
		protected override void NeedAdapterTypes( GetAdapterTypesEventArgs e )
		{
			if( e == null )
				throw new System.ArgumentNullException( "e" );

			// The base call runs first so its adapter types stay in the list before the export
			// target view is appended.
			base.NeedAdapterTypes( e );

			e.AdapterTypes.Add( typeof(ExportBoarAIVsiTargetView) );
		}
	}
}
