/*
 * Adds every adapter pair listed in PamlDesignerModule.AdapterPairTypesToRegister to the
 * adapter-type request, after the base manager has handled it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Threading;
using Lanlavik.Windows.Data;

namespace Lanlavik.Windows.Transformer.Paml.Designer {
	/// <summary>The Transformer module manager class.</summary>
	public class PamlDesignerModuleManager : UIModuleManager {
		#region UIModuleManager members
		/// <see cref="ModuleManagerBase.NeedAdapterTypes"/>
		protected override void NeedAdapterTypes(Lanlavik.Data.GetAdapterTypesEventArgs e) {
			base.NeedAdapterTypes(e);
			// The null check comes after the base call, so the base method still receives a null
			// argument before this override returns.
			if (e == null) { return; }
			foreach (KeyValuePair<Type, Type> adapterPair in PamlDesignerModule.AdapterPairTypesToRegister) {
				e.AdaptedAdapterPairTypes.Add(adapterPair.Key, adapterPair.Value);
			}
		}
        #endregion UIModuleManager members
	}
}
