using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Reporting.Data.NativeReport {
		/// <summary>
		/// Description d'une structure d'un rapport natif.
		/// </summary>
		internal class NativeStructureInfo: NativeComponentInfo {
				#region Properties
				/// <summary>
				/// Indique l'utilisation de la structure.
				/// </summary>
				public NativeStructuresUsages StructureUsage { get; internal set; }
				#endregion Properties

				#region Constructors
				/// <summary>
				/// Constructor.
				/// </summary>
				/// <param name="nativeReportComponent">type et nom du composant.</param>
				public NativeStructureInfo(NativeReportComponent nativeReportComponent)
						: this(nativeReportComponent, new Dictionary<String, ComponentValue>()) {
				}

				/// <summary>
				/// Constructor.
				/// </summary>
				/// <param name="nativeReportComponent">type et nom du composant.</param>
				/// <param name="componentValueProperties">dictionnaire des propriétés du composant.</param>
				public NativeStructureInfo(NativeReportComponent nativeReportComponent, IDictionary<String, ComponentValue> componentValueProperties)
						: base(nativeReportComponent, componentValueProperties) {
						// Set after the base constructor, so None is the value whatever the base
						// does.
						StructureUsage = NativeStructuresUsages.None;
				}
				#endregion Constructors
		}
}
