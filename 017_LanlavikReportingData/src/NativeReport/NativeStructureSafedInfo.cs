using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Reporting.Data.NativeReport {
		/// <summary>
		/// Description des structures à modifier de chaque temporaire utilisé pour la sauvegarde. 
		/// </summary>
		internal class NativeStructureSafedInfo {
				#region Properties

				/// <summary>
				/// Collection des descriptions des structures du formulaire ou des liens d'interfaces.
				/// </summary>
				public Collection<NativeComponentInfo> FormReportAndInterfaces { get; internal set; }

				/// <summary>
				/// Description de la structure sauvegardée.
				/// </summary>
				public NativeStructureInfo StructureSafed { get; internal set; }

				#region Members
				/// <summary>
				/// Description de la structure de l'entête.
				/// </summary>
				private NativeStructureSafedInfo _highDoc;

				/// <summary>
				/// Description de la structure de la page de l'entête.
				/// </summary>
				public NativeStructureSafedInfo _highPage;

				/// <summary>
				/// Description de la structure de la page de bas.
				/// </summary>
				public NativeStructureSafedInfo _lowPage;

				/// <summary>
				/// Description de la structure du document de bas.
				/// </summary>
				public NativeStructureSafedInfo _lowDoc;
				#endregion

				/// <summary>
				/// Collection des descriptions des structures de type formes et lignes.
				/// </summary>
				public Collection<NativeComponentInfo> LinesAndShapes { get; internal set; }

				/// <summary>
				/// Dictionnaire des descriptions des champs utilisateurs internes.
				/// </summary>
				public Dictionary<String, NativeComponentInfo> InternalCustomFields { get; internal set; }

				/// <summary>
				/// Dictionnaire des descriptions des champs utilisateurs de l'application.
				/// </summary>
				public Dictionary<String, NativeComponentInfo> ApplicationCustomFields { get; internal set; }

				/// <summary>
				/// Type du formulaire défini dans la description.  <see cref="Constants"/>
				/// </summary>
				public ReportDesignType FormType { get; internal set; }

				/// <summary>
				/// Description de la structure de l'entête.
				/// </summary>
				public NativeStructureSafedInfo HighDoc {
						// Each linked description assigned through these setters is marked as
						// saved from the body report. Assigning to the public fields directly
						// skips that mark.
						get {
								return _highDoc;
						}
						internal set {
								_highDoc = value;
								if( null != _highDoc ) {
										_highDoc.SavedFromBodyReport = true;
								}
						}
				}

				/// <summary>
				/// Description de la structure de la page de l'entête.
				/// </summary>
				public NativeStructureSafedInfo HighPage {
						get {
								return _highPage;
						}
						internal set {
								_highPage = value;
								if( null != _highPage ) {
										_highPage.SavedFromBodyReport = true;
								}
						}
				}

				/// <summary>
				/// Description de la structure de la page de bas.
				/// </summary>
				public NativeStructureSafedInfo LowPage {
						get {
								return _lowPage;
						}
						internal set {
								_lowPage = value;
								if( null != _lowPage ) {
										_lowPage.SavedFromBodyReport = true;
								}
						}
				}

				/// <summary>
				/// Description de la structure du document de bas.
				/// </summary>
				public NativeStructureSafedInfo LowDoc {
						get {
								return _lowDoc;
						}
						internal set {
								_lowDoc = value;
								if( null != _lowDoc ) {
										_lowDoc.SavedFromBodyReport = true;
								}
						}
				}

				/// <summary>
				/// Booleane sur le transfert de l'état depuis la structure du corps de l'état.
				/// </summary>
				public Boolean SavedFromBodyReport { get; internal set; }
				#endregion Properties

				#region Constructors
				/// <summary>
				/// Constructor.
				/// </summary>
				public NativeStructureSafedInfo() {
						FormReportAndInterfaces = new Collection<NativeComponentInfo>();
						StructureSafed = null;
						LinesAndShapes = new Collection<NativeComponentInfo>();
						InternalCustomFields = new Dictionary<String, NativeComponentInfo>();
						ApplicationCustomFields = new Dictionary<String, NativeComponentInfo>();
						// Collections are created empty so callers can add without null checks.
						// Links stay null until set.
						FormType = ReportDesignType.Classic;
						_highDoc = null;
						_highPage = null;
						_lowPage = null;
						_lowDoc = null;
						SavedFromBodyReport = false;
				}
				#endregion Constructors
		}
}
