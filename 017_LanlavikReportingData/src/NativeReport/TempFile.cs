namespace Lanlavik.Reporting.Data.NativeReport {
		using System;
		using System.IO;

		/// <summary>
		/// Holds one file path per report structure: high document, high page, body, low page and
		/// low document. Every path starts as an empty string, never null.
		/// </summary>
		public class NativeReportMergerPaths {
				#region Properties
				/// <summary>
				/// Pathe du fichier du document d'entête de niveau haut.
				/// </summary>
				public string ReportPathOfHighDoc {
						get;
						set;
				}

				/// <summary>
				/// Pathe du fichier de la page d'entête de niveau haut.
				/// </summary>
				public string ReportPathOfHighPage {
						get;
						set;
				}

				/// <summary>
				/// Pathe du fichier de la liste
				/// </summary>
				public string ReportPathOfBody {
						get;
						set;
				}

				/// <summary>
				/// Pathe du fichier de la page du pied de pagede niveau bas. 
				/// </summary>
				public string ReportPathOfLowPage {
						get;
						set;
				}

				/// <summary>
				/// Pathe du fichier du document du pied de pagede niveau bas. 
				/// </summary>
				public string ReportPathOfLowDoc {
						get;
						set;
				}

				/// <summary>
				/// Retourne un chemin de fichier selon une structure passée en paramètre.
				/// </summary>
				/// <param name="index">index sur les structures d'un état</param>
				/// <returns>le chemin de fichier</returns>
				public string this[Int32 index] {
						get {
								// Valid indexes are 0 to 4. Anything else returns null rather than
								// throwing, so callers must tell null (out of range) apart from
								// empty (path not set).
								if( index < 0 || index >= 5 ) {
										return null;
								}

								// Indexes 0 to 4 map to the five structures in this order.
								NativeStructuresUsages enumStructure = new[] { NativeStructuresUsages.HigtDocument, NativeStructuresUsages.HigtPage, NativeStructuresUsages.Body, NativeStructuresUsages.LowPage, NativeStructuresUsages.LowDocument }[ index ];
								return this[enumStructure];
						}
				}

				/// <summary>
				/// Retourne un chemin de fichier selon une structure passée en paramètre.
				/// </summary>
				/// <param name="enumStructure">enum sur les structures d'un état</param>
				/// <returns>le chemin de fichier</returns>
				public string this[NativeStructuresUsages enumStructure] {
						get {
								// None and unknown values return an empty string, unlike the
								// integer indexer's null for an out-of-range index.
								string pathFile = string.Empty;

								switch( enumStructure ) {
										case NativeStructuresUsages.HigtDocument:
												pathFile = ReportPathOfHighDoc;
												break;

										case NativeStructuresUsages.HigtPage:
												pathFile = ReportPathOfHighPage;
												break;

										case NativeStructuresUsages.Body:
												pathFile = ReportPathOfBody;
												break;

										case NativeStructuresUsages.LowPage:
												pathFile = ReportPathOfLowPage;
												break;

										case NativeStructuresUsages.LowDocument:
												pathFile = ReportPathOfLowDoc;
												break;

										case NativeStructuresUsages.None:
												// Nothing to do.
												break;

										default:
												// Nothing to do.
												break;
								}

								return pathFile;
						}
				}
				#endregion Properties

				#region Constructors
				/// <summary>
				/// Constructor.
				/// </summary>
				public NativeReportMergerPaths() {
						ReportPathOfHighDoc = string.Empty;
						ReportPathOfHighPage = string.Empty;
						ReportPathOfBody = string.Empty;
						ReportPathOfLowPage = string.Empty;
						ReportPathOfLowDoc = string.Empty;
				}
				#endregion Constructors
		}

		/// <summary>
		/// Holds one stream per report structure in the same order as the paths. Unset streams stay
		/// null, and this class does not dispose them.
		/// </summary>
		public class NativeReportMergerStreams {
				#region Properties
				/// <summary>
				/// Git le Stream du document d'entête de niveau haut.
				/// </summary>
				public Stream ReportStreamOfHighDoc {
						get;
						set;
				}

				/// <summary>
				/// Stream du fichier de la page d'entête de niveau haut.
				/// </summary>
				public Stream ReportStreamOfHighPage {
						get;
						set;
				}

				/// <summary>
				/// Stream du fichier de la liste
				/// </summary>
				public Stream ReportStreamOfBody {
						get;
						set;
				}

				/// <summary>
				/// Stream du fichier de la page du pied de pagede niveau bas. 
				/// </summary>
				public Stream ReportStreamOfLowPage {
						get;
						set;
				}

				/// <summary>
				/// Stream du fichier du document du pied de pagede niveau bas. 
				/// </summary>
				public Stream ReportStreamOfLowDoc {
						get;
						set;
				}

				/// <summary>
				/// Retourne un stream selon une structure passée en paramètre.
				/// </summary>
				/// <param name="index">index sur les structures d'un état</param>
				/// <returns>le stream</returns>
				public Stream this[Int32 index] {
						get {
								// Same 0 to 4 range as the path indexer; out-of-range indexes
								// return null.
								if( index < 0 || index >= 5 ) {
										return null;
								}

								NativeStructuresUsages enumStructure = new[] { NativeStructuresUsages.HigtDocument, NativeStructuresUsages.HigtPage, NativeStructuresUsages.Body, NativeStructuresUsages.LowPage, NativeStructuresUsages.LowDocument }[ index ];
								return this[enumStructure];
						}
				}

				/// <summary>
				/// Retourne un stream selon une structure passée en paramètre.
				/// </summary>
				/// <param name="enumStructure">enum sur les structures d'un état</param>
				/// <returns>le stream</returns>
				public Stream this[NativeStructuresUsages enumStructure] {
						get {
								// None, unknown values and unset structures all return null.
								Stream stream = null;

								switch( enumStructure ) {
										case NativeStructuresUsages.HigtDocument:
												stream = ReportStreamOfHighDoc;
												break;

										case NativeStructuresUsages.HigtPage:
												stream = ReportStreamOfHighPage;
												break;

										case NativeStructuresUsages.Body:
												stream = ReportStreamOfBody;
												break;

										case NativeStructuresUsages.LowPage:
												stream = ReportStreamOfLowPage;
												break;

										case NativeStructuresUsages.LowDocument:
												stream = ReportStreamOfLowDoc;
												break;

										case NativeStructuresUsages.None:
												// Nothing to do.
												break;

										default:
												// Nothing to do.
												break;
								}

								return stream;
						}
				}

				#endregion Properties

				#region Constructors
				/// <summary>
				/// Constructor.
				/// </summary>
				public NativeReportMergerStreams() {
						ReportStreamOfHighDoc = null;
						ReportStreamOfHighPage = null;
						ReportStreamOfBody = null;
						ReportStreamOfLowPage = null;
						ReportStreamOfLowDoc = null;
				}
				#endregion Constructors
		}
}
