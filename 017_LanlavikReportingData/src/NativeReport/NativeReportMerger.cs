#define CODE_ANALYSIS

#region Using Directives

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;

using Lanlavik.IO;
using Lanlavik.Reporting.Data.ReportDescription.Internal;

#endregion // Using Directives

#if NET_40
#else
#pragma warning disable 1591
#endif // NET_40

namespace Lanlavik.Reporting.Data.NativeReport
{
	/// <summary>
	/// Permet de fusionner les composants des états natifs, à partir de 2 états.
	/// </summary>
	public class NativeReportMerger : Lanlavik.DisposableBase
	{
		#region PublicFields

		/// <summary>
		/// Constante de nom XMLde la propriété LEFT.
		/// </summary>
		public const string LeftPosition = "Left";

		/// <summary>
		/// Constante de nom XMLde la propriété TOP.
		/// </summary>
		public const string TopPosition = "Top";

		/// <summary>
		/// Constante de nom XMLde la propriété WIDTH.
		/// </summary>
		public const string Width = "Width";

		/// <summary>
		/// Constante de nom XMLde la propriété HEIGHT.
		/// </summary>
		public const string Height = "Height";

		/// <summary>
		/// Constante de nom XMLde la propriété CUSTOMFIELD (des zones de type DONNEES).
		/// </summary>
		public const string CustomField = "CustomField";

		/// <summary>
		/// Constante de nom XMLde la propriété ONCONDITION (pour la condition d'affichage ou de regroupement).
		/// </summary>
		public const string GenerateOnConditionTxt = "Condition.Expression";

		/// <summary>
		/// Constante de nom XMLde la propriété ONCONDITION  (pour la condition d'affichage ou de regroupement).
		/// </summary>
		public const string GenerateOnConditionBin = "Condition.ExprTree";

		/// <summary>
		/// Constante de nom XMLde la propriété APPLICATIONNAME.
		/// </summary>
		public const string ApplicationName = "ApplicationName";

		/// <summary>
		/// Constante de nom XMLde la propriété ITERATION.
		/// </summary>
		public const string IterationNameOnField = "Iteration";

		/// <summary>
		/// Constante de nom XMLde la propriété FIELDSIZECHAR.
		/// </summary>
		public const string MaxLengthChar = "Size";

		/// <summary>
		/// Constante de nom XMLde la propriété FIELDTYPE.
		/// </summary>
		public const string FieldDataType = "DataType";

		#region AssociateReport

		/// <summary>
		/// Constante de nom XMLde la propriété PARENTREPORT.
		/// </summary>
		public const string ParentReportName = "ParentReport";

		/// <summary>
		/// Constante de nom XMLde la propriété HDOCNAME.
		/// </summary>
		public const string HDocName = "HighDocument";

		/// <summary>
		/// Constante de nom XMLde la propriété HPGNAME.
		/// </summary>
		public const string HpgName = "HighPage";

		/// <summary>
		/// Constante de nom XMLde la propriété BODYNAME.
		/// </summary>
		public const string BodyName = "Body";

		/// <summary>
		/// Constante de nom XMLde la propriété LPGNAME.
		/// </summary>
		public const string LpgName = "LowPage";

		/// <summary>
		/// Constante de nom XMLde la propriété LDOCNAME.
		/// </summary>
		public const string LDocName = "LowDocument";

		#endregion // AssociateReport

		#region ReportExportTXT

		/// <summary>
		/// Constante de nom XMLde la propriété EXPORTTXTFILENAMEONCONDITION.
		/// </summary>
		public const string ReportExportTxtFileNameOnConditionTxt = "Export.FileName.Expression";

		/// <summary>
		/// Constante de nom XMLde la propriété EXPORTTXTFILENAMEONCONDITION.
		/// </summary>
		public const string ReportExportTxtFileNameOnConditionBin = "Export.FileName.ExprTree";

		#endregion // ReportExportTXT

		#region ReportExportXML

		/// <summary>
		/// Constante de nom XMLde la propriété EXPORTXMLFILENAMEONCONDITION.
		/// </summary>
		public const string ReportExportXmlFileNameOnConditionTxt = "Export.XMLFileName.Expression";

		/// <summary>
		/// Constante de nom XMLde la propriété EXPORTXMLFILENAMEONCONDITION.
		/// </summary>
		public const string ReportExportXmlFileNameOnConditionBin = "Export.XMLFileName.ExprTree";

		#endregion // ReportExportXML

		#region ReportRisEdition

		/// <summary>
		/// Constante de nom XMLde la propriété DISPLAYFIELD.
		/// </summary>
		public const string ReportDisplayField = "DisplayField";

		/// <summary>
		/// Constante de nom XMLde la propriété FIELDNAME.
		/// </summary>
		public const string FieldNameOnReport = "rgdfName";

		/// <summary>
		/// Constante de nom XMLde la propriété FIELDDISPLAYFORMAT.
		/// </summary>
		public const string FieldDisplayFormatOnReport = "rgdfDisplayFormat";

		#endregion // ReportRisEdition

		#region Structure

		/// <summary>
		/// Constante de nom XMLde la propriété DISPLAYHEIGHT.
		/// </summary>
		public const string TotalHeight = "ClientHeight";

		/// <summary>
		/// Constante de nom XMLde la propriété DISPLAYWIDTH.
		/// </summary>
		public const string TotalWidth = "ClientWidth";

		/// <summary>
		/// Constante de nom XMLde la propriété ORDER.
		/// </summary>
		public const string StructureOrder = "Option";

		#endregion // Structure

		#region DataTotal

		/// <summary>
		/// Constante de nom XMLde la propriété CUSTOMFIELD la propriété TOTALIZED CUSTOMFIELD custom field.
		/// </summary>
		public const string WeightedCustomField = "WeightedCustomField";

		/// <summary>
		/// Constante de nom XMLde la propriété RESETITERATION.
		/// </summary>
		public const string TotalResetOnIteration = "ResetIteration";

		/// <summary>
		/// Constante de nom XMLde la propriété RESETONCONDITION.
		/// </summary>
		public const string TotalResetOnConditionTxt = "ResetCondition.Expression";

		/// <summary>
		/// Constante de nom XMLde la propriété RESETONCONDITION.
		/// </summary>
		public const string TotalResetOnConditionBin = "ResetCondition.ExprTree";

		/// <summary>
		/// Constante de nom XMLde la propriété RESETONGROUP.
		/// </summary>
		public const string TotalResetOnGroup = "ResetGroup";

		/// <summary>
		/// Constante de nom XMLde la propriété UPDATEITERATION.
		/// </summary>
		public const string TotalUpdateOnIteration = "UpdateIteration";

		/// <summary>
		/// Constante de nom XMLde la propriété UPDATEONCONDITION.
		/// </summary>
		public const string TotalUpdateOnConditionTxt = "UpdateCondition.Expression";

		/// <summary>
		/// Constante de nom XMLde la propriété UPDATEONCONDITION.
		/// </summary>
		public const string TotalUpdateOnConditionBin = "UpdateCondition.ExprTree";

		#endregion // DataTotal

		#region DataCalcul

		/// <summary>
		/// Constante de nom XMLde la propriété FORMULA.
		/// </summary>
		public const string CalculFormulaTxt = "Formula.Expression";

		/// <summary>
		/// Constante de nom XMLde la propriété FORMULA.
		/// </summary>
		public const string CalculFormulaBin = "Formula.ExprTree";

		/// <summary>
		/// Constante de nom XMLde la propriété CALCULATEONCONDITION.
		/// </summary>
		public const string CalculUpdateOnConditionTxt = "CalculateCondition.Expression";

		/// <summary>
		/// Constante de nom XMLde la propriété CALCULATEONCONDITION.
		/// </summary>
		public const string CalculUpdateOnConditionBin = "CalculateCondition.ExprTree";

		#endregion // DataCalcul

		#region DataText

		/// <summary>
		/// Constante de nom XMLde la propriété TEXT.
		/// </summary>
		public const string ContentText = "Text";

		#endregion // GroupText

		#region DataGroup

		/// <summary>
		/// Constante de nom XMLde la propriété FILENAMEONCONDITION.
		/// </summary>
		public const string GroupOnFileNameTxt = "FileName.Expression";

		/// <summary>
		/// Constante de nom XMLde la propriété FILENAMEONCONDITION.
		/// </summary>
		public const string GroupOnFileNameBin = "FileName.ExprTree";

		#endregion // DataGroup

		#region InternalGraphic

		/// <summary>
		/// Constante de nom XMLde la propriété CHARTCONTROLNAME.
		/// </summary>
		public const string ChartControlName = "RGChartControl";

		#endregion // InternalGraphic

		#region GraphicSerie

		/// <summary>
		/// Constante de nom XMLde la propriété LABELTYPE.
		/// </summary>
		public const string ValueLabelType = "RGLabelValues.ValueType";

		/// <summary>
		/// Constante de nom XMLde la propriété LABELTYPE.
		/// </summary>
		public const string ValueXType = "RGXValues.ValueType";

		/// <summary>
		/// Constante de nom XMLde la propriété LABELTYPE.
		/// </summary>
		public const string ValueYType = "RGYValues.ValueType";

		/// <summary>
		/// Constante de nom XMLde la propriété FIELD.
		/// </summary>
		public const string InternalFieldOnValue = "rgvtCalTotField";

		/// <summary>
		/// Constante de nom XMLde la propriété LIST.
		/// </summary>
		public const string SomeFieldsOnValue = "rgvtListField";

		/// <summary>
		/// Constante de nom XMLde la propriété LABELBYITERATION.
		/// </summary>
		public const string ValueLabelByIteration = "RGLabelValues.IIAlias";

		/// <summary>
		/// Constante de nom XMLde la propriété VALUEBYITERATION.
		/// </summary>
		public const string ValueXByIteration = "RGXValues.IIAlias";

		/// <summary>
		/// Constante de nom XMLde la propriété VALUEBYITERATION.
		/// </summary>
		public const string ValueYByIteration = "RGYValues.IIAlias";

		/// <summary>
		/// Constante de nom XMLde la propriété LABELBYLIST.
		/// </summary>
		public const string ValueLabelByList = "RGLabelValues.CustomFieldList.Strings";

		/// <summary>
		/// Constante de nom XMLde la propriété LISTVALUEBYLIST.
		/// </summary>
		public const string ValueXByList = "RGXValues.CustomFieldList.Strings";

		/// <summary>
		/// Constante de nom XMLde la propriété LISTVALUEBYLIST.
		/// </summary>
		public const string ValueYByList = "RGYValues.CustomFieldList.Strings";

		#endregion // GraphicSerie

		/// <summary>
		/// Obtient ou définit les paramètres qui permettront de travailler
		/// </summary>
		public NativeReportMergerParameters ReportParameters
		{
			get;
			set;
		}

		#endregion // PublicFields

		#region AssemblyFields

		/// <summary>
		/// Mode Unit-Test
		/// </summary>
		internal bool _unitTestMode;

		#endregion // AssemblyFields

		#region PrivateFields

		/// <summary>
		/// La position des structures en vue de leur fusion.
		/// </summary>
		private readonly NativeStructuresUsages[] _orderedIndexStructure = new NativeStructuresUsages[]
																		   	{
																		   		NativeStructuresUsages.HigtDocument,
																		   		NativeStructuresUsages.HigtPage,
																		   		NativeStructuresUsages.LowPage,
																		   		NativeStructuresUsages.LowDocument,
																		   		NativeStructuresUsages.Body
																		   	};

		/// <summary>
		/// Dictionnaire des renommages de composants (locaux)
		/// </summary>
		private Dictionary<string, string> _componentsRenamed;

		/// <summary>
		/// Dictionnaire des renommages de composants (globaux)
		/// </summary>
		private Dictionary<string, string> _globalComponentsRenamed;

		/// <summary>
		/// Liste des champs référençés, te donc à conserver dans le rapport
		/// </summary>
		private Collection<string> _customFieldsLinked;

		#endregion // PrivateFields

		#region Constructor and Destructor

		/// <summary>
		/// Initializes a new instance of the <see cref="NativeReportMerger"/> class.
		/// </summary>
		public NativeReportMerger()
		{
			ReportParameters = new NativeReportMergerParameters();
			_globalComponentsRenamed = new Dictionary<string, string>();
			_componentsRenamed = new Dictionary<string, string>();
			_customFieldsLinked = new Collection<string>();
		}

		/// <summary>
		/// Provides the implementation for finalization.
		/// </summary>
		protected override void DisposeManagedResources()
		{
			ReportParameters = null;
		}

		#endregion // Constructor and Destructor

		#region Helpers

		/// <summary>
		/// Retourne un nom de composant qui n'existe pas encore.
		/// </summary>
		/// <param name="oldName">Le nom d'origine</param>
		/// <returns>Un nouveau nom de champ</returns>
		private string GetNewName(string oldName)
		{
			string newName = string.Empty;

			do
			{
				newName = string.Format(CultureInfo.InvariantCulture, "_O{0}", Guid.NewGuid().ToString(string.Empty, CultureInfo.InvariantCulture));

				// Toujours bon pour WinDev !!!
				newName = newName.ToUpperInvariant().Replace("-", "_");
			}
			while (_globalComponentsRenamed.ContainsKey(newName));

			_componentsRenamed.Add(oldName.ToUpperInvariant(), newName);
			return newName;
		}

		/// <summary>
		/// Rename tous les champs qui vont composer l'état (en désirant simuler une seule structure de sortie...)
		/// </summary>
		/// <param name="reportSourcePath">Le chemin vers l'état à renommer</param>
		/// <param name="reportResultPath">Le chemin de sauvegarde</param>
		public void RenameAllOnReport(string reportSourcePath, string reportResultPath)
		{
			using (FileStream reportSourceStream = new FileStream(reportSourcePath, FileMode.Open, FileAccess.Read))
			{
				using (FileStream reportResultStream = new FileStream(reportResultPath, FileMode.Create, FileAccess.ReadWrite))
				{
					RenameAllOnReport(reportSourceStream, reportResultStream);
				}
			}
		}

		/// <summary>
		/// Rename tous les champs qui vont composer l'état (en désirant simuler une seule structure de sortie...)
		/// </summary>
		/// <param name="reportSourceStream">Le flux de l'état à renommer</param>
		/// <param name="reportResultStream">Le flux de sauvegarde</param>
		public void RenameAllOnReport(Stream reportSourceStream, Stream reportResultStream)
		{
			reportSourceStream.Seek(0, SeekOrigin.Begin);
			reportResultStream.Seek(0, SeekOrigin.Begin);

			Dictionary<NativeStructuresUsages, NativeStructureSafedInfo> nativeStructureSafedInfos = GetStructures(reportSourceStream);
			NativeStructureSafedInfo nativeStructureSafedInfosBody = nativeStructureSafedInfos[NativeStructuresUsages.Body];

			// On recherche tous les composants pouvant être renomés
			_globalComponentsRenamed = new Dictionary<string, string>();
			_componentsRenamed = new Dictionary<string, string>();
			_customFieldsLinked = new Collection<string>();

			foreach (NativeStructureSafedInfo nativeStructureSafedInfo in nativeStructureSafedInfos.Values)
			{
				if (nativeStructureSafedInfo.StructureSafed.StructureUsage != NativeStructuresUsages.Body)
				{
					nativeStructureSafedInfo.ApplicationCustomFields = new Dictionary<string, NativeComponentInfo>(nativeStructureSafedInfosBody.ApplicationCustomFields);
					nativeStructureSafedInfo.InternalCustomFields = new Dictionary<string, NativeComponentInfo>(nativeStructureSafedInfosBody.InternalCustomFields);
				}

				RenameAllAndClearCustomFields(nativeStructureSafedInfo);

				if (nativeStructureSafedInfo.StructureSafed.StructureUsage != NativeStructuresUsages.Body)
				{
					nativeStructureSafedInfo.ApplicationCustomFields = new Dictionary<string, NativeComponentInfo>();
					nativeStructureSafedInfo.InternalCustomFields = new Dictionary<string, NativeComponentInfo>();
				}
			}

			UpdateRefToStructuresOnReport(nativeStructureSafedInfos);

			WriteReportMerged(nativeStructureSafedInfos, reportResultStream);
		}

		/// <summary>
		/// Met à jour les réferences à des composants de structure définies. 
		/// </summary>
		/// <param name="allNativeStructureSafedInfos">Liste de structures safed.</param>
		private static void UpdateRefToStructuresOnReport(Dictionary<NativeStructuresUsages, NativeStructureSafedInfo> allNativeStructureSafedInfos)
		{
			if (!allNativeStructureSafedInfos.ContainsKey(NativeStructuresUsages.Body))
			{
				throw new ArgumentException("The list must be contain the body.", "allNativeStructureSafedInfos");
			}

			// On recherche le corps
			NativeStructureSafedInfo bodyStructureSafedInfo = allNativeStructureSafedInfos[NativeStructuresUsages.Body];
			NativeComponentInfo formContainer = null;

			foreach (NativeComponentInfo component in bodyStructureSafedInfo.FormReportAndInterfaces)
			{
				if (component.ComponentType == ComponentIfmType.Report)
				{
					formContainer = component;
					break;
				}
			}

			if (formContainer != null)
			{
				foreach (NativeStructureSafedInfo allNativeStructureSafedInfo in allNativeStructureSafedInfos.Values)
				{
					switch (allNativeStructureSafedInfo.StructureSafed.StructureUsage)
					{
						case NativeStructuresUsages.HigtDocument:
							NativeComponentInfo.SetOrAndIdentValue(formContainer.ComponentValueProperties, HDocName, allNativeStructureSafedInfo.StructureSafed.ComponentName);
							break;
						case NativeStructuresUsages.HigtPage:
							NativeComponentInfo.SetOrAndIdentValue(formContainer.ComponentValueProperties, HpgName, allNativeStructureSafedInfo.StructureSafed.ComponentName);
							break;
						case NativeStructuresUsages.Body:
							NativeComponentInfo.SetOrAndIdentValue(formContainer.ComponentValueProperties, BodyName, allNativeStructureSafedInfo.StructureSafed.ComponentName);
							break;
						case NativeStructuresUsages.LowPage:
							NativeComponentInfo.SetOrAndIdentValue(formContainer.ComponentValueProperties, LpgName, allNativeStructureSafedInfo.StructureSafed.ComponentName);
							break;
						case NativeStructuresUsages.LowDocument:
							NativeComponentInfo.SetOrAndIdentValue(formContainer.ComponentValueProperties, LDocName, allNativeStructureSafedInfo.StructureSafed.ComponentName);
							break;
					}
				}

				foreach (NativeStructureSafedInfo allNativeStructureSafedInfo in allNativeStructureSafedInfos.Values)
				{
					foreach (NativeComponentInfo appFieldComponent in allNativeStructureSafedInfo.ApplicationCustomFields.Values)
					{
						if (appFieldComponent.ComponentValueProperties.ContainsKey(ParentReportName))
						{
							NativeComponentInfo.SetStringValue(appFieldComponent.ComponentValueProperties[ParentReportName], formContainer.ComponentName);
							UpdateRefOfReport(appFieldComponent.ChildrenComponent, formContainer);
						}
					}

					foreach (NativeComponentInfo formReportComponent in allNativeStructureSafedInfo.FormReportAndInterfaces)
					{
						if (formReportComponent.ComponentValueProperties.ContainsKey(ParentReportName))
						{
							NativeComponentInfo.SetStringValue(formReportComponent.ComponentValueProperties[ParentReportName], formContainer.ComponentName);
							UpdateRefOfReport(formReportComponent.ChildrenComponent, formContainer);
						}
					}

					foreach (NativeComponentInfo intFieldComponent in allNativeStructureSafedInfo.InternalCustomFields.Values)
					{
						if (intFieldComponent.ComponentValueProperties.ContainsKey(ParentReportName))
						{
							NativeComponentInfo.SetStringValue(intFieldComponent.ComponentValueProperties[ParentReportName], formContainer.ComponentName);
							UpdateRefOfReport(intFieldComponent.ChildrenComponent, formContainer);
						}
					}

					foreach (NativeComponentInfo lineShapeComponent in allNativeStructureSafedInfo.LinesAndShapes)
					{
						if (lineShapeComponent.ComponentValueProperties.ContainsKey(ParentReportName))
						{
							NativeComponentInfo.SetStringValue(lineShapeComponent.ComponentValueProperties[ParentReportName], formContainer.ComponentName);
							UpdateRefOfReport(lineShapeComponent.ChildrenComponent, formContainer);
						}
					}

					NativeComponentInfo.SetStringValue(allNativeStructureSafedInfo.StructureSafed.ComponentValueProperties[ParentReportName], formContainer.ComponentName);
					UpdateRefOfReport(allNativeStructureSafedInfo.StructureSafed.ChildrenComponent, formContainer);
				}
			}
		}

		/// <summary>
		/// Met à jour les références sur le rapport
		/// </summary>
		/// <param name="childrenComponents">Les composants à mettre à jour</param>
		/// <param name="reportComponent">Le composant le rapport</param>
		private static void UpdateRefOfReport(Collection<NativeComponentInfo> childrenComponents, NativeComponentInfo reportComponent)
		{
			if (childrenComponents == null || childrenComponents.Count == 0 || reportComponent == null)
			{
				return;
			}

			foreach (NativeComponentInfo childrenComponent in childrenComponents)
			{
				if (childrenComponent.ComponentValueProperties.ContainsKey(ParentReportName))
				{
					NativeComponentInfo.SetStringValue(childrenComponent.ComponentValueProperties[ParentReportName], reportComponent.ComponentName);
					UpdateRefOfReport(childrenComponent.ChildrenComponent, reportComponent);
				}
			}
		}

		/// <summary>
		/// Permet, à partir d'un fichier Report passé en paramètre, de concatener les 5 structures de sortie en une seule.
		/// </summary>
		/// <param name="reportResultPath">L'état de sortie.</param>
		public void Execute(string reportResultPath)
		{
			using (FileStream reportResultStream = new FileStream(reportResultPath, FileMode.Create, FileAccess.ReadWrite))
			{
				// Façon simple à savoir que rpt est vide
				reportResultStream.SetLength(1);
				Execute(reportResultStream);
			}
		}

		/// <summary>
		/// Permet, à partir d'un fichier Report passé en paramètre, de concatener les 5 structures de sortie en une seule.
		/// </summary>
		/// <param name="reportResultStream">Le flux de l'état de sortie.</param>
		public void Execute(Stream reportResultStream)
		{
			// On vérifie que les paramètres sont corrects au cas où :)
			if (!ControlParameters(ReportParameters))
			{
				throw new ReportingDataException("Une fusion nécessite un paramétrage correct");
			}

			// Toutes les structures principales de l'état
			Dictionary<NativeStructuresUsages, NativeStructureSafedInfo> allNativeStructureSafedInfos = new Dictionary<NativeStructuresUsages, NativeStructureSafedInfo>();

			// Il faut une structure de travail en particulier à cause des 2 structures de corps...
			Stream currentTempStream = null;
			string currentTempUrl = null;
			NativeStructuresUsages bodyUsage = NativeStructuresUsages.Body;

			// On rajoute les structures perticulières en étant dans l'ordre...
			foreach (NativeStructuresUsages orderedDescription in _orderedIndexStructure)
			{
				NativeStructuresUsages currentDescription = orderedDescription;

				if (ReportParameters.ByStream)
				{
					currentTempStream = ReportParameters.Streams[currentDescription];
				}
				else
				{
					currentTempUrl = ReportParameters.Paths[currentDescription];
					if (!string.IsNullOrEmpty(currentTempUrl))
					{
						currentTempStream = new FileStream(currentTempUrl, FileMode.Open, FileAccess.Read);
					}
				}

				try
				{
					// la structure existe... sinon pas de fusion à faire.
					if (currentTempStream != null)
					{
						currentTempStream.Seek(0, SeekOrigin.Begin);
						if (currentDescription == (NativeStructuresUsages.HigtDocument
							| NativeStructuresUsages.HigtPage
							| NativeStructuresUsages.Body
							| NativeStructuresUsages.LowPage
							| NativeStructuresUsages.LowDocument))
						{
							StreamHelper.CopyStream(currentTempStream, reportResultStream);
							return;
						}

						// On vient le flux (seulement si la structure est définie)			
						NativeStructureSafedInfo valueTempStructureSafedInfo = null;
						if (currentDescription == NativeStructuresUsages.Body)
						{
							valueTempStructureSafedInfo = GetStructureLigthened(currentTempStream, bodyUsage);
						}
						else
						{
							valueTempStructureSafedInfo = GetStructureLigthened(currentTempStream, currentDescription);
						}

						if (valueTempStructureSafedInfo != null && valueTempStructureSafedInfo.StructureSafed != null)
						{
							if (currentDescription == NativeStructuresUsages.Body)
							{
								if (valueTempStructureSafedInfo.HighDoc != null)
								{
									allNativeStructureSafedInfos.Add(NativeStructuresUsages.HigtDocument, valueTempStructureSafedInfo.HighDoc);
								}

								if (valueTempStructureSafedInfo.HighPage != null)
								{
									allNativeStructureSafedInfos.Add(NativeStructuresUsages.HigtPage, valueTempStructureSafedInfo.HighPage);
								}

								if (valueTempStructureSafedInfo.LowPage != null)
								{
									allNativeStructureSafedInfos.Add(NativeStructuresUsages.LowPage, valueTempStructureSafedInfo.LowPage);
								}

								if (valueTempStructureSafedInfo.LowDoc != null)
								{
									allNativeStructureSafedInfos.Add(NativeStructuresUsages.LowDocument, valueTempStructureSafedInfo.LowDoc);
								}
							}

							allNativeStructureSafedInfos.Add(currentDescription, valueTempStructureSafedInfo);
						}
						else if (currentDescription == NativeStructuresUsages.Body && valueTempStructureSafedInfo.FormType == ReportDesignType.WordProcessing)
						{
							currentTempStream.Seek(0, SeekOrigin.Begin);
							StreamHelper.CopyStream(currentTempStream, reportResultStream);
							return;
						}
					}
					else
					{
						if (currentDescription != NativeStructuresUsages.Body
							&& currentDescription != NativeStructuresUsages.None)
						{
							bodyUsage |= currentDescription;
						}
					}
				}
				finally
				{
					// Le flux temporaire doit être libéré maintenant. Sauf pour les flux passés, pour les paths on force la libération à cause du FileStream pas libéré sinon
					if (!ReportParameters.ByStream && currentTempStream != null)
					{
						currentTempStream.Dispose();
					}

					currentTempStream = null;
				}
			}

			// On renomme tout, et on supprime les ref aux autres états...
			// On recherche tous les composants pouvant être renomés
			_globalComponentsRenamed = new Dictionary<string, string>();

			foreach (NativeStructureSafedInfo nativeStructureSafedInfo in allNativeStructureSafedInfos.Values)
			{
				_componentsRenamed = new Dictionary<string, string>();
				_customFieldsLinked = new Collection<string>();

				if (nativeStructureSafedInfo.StructureSafed.StructureUsage != NativeStructuresUsages.Body && !nativeStructureSafedInfo.SavedFromBodyReport)
				{
					RenameAllAndClearCustomFields(nativeStructureSafedInfo);
				}
				else
				{
					// On met à jour les longueurs de champ de type alphanum
					if (nativeStructureSafedInfo.InternalCustomFields.Count > 0)
					{
						UpdateSizeOfAlphaField(nativeStructureSafedInfo, null);
					}

					DeleteDuplicateFields(nativeStructureSafedInfo);
				}
			}

			// On parcourt les structures avant écriture afin de mettre à jour les références aux autres éléments
			UpdateRefToStructuresOnReport(allNativeStructureSafedInfos);

			// On parcourt les structures avant écriture afin d'ajuster les positions verticales
			UpdatePositionsOfStructures(allNativeStructureSafedInfos);

			// Ecrit le rapport
			WriteReportMerged(allNativeStructureSafedInfos, reportResultStream);

			// On flush le buffer
			reportResultStream.Flush();
		}

		/// <summary>
		/// Met à jour la position verticales des structures.
		/// </summary>
		/// <param name="nativeStructureSafedInfos">La liste des structures à mettre à jour.</param>
		private static void UpdatePositionsOfStructures(Dictionary<NativeStructuresUsages, NativeStructureSafedInfo> nativeStructureSafedInfos)
		{
			int currentGlobalTopPosition = 0;

			// On calcul la taille de l'ensemble des structures
			// Servira à dimensionner le corps suivant la taille maxi des 4 autres structures
			int allStructureHeight = 0;
			bool intTempHeadOrder = true;
			int maxStructureWidth = 0;

			NativeStructureSafedInfo structureSafedInfoOfHighDocument = null;
			NativeStructureSafedInfo structureSafedInfoOfHighPage = null;
			NativeStructureSafedInfo structureSafedInfoOfHeader = null;
			NativeStructureSafedInfo structureSafedInfoOfFooter = null;

			// Signe les headers
			if (nativeStructureSafedInfos.ContainsKey(NativeStructuresUsages.HigtDocument))
			{
				structureSafedInfoOfHighDocument = nativeStructureSafedInfos[NativeStructuresUsages.HigtDocument];
				maxStructureWidth = structureSafedInfoOfHighDocument.StructureSafed.Width;

				if (nativeStructureSafedInfos.ContainsKey(NativeStructuresUsages.HigtPage))
				{
					structureSafedInfoOfHighPage = nativeStructureSafedInfos[NativeStructuresUsages.HigtPage];
					if (structureSafedInfoOfHighPage.StructureSafed.Width > maxStructureWidth)
					{
						maxStructureWidth = structureSafedInfoOfHighPage.StructureSafed.Width;
					}

					if (structureSafedInfoOfHighDocument.StructureSafed.ComponentValueProperties.ContainsKey(StructureOrder))
					{
						intTempHeadOrder = NativeComponentInfo.GetBoolValue(structureSafedInfoOfHighDocument.StructureSafed.ComponentValueProperties[StructureOrder]);
					}

					if (intTempHeadOrder)
					{
						structureSafedInfoOfHeader = structureSafedInfoOfHighDocument;
						structureSafedInfoOfFooter = structureSafedInfoOfHighPage;
					}
					else
					{
						structureSafedInfoOfHeader = structureSafedInfoOfHighPage;
						structureSafedInfoOfFooter = structureSafedInfoOfHighDocument;
					}
				}
				else
				{
					structureSafedInfoOfHeader = structureSafedInfoOfHighDocument;
				}
			}
			else if (nativeStructureSafedInfos.ContainsKey(NativeStructuresUsages.HigtPage))
			{
				structureSafedInfoOfHighPage = nativeStructureSafedInfos[NativeStructuresUsages.HigtPage];
				maxStructureWidth = structureSafedInfoOfHighPage.StructureSafed.Width;
				structureSafedInfoOfHeader = structureSafedInfoOfHighPage;
			}

			if (structureSafedInfoOfHeader != null)
			{
				// On calcule la position verticales du corpsont les structures et les composant du corps
				NativeComponentInfo.SetIntegerValue(
					structureSafedInfoOfHeader.StructureSafed.ComponentValueProperties[TopPosition],
					currentGlobalTopPosition);

				currentGlobalTopPosition += NativeComponentInfo.GetIntegerValue(structureSafedInfoOfHeader.StructureSafed.ComponentValueProperties[Height]);
				allStructureHeight += structureSafedInfoOfHeader.StructureSafed.Height;
			}

			if (structureSafedInfoOfFooter != null)
			{
				NativeComponentInfo.SetIntegerValue(
					structureSafedInfoOfFooter.StructureSafed.ComponentValueProperties[TopPosition],
					currentGlobalTopPosition);

				currentGlobalTopPosition += NativeComponentInfo.GetIntegerValue(structureSafedInfoOfFooter.StructureSafed.ComponentValueProperties[Height]);
				allStructureHeight += structureSafedInfoOfFooter.StructureSafed.Height;
			}

			// on positionne le corps 
			NativeStructureSafedInfo structureSafedInfoOfBody = nativeStructureSafedInfos[NativeStructuresUsages.Body];
			if (structureSafedInfoOfBody.StructureSafed.Width > maxStructureWidth)
			{
				maxStructureWidth = structureSafedInfoOfBody.StructureSafed.Width;
			}

			// On calcule la position verticales du corps
			NativeComponentInfo.SetIntegerValue(
				structureSafedInfoOfBody.StructureSafed.ComponentValueProperties[TopPosition],
				currentGlobalTopPosition);

			currentGlobalTopPosition += NativeComponentInfo.GetIntegerValue(structureSafedInfoOfBody.StructureSafed.ComponentValueProperties[Height]);
			allStructureHeight += structureSafedInfoOfBody.StructureSafed.Height;

			// Signe les footers
			NativeStructureSafedInfo structureSafedInfoOfLowDocument = null;
			NativeStructureSafedInfo structureSafedInfoOfLowPage = null;
			NativeStructureSafedInfo structureSafedInfoOfFoot = null;
			structureSafedInfoOfFooter = null;

			if (nativeStructureSafedInfos.ContainsKey(NativeStructuresUsages.LowDocument))
			{
				structureSafedInfoOfLowDocument = nativeStructureSafedInfos[NativeStructuresUsages.LowDocument];
				if (structureSafedInfoOfLowDocument.StructureSafed.Width > maxStructureWidth)
				{
					maxStructureWidth = structureSafedInfoOfLowDocument.StructureSafed.Width;
				}

				if (nativeStructureSafedInfos.ContainsKey(NativeStructuresUsages.LowPage))
				{
					structureSafedInfoOfLowPage = nativeStructureSafedInfos[NativeStructuresUsages.LowPage];
					if (structureSafedInfoOfLowPage.StructureSafed.Width > maxStructureWidth)
					{
						maxStructureWidth = structureSafedInfoOfLowPage.StructureSafed.Width;
					}

					// Ordre à l'envers pour footers
					intTempHeadOrder = false;
					if (structureSafedInfoOfLowDocument.StructureSafed.ComponentValueProperties.ContainsKey(StructureOrder))
					{
						intTempHeadOrder = !NativeComponentInfo.GetBoolValue(structureSafedInfoOfLowDocument.StructureSafed.ComponentValueProperties[StructureOrder]);
					}

					if (intTempHeadOrder)
					{
						structureSafedInfoOfFoot = structureSafedInfoOfLowDocument;
						structureSafedInfoOfFooter = structureSafedInfoOfLowPage;
					}
					else
					{
						structureSafedInfoOfFoot = structureSafedInfoOfLowPage;
						structureSafedInfoOfFooter = structureSafedInfoOfLowDocument;
					}
				}
				else
				{
					structureSafedInfoOfFoot = structureSafedInfoOfLowDocument;
				}
			}
			else if (nativeStructureSafedInfos.ContainsKey(NativeStructuresUsages.LowPage))
			{
				structureSafedInfoOfLowPage = nativeStructureSafedInfos[NativeStructuresUsages.LowPage];
				if (structureSafedInfoOfLowPage.StructureSafed.Width > maxStructureWidth)
				{
					maxStructureWidth = structureSafedInfoOfLowPage.StructureSafed.Width;
				}

				structureSafedInfoOfFoot = structureSafedInfoOfLowPage;
			}

			if (structureSafedInfoOfFoot != null)
			{
				// On calcule la position verticales du corpsont les structures et les composant du corps
				NativeComponentInfo.SetIntegerValue(
					structureSafedInfoOfFoot.StructureSafed.ComponentValueProperties[TopPosition],
					currentGlobalTopPosition);

				currentGlobalTopPosition += NativeComponentInfo.GetIntegerValue(structureSafedInfoOfFoot.StructureSafed.ComponentValueProperties[Height]);
				allStructureHeight += structureSafedInfoOfFoot.StructureSafed.Height;
			}

			if (structureSafedInfoOfFooter != null)
			{
				NativeComponentInfo.SetIntegerValue(
					structureSafedInfoOfFooter.StructureSafed.ComponentValueProperties[TopPosition],
					currentGlobalTopPosition);

				allStructureHeight += structureSafedInfoOfFooter.StructureSafed.Height;
			}

			// Il faut mettre à jour la taille de tous les composants
			if (structureSafedInfoOfHighDocument != null)
			{
				NativeComponentInfo.SetIntegerValue(
					structureSafedInfoOfHighDocument.StructureSafed.ComponentValueProperties[Width],
					maxStructureWidth);

				UpdateLinesAndShapeOfStructure(structureSafedInfoOfHighDocument);
			}

			if (structureSafedInfoOfHighPage != null)
			{
				NativeComponentInfo.SetIntegerValue(
					structureSafedInfoOfHighPage.StructureSafed.ComponentValueProperties[Width],
					maxStructureWidth);

				UpdateLinesAndShapeOfStructure(structureSafedInfoOfHighPage);
			}

			if (structureSafedInfoOfBody != null)
			{
				NativeComponentInfo.SetIntegerValue(
					structureSafedInfoOfBody.StructureSafed.ComponentValueProperties[Width],
					maxStructureWidth);

				UpdateLinesAndShapeOfStructure(structureSafedInfoOfBody);

				foreach (NativeComponentInfo component in structureSafedInfoOfBody.FormReportAndInterfaces)
				{
					if (component.ComponentType == ComponentIfmType.Form)
					{
						NativeComponentInfo.SetOrAndIntegerValue(component.ComponentValueProperties, TotalHeight, allStructureHeight);
						NativeComponentInfo.SetOrAndIntegerValue(component.ComponentValueProperties, TotalWidth, maxStructureWidth);
					}
				}
			}

			if (structureSafedInfoOfLowPage != null)
			{
				NativeComponentInfo.SetIntegerValue(
					structureSafedInfoOfLowPage.StructureSafed.ComponentValueProperties[Width],
					maxStructureWidth);

				UpdateLinesAndShapeOfStructure(structureSafedInfoOfLowPage);
			}

			if (structureSafedInfoOfLowDocument != null)
			{
				NativeComponentInfo.SetIntegerValue(
					structureSafedInfoOfLowDocument.StructureSafed.ComponentValueProperties[Width],
					maxStructureWidth);

				UpdateLinesAndShapeOfStructure(structureSafedInfoOfLowDocument);
			}
		}

		/// <summary>
		/// Met à jour les lignes et les shapes de la structure.
		/// </summary>
		/// <param name="structureSafedInfo">Les structure safe à metre à jour.</param>
		private static void UpdateLinesAndShapeOfStructure(NativeStructureSafedInfo structureSafedInfo)
		{
			int currentGlobalTopPosition = NativeComponentInfo.GetIntegerValue(structureSafedInfo.StructureSafed.ComponentValueProperties[TopPosition]);

			int offset = structureSafedInfo.StructureSafed.RelativeTopPosition - currentGlobalTopPosition;
			foreach (NativeComponentInfo lineOrShape in structureSafedInfo.LinesAndShapes)
			{
				NativeComponentInfo.SetIntegerValue(lineOrShape.ComponentValueProperties[TopPosition], lineOrShape.RelativeTopPosition - offset);
			}
		}

		/// <summary>
		/// Ecrit le rapport après le lancement d'une fusion.
		/// </summary>
		/// <param name="nativeStructureSafedInfos">Les informations de structures principales de l'état.</param>
		/// <param name="reportResultStream">Le flux de sortie fait par la fusion.</param>
		private static void WriteReportMerged(Dictionary<NativeStructuresUsages, NativeStructureSafedInfo> nativeStructureSafedInfos, Stream reportResultStream)
		{
			reportResultStream.Seek(0, SeekOrigin.Begin);
			reportResultStream.SetLength(0);

			if (nativeStructureSafedInfos[NativeStructuresUsages.Body].FormType == ReportDesignType.WordProcessing)
			{
				return;
			}

			using (NativeReportWriter nativeReportWriter = new NativeReportWriter(reportResultStream))
			{
				if (nativeStructureSafedInfos[NativeStructuresUsages.Body].FormReportAndInterfaces.Count > 0)
				{
					WriteComponent(nativeReportWriter, nativeStructureSafedInfos[NativeStructuresUsages.Body].FormReportAndInterfaces[0], 1);
				}

				// On écrit les lignes et les shapes
				foreach (NativeStructureSafedInfo structureSafedInfo in nativeStructureSafedInfos.Values)
				{
					foreach (NativeComponentInfo lineOrShape in structureSafedInfo.LinesAndShapes)
					{
						WriteComponent(nativeReportWriter, lineOrShape);
					}
				}

				// On écrit les structures
				foreach (NativeStructureSafedInfo structureSafedInfo in nativeStructureSafedInfos.Values)
				{
					WriteComponent(nativeReportWriter, structureSafedInfo.StructureSafed);
				}

				if (nativeStructureSafedInfos[NativeStructuresUsages.Body].FormReportAndInterfaces.Count > 1)
				{
					WriteComponent(nativeReportWriter, nativeStructureSafedInfos[NativeStructuresUsages.Body].FormReportAndInterfaces[1]);
				}

				if (nativeStructureSafedInfos[NativeStructuresUsages.Body].FormReportAndInterfaces.Count > 2)
				{
					WriteComponent(nativeReportWriter, nativeStructureSafedInfos[NativeStructuresUsages.Body].FormReportAndInterfaces[2]);
				}

				if (nativeStructureSafedInfos[NativeStructuresUsages.Body].FormReportAndInterfaces.Count > 3)
				{
					WriteComponent(nativeReportWriter, nativeStructureSafedInfos[NativeStructuresUsages.Body].FormReportAndInterfaces[3]);
				}

				foreach (NativeStructureSafedInfo structureSafedInfo in nativeStructureSafedInfos.Values)
				{
					foreach (NativeComponentInfo appCustomField in structureSafedInfo.ApplicationCustomFields.Values)
					{
						WriteComponent(nativeReportWriter, appCustomField);
					}

					foreach (NativeComponentInfo intCustomField in structureSafedInfo.InternalCustomFields.Values)
					{
						WriteComponent(nativeReportWriter, intCustomField);
					}
				}
			}
		}

		/// <summary>
		/// Ecrit un composant.
		/// </summary>
		/// <param name="nativeReportWriter">Le writer pour les états.</param>
		/// <param name="nativeComponentInfo">Les informations du composant à écrire.</param>
		/// <returns>Si le composant a été écrit (true) ou pas (false).</returns>
		private static bool WriteComponent(NativeReportWriter nativeReportWriter, NativeComponentInfo nativeComponentInfo)
		{
			return WriteComponent(nativeReportWriter, nativeComponentInfo, 2);
		}

		/// <summary>
		/// Ecrit un composant.
		/// </summary>
		/// <param name="nativeReportWriter">Le writer pour les états.</param>
		/// <param name="nativeComponentInfo">Les informations du composant à écrire.</param>
		/// <param name="componentNodeLevel">Le niveau du composant.</param>
		/// <returns>Si le composant a été écrit (true) ou pas (false).</returns>
		private static bool WriteComponent(NativeReportWriter nativeReportWriter, NativeComponentInfo nativeComponentInfo, int componentNodeLevel)
		{
			nativeReportWriter.Component = new NativeReportComponent(nativeComponentInfo.ComponentName, nativeComponentInfo.ComponentTypeAsString);
			nativeReportWriter.ComponentNodeLevel = componentNodeLevel;
			nativeReportWriter.ComponentProperties = new Dictionary<string, ComponentValue>(nativeComponentInfo.ComponentValueProperties);
			bool result = nativeReportWriter.WriteNextComponent();

			// On rammène les sous composants...
			if (result)
			{
				foreach (NativeComponentInfo child in nativeComponentInfo.ChildrenComponent)
				{
					result &= WriteComponent(nativeReportWriter, child, componentNodeLevel + 1);
					if (!result)
					{
						break;
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Retourne la liste d'informations sur les structures du state-flux passé en paramètre.
		/// </summary>
		/// <param name="itemStructureStream">Le flux du rapport</param>
		/// <returns>Toutes les structures du rapport</returns>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private static Dictionary<NativeStructuresUsages, NativeStructureSafedInfo> GetStructures(Stream itemStructureStream)
		{
			if (itemStructureStream == null)
			{
				throw new ArgumentNullException("itemStructureStream", "Sans flux, la structure recherchée ne peut être extraite.");
			}

			// La liste des structures trouvées
			Dictionary<NativeStructuresUsages, NativeStructureSafedInfo> sortedStructureSafedInfoResult = new Dictionary<NativeStructuresUsages, NativeStructureSafedInfo>();
			Collection<NativeStructureSafedInfo> allStructures = new Collection<NativeStructureSafedInfo>();
			NativeStructureSafedInfo nativeStructureSafedInfo = new NativeStructureSafedInfo();
			NativeStructureSafedInfo tempBodyNativeStructureSafedInfo = null;

			// On lit les infos du flux 
			NativeReportReader readReport = new NativeReportReader(itemStructureStream);

			// dans le cas d'une structure, on garde une référence dessus pour d'autres informations d'autres state
			NativeComponentInfo currentStructure = null;

			// récupération du premier composant de structure
			NativeComponentInfo currentInternalComponent = null;

			// On vérifie la profondeur actuelle, si elle est en deça de la structure en cours, on relit le composant directement.
			int currentReportComponentDepthLevel = 0;

			// Parcour du flux
			while (readReport.ReadNextComponent())
			{
				if (readReport.Component == null)
				{
					continue;
				}

				while (currentStructure != null && currentReportComponentDepthLevel >= readReport.ContainerCount)
				{
					currentReportComponentDepthLevel--;
					currentStructure = currentStructure.ComponentParent;
				}

				// On note la profondeur actuelle du composant...
				currentReportComponentDepthLevel = readReport.ContainerCount;

				if (readReport.Component.Type == ComponentIfmType.Form)
				{
					// Composant principal de l'état...
					NativeComponentInfo nativeComponentInfo = new NativeComponentInfo(readReport.Component, readReport.ComponentValueProperties);
					nativeComponentInfo.ChangeParentComponent(null);
					nativeStructureSafedInfo.FormReportAndInterfaces.Add(nativeComponentInfo);
				}
				else if (readReport.Component.Type == ComponentIfmType.Line ||
					   readReport.Component.Type == ComponentIfmType.Shape ||
					   readReport.Component.Type == ComponentIfmType.ConditionShape)
				{
					// Ligne ou Shape...
					NativeComponentInfo nativeComponentInfo = new NativeComponentInfo(readReport.Component, readReport.ComponentValueProperties);
					nativeComponentInfo.ChangeParentComponent(null);
					nativeStructureSafedInfo.LinesAndShapes.Add(nativeComponentInfo);
				}
				else if (readReport.Component.Type == ComponentIfmType.Structure)
				{
					// Structure...
					NativeStructureInfo nativeStructureInfo = new NativeStructureInfo(readReport.Component, readReport.ComponentValueProperties);
					nativeStructureInfo.ChangeParentComponent(null);

					// On lance le refont de la structure
					tempBodyNativeStructureSafedInfo = new NativeStructureSafedInfo();
					tempBodyNativeStructureSafedInfo.StructureSafed = nativeStructureInfo;
					allStructures.Add(tempBodyNativeStructureSafedInfo);
					currentStructure = nativeStructureInfo;
				}
				else if (readReport.Component.Type == ComponentIfmType.WPBody)
				{
					currentInternalComponent = new NativeComponentInfo(readReport.Component, readReport.ComponentValueProperties);
					currentInternalComponent.ChangeParentComponent(null);
					nativeStructureSafedInfo.FormReportAndInterfaces.Add(currentInternalComponent);
					nativeStructureSafedInfo.FormType = ReportDesignType.WordProcessing;
				}
				else if (readReport.Component.Type == ComponentIfmType.WPControl)
				{
					NativeComponentInfo nativeComponentInfo = new NativeComponentInfo(readReport.Component, readReport.ComponentValueProperties);
					nativeComponentInfo.ChangeParentComponent(currentInternalComponent);
					nativeStructureSafedInfo.FormReportAndInterfaces.Add(nativeComponentInfo);
				}
				else if (readReport.Component.Type == ComponentIfmType.Report)
				{
					// Composant principal de l'état...
					currentStructure = null;

					NativeComponentInfo nativeComponentInfo = new NativeComponentInfo(readReport.Component, readReport.ComponentValueProperties);
					nativeComponentInfo.ChangeParentComponent(null);
					nativeStructureSafedInfo.FormReportAndInterfaces.Add(nativeComponentInfo);

					LocateStructures(nativeComponentInfo, allStructures, sortedStructureSafedInfoResult, nativeStructureSafedInfo);
				}
				else if (readReport.Component.Type == ComponentIfmType.IDesign || readReport.Component.Type == ComponentIfmType.IGenerate)
				{
					currentStructure = null;

					// Composant d'interface...
					NativeComponentInfo nativeComponentInfo = new NativeComponentInfo(readReport.Component, readReport.ComponentValueProperties);
					nativeComponentInfo.ChangeParentComponent(null);
					nativeStructureSafedInfo.FormReportAndInterfaces.Add(nativeComponentInfo);
				}
				else if (currentStructure != null)
				{
					// enfant de structure...
					NativeComponentInfo nativeComponentInfo = new NativeComponentInfo(readReport.Component, readReport.ComponentValueProperties);
					nativeComponentInfo.ChangeParentComponent(currentStructure);
					currentStructure = nativeComponentInfo;
				}
				else
				{
					// Tous le reste c'est du code windev et de l'interne
					NativeComponentInfo nativeComponentInfo = new NativeComponentInfo(readReport.Component, readReport.ComponentValueProperties);
					nativeComponentInfo.ChangeParentComponent(null);

					string nativeComponentInfoName = nativeComponentInfo.ComponentName.ToUpperInvariant();
					nativeStructureSafedInfo.InternalCustomFields.Add(nativeComponentInfoName, nativeComponentInfo);

					if (nativeComponentInfo.ComponentValueProperties.ContainsKey(ApplicationName))
					{
						nativeComponentInfoName = NativeComponentInfo.GetStringValue(nativeComponentInfo.ComponentValueProperties[ApplicationName]).ToUpperInvariant();
						if (nativeComponentInfo.ComponentValueProperties.ContainsKey(IterationNameOnField))
						{
							nativeComponentInfoName = string.Format(CultureInfo.InvariantCulture, "{0}.{1}", 
								NativeComponentInfo.GetStringValue(nativeComponentInfo.ComponentValueProperties[IterationNameOnField]).ToUpperInvariant(), 
								nativeComponentInfoName);
						}

						if (!nativeStructureSafedInfo.ApplicationCustomFields.ContainsKey(nativeComponentInfoName))
						{
							nativeStructureSafedInfo.ApplicationCustomFields.Add(nativeComponentInfoName, nativeComponentInfo);
						}
					}
				}
			}

			return sortedStructureSafedInfoResult;
		}

		/// <summary>
		/// Recherche, au sein du report, les structures explicites.
		/// </summary>
		/// <param name="reportComponant">Le composant [ENTETE] du state.</param>
		/// <param name="allStructures">Les structures lues dans le report.</param>
		/// <param name="sortedStructureSafedInfoResult">résultat de l'analyse.</param>
		/// <param name="reportStructureSafedInfo">Les composants lus hors des structures, repris par le corps.</param>
		/// <returns>La structure de corps de l'état si définie ou sinon null.</returns>
		[SuppressMessage("Microsoft.Globalization", "CA1309:UseOrdinalStringComparison", MessageId = "System.String.Equals(System.String,System.StringComparison)")]
		private static NativeStructureSafedInfo LocateStructures(NativeComponentInfo reportComponant, Collection<NativeStructureSafedInfo> allStructures, Dictionary<NativeStructuresUsages, NativeStructureSafedInfo> sortedStructureSafedInfoResult, NativeStructureSafedInfo reportStructureSafedInfo)
		{
			NativeStructureSafedInfo bodyStructureSafedInfo = null;
			string currentReportName = string.Empty;

			if (reportComponant.ComponentValueProperties.ContainsKey(HDocName))
			{
				currentReportName = reportComponant.ComponentValueProperties[HDocName].Value as string;
				foreach (NativeStructureSafedInfo itemReportSafed in allStructures)
				{
					if (itemReportSafed.StructureSafed.ComponentName.Equals(currentReportName, StringComparison.InvariantCultureIgnoreCase))
					{
						itemReportSafed.StructureSafed.StructureUsage = NativeStructuresUsages.HigtDocument;
						sortedStructureSafedInfoResult.Add(NativeStructuresUsages.HigtDocument, itemReportSafed);
						break;
					}
				}
			}

			if (reportComponant.ComponentValueProperties.ContainsKey(HpgName))
			{
				currentReportName = reportComponant.ComponentValueProperties[HpgName].Value as string;
				foreach (NativeStructureSafedInfo itemReportSafed in allStructures)
				{
					if (itemReportSafed.StructureSafed.ComponentName.Equals(currentReportName, StringComparison.InvariantCultureIgnoreCase))
					{
						itemReportSafed.StructureSafed.StructureUsage = NativeStructuresUsages.HigtPage;
						sortedStructureSafedInfoResult.Add(NativeStructuresUsages.HigtPage, itemReportSafed);
						break;
					}
				}
			}

			if (reportComponant.ComponentValueProperties.ContainsKey(BodyName))
			{
				currentReportName = reportComponant.ComponentValueProperties[BodyName].Value as string;
				foreach (NativeStructureSafedInfo itemReportSafed in allStructures)
				{
					if (itemReportSafed.StructureSafed.ComponentName.Equals(currentReportName, StringComparison.InvariantCultureIgnoreCase))
					{
						itemReportSafed.StructureSafed.StructureUsage = NativeStructuresUsages.Body;

						sortedStructureSafedInfoResult.Add(NativeStructuresUsages.Body, itemReportSafed);
						itemReportSafed.ApplicationCustomFields = reportStructureSafedInfo.ApplicationCustomFields;
						itemReportSafed.InternalCustomFields = reportStructureSafedInfo.InternalCustomFields;
						itemReportSafed.FormReportAndInterfaces = reportStructureSafedInfo.FormReportAndInterfaces;
						itemReportSafed.LinesAndShapes = reportStructureSafedInfo.LinesAndShapes;
						bodyStructureSafedInfo = itemReportSafed;

						break;
					}
				}
			}

			if (reportComponant.ComponentValueProperties.ContainsKey(LpgName))
			{
				currentReportName = reportComponant.ComponentValueProperties[LpgName].Value as string;
				foreach (NativeStructureSafedInfo itemReportSafed in allStructures)
				{
					if (itemReportSafed.StructureSafed.ComponentName.Equals(currentReportName, StringComparison.InvariantCultureIgnoreCase))
					{
						itemReportSafed.StructureSafed.StructureUsage = NativeStructuresUsages.LowPage;
						sortedStructureSafedInfoResult.Add(NativeStructuresUsages.LowPage, itemReportSafed);
						break;
					}
				}
			}

			if (reportComponant.ComponentValueProperties.ContainsKey(LDocName))
			{
				currentReportName = reportComponant.ComponentValueProperties[LDocName].Value as string;
				foreach (NativeStructureSafedInfo itemReportSafed in allStructures)
				{
					if (itemReportSafed.StructureSafed.ComponentName.Equals(currentReportName, StringComparison.InvariantCultureIgnoreCase))
					{
						itemReportSafed.StructureSafed.StructureUsage = NativeStructuresUsages.LowDocument;
						sortedStructureSafedInfoResult.Add(NativeStructuresUsages.LowDocument, itemReportSafed);
						break;
					}
				}
			}

			return bodyStructureSafedInfo;
		}

		/// <summary>
		/// Retourne la liste des structures allégées du state-flux passé en paramètre.
		/// </summary>
		/// <param name="itemStructureStream">Le flux du rapport</param>
		/// <param name="structureUsage">The report's structure usage in which the current report's structure will be inserted</param>
		/// <returns>Toutes les structures du rapport</returns>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private static NativeStructureSafedInfo GetStructureLigthened(Stream itemStructureStream, NativeStructuresUsages structureUsage)
		{
			if (itemStructureStream == null)
			{
				throw new ArgumentNullException("itemStructureStream", "Sans flux, la structure recherchée ne peut être extraite.");
			}

			// On lit les infos du flux 
			NativeReportReader readReport = new NativeReportReader(itemStructureStream);
			Collection<NativeStructureInfo> nativeStructureInfos = new Collection<NativeStructureInfo>();
			NativeStructureSafedInfo nativeStructureSafedInfo = new NativeStructureSafedInfo();

			// dans le cas d'une structure, on garde une référence dessus pour d'autres informations d'autres state
			NativeComponentInfo currentStructure = null;
			NativeComponentInfo currentInternalComponent = null;

			// On vérifie la profondeur actuelle, si elle est en deça de la structure en cours, on relit le composant directement.
			int currentReportComponentDepthLevel = 0;

			// Parcour du flux
			while (readReport.ReadNextComponent())
			{
				if (readReport.Component == null)
				{
					continue;
				}

				while (currentStructure != null && currentReportComponentDepthLevel >= readReport.ContainerCount)
				{
					currentReportComponentDepthLevel--;
					currentStructure = currentStructure.ComponentParent;
				}

				// On note la profondeur actuelle du composant...
				currentReportComponentDepthLevel = readReport.ContainerCount;

				if (readReport.Component.Type == ComponentIfmType.Form)
				{
					if (structureUsage.HasFlag(NativeStructuresUsages.Body))
					{
						// Composant principal de l'état...
						NativeComponentInfo nativeComponentInfo = new NativeComponentInfo(readReport.Component, readReport.ComponentValueProperties);
						nativeComponentInfo.ChangeParentComponent(null);
						nativeStructureSafedInfo.FormReportAndInterfaces.Add(nativeComponentInfo);
					}
				}
				else if (readReport.Component.Type == ComponentIfmType.Line ||
					   readReport.Component.Type == ComponentIfmType.Shape ||
					   readReport.Component.Type == ComponentIfmType.ConditionShape)
				{
					// Ligne ou Shape...
					NativeComponentInfo nativeComponentInfo = new NativeComponentInfo(readReport.Component, readReport.ComponentValueProperties);
					nativeComponentInfo.ChangeParentComponent(null);
					nativeStructureSafedInfo.LinesAndShapes.Add(nativeComponentInfo);
				}
				else if (readReport.Component.Type == ComponentIfmType.Structure)
				{
					// Structure...
					NativeStructureInfo nativeStructureInfo = new NativeStructureInfo(readReport.Component, readReport.ComponentValueProperties);
					nativeStructureInfo.ChangeParentComponent(null);
					nativeStructureInfos.Add(nativeStructureInfo);
					currentStructure = nativeStructureInfo;
				}
				else if (readReport.Component.Type == ComponentIfmType.WPBody)
				{
					currentInternalComponent = new NativeComponentInfo(readReport.Component, readReport.ComponentValueProperties);
					currentInternalComponent.ChangeParentComponent(null);
					nativeStructureSafedInfo.FormReportAndInterfaces.Add(currentInternalComponent);
					nativeStructureSafedInfo.FormType = ReportDesignType.WordProcessing;
					currentStructure = currentInternalComponent;
				}
				else if (readReport.Component.Type == ComponentIfmType.WPControl)
				{
					NativeComponentInfo nativeComponentInfo = new NativeComponentInfo(readReport.Component, readReport.ComponentValueProperties);
					nativeComponentInfo.ChangeParentComponent(currentInternalComponent);
					nativeStructureSafedInfo.FormReportAndInterfaces.Add(nativeComponentInfo);
					currentStructure = nativeComponentInfo;
				}
				else if (readReport.Component.Type == ComponentIfmType.Report)
				{
					// Composant principal de l'état...
					currentStructure = null;

					NativeComponentInfo nativeComponentInfo = new NativeComponentInfo(readReport.Component, readReport.ComponentValueProperties);
					if (structureUsage.HasFlag(NativeStructuresUsages.Body))
					{
						nativeComponentInfo.ChangeParentComponent(null);
						nativeStructureSafedInfo.FormReportAndInterfaces.Add(nativeComponentInfo);
					}

					ClearStructures(nativeComponentInfo, nativeStructureInfos, structureUsage);
				}
				else if (readReport.Component.Type == ComponentIfmType.IDesign || readReport.Component.Type == ComponentIfmType.IGenerate)
				{
					currentStructure = null;

					if (structureUsage.HasFlag(NativeStructuresUsages.Body))
					{
						// Composant d'interface...
						NativeComponentInfo nativeComponentInfo = new NativeComponentInfo(readReport.Component, readReport.ComponentValueProperties);
						nativeComponentInfo.ChangeParentComponent(null);
						nativeStructureSafedInfo.FormReportAndInterfaces.Add(nativeComponentInfo);
					}
				}
				else if (currentStructure != null)
				{
					// enfant de structure...
					NativeComponentInfo nativeComponentInfo = new NativeComponentInfo(readReport.Component, readReport.ComponentValueProperties);
					nativeComponentInfo.ChangeParentComponent(currentStructure);
					currentStructure = nativeComponentInfo;
				}
				else
				{
					// Tous le reste c'est du code windev et de l'interne
					NativeComponentInfo nativeComponentInfo = new NativeComponentInfo(readReport.Component, readReport.ComponentValueProperties);
					nativeComponentInfo.ChangeParentComponent(null);

					string nativeComponentInfoName = nativeComponentInfo.ComponentName.ToUpperInvariant();
					nativeStructureSafedInfo.InternalCustomFields.Add(nativeComponentInfoName, nativeComponentInfo);

					if (nativeComponentInfo.ComponentValueProperties.ContainsKey(ApplicationName))
					{
						nativeComponentInfoName = NativeComponentInfo.GetStringValue(nativeComponentInfo.ComponentValueProperties[ApplicationName]).ToUpperInvariant();
						if (nativeComponentInfo.ComponentValueProperties.ContainsKey(IterationNameOnField))
						{
							nativeComponentInfoName = string.Format(CultureInfo.InvariantCulture, "{0}.{1}", 
								NativeComponentInfo.GetStringValue(nativeComponentInfo.ComponentValueProperties[IterationNameOnField]).ToUpperInvariant(), 
								nativeComponentInfoName);
						}

						if (!nativeStructureSafedInfo.ApplicationCustomFields.ContainsKey(nativeComponentInfoName))
						{
							nativeStructureSafedInfo.ApplicationCustomFields.Add(nativeComponentInfoName, nativeComponentInfo);
						}
					}
				}
			}

			if (structureUsage.HasFlag(NativeStructuresUsages.Body))
			{
				if (nativeStructureInfos.Count(structure => structure.StructureUsage == NativeStructuresUsages.Body) > 0)
				{
					nativeStructureSafedInfo.StructureSafed = nativeStructureInfos.First(structure => structure.StructureUsage == NativeStructuresUsages.Body);
				}

				if (structureUsage.HasFlag(NativeStructuresUsages.HigtDocument))
				{
					if (nativeStructureInfos.Count(structure => structure.StructureUsage == NativeStructuresUsages.HigtDocument) > 0)
					{
						nativeStructureSafedInfo.HighDoc = new NativeStructureSafedInfo();
						nativeStructureSafedInfo.HighDoc.StructureSafed = nativeStructureInfos.First(structure => structure.StructureUsage == NativeStructuresUsages.HigtDocument);
					}
				}

				if (structureUsage.HasFlag(NativeStructuresUsages.HigtPage))
				{
					if (nativeStructureInfos.Count(structure => structure.StructureUsage == NativeStructuresUsages.HigtPage) > 0)
					{
						nativeStructureSafedInfo.HighPage = new NativeStructureSafedInfo();
						nativeStructureSafedInfo.HighPage.StructureSafed = nativeStructureInfos.First(structure => structure.StructureUsage == NativeStructuresUsages.HigtPage);
					}
				}

				if (structureUsage.HasFlag(NativeStructuresUsages.LowPage))
				{
					if (nativeStructureInfos.Count(structure => structure.StructureUsage == NativeStructuresUsages.LowPage) > 0)
					{
						nativeStructureSafedInfo.LowPage = new NativeStructureSafedInfo();
						nativeStructureSafedInfo.LowPage.StructureSafed = nativeStructureInfos.First(structure => structure.StructureUsage == NativeStructuresUsages.LowPage);
					}
				}

				if (structureUsage.HasFlag(NativeStructuresUsages.LowDocument))
				{
					if (nativeStructureInfos.Count(structure => structure.StructureUsage == NativeStructuresUsages.LowDocument) > 0)
					{
						nativeStructureSafedInfo.LowDoc = new NativeStructureSafedInfo();
						nativeStructureSafedInfo.LowDoc.StructureSafed = nativeStructureInfos.First(structure => structure.StructureUsage == NativeStructuresUsages.LowDocument);
					}
				}
			}
			else if (nativeStructureInfos.Count(structure => structure.StructureUsage == structureUsage) > 0)
			{
				nativeStructureSafedInfo.StructureSafed = nativeStructureInfos.First(structure => structure.StructureUsage == structureUsage);
			}

			// On supprime les lignes/shapes en dehors de la structure ou best of structures
			ClearLinesAndShapes(nativeStructureSafedInfo);

			return nativeStructureSafedInfo;
		}

		/// <summary>
		/// Renomme tous les composants de la structure.
		/// </summary>
		/// <param name="structureSafedInfo">Information sur une structure safe.</param>
		private void RenameAllAndClearCustomFields(NativeStructureSafedInfo structureSafedInfo)
		{
			RenameAllAndListCustomFields(structureSafedInfo, structureSafedInfo.StructureSafed);

			foreach (KeyValuePair<string, NativeComponentInfo> internalCustomField in structureSafedInfo.InternalCustomFields)
			{
				RenameAllAndListCustomFields(structureSafedInfo, internalCustomField.Value);
			}

			foreach (KeyValuePair<string, NativeComponentInfo> applicationCustomField in structureSafedInfo.ApplicationCustomFields)
			{
				RenameAllAndListCustomFields(structureSafedInfo, applicationCustomField.Value);
			}

			foreach (NativeComponentInfo lineOrShap in structureSafedInfo.LinesAndShapes)
			{
				RenameAllAndListCustomFields(structureSafedInfo, lineOrShap);
			}

			DeleteDuplicateFields(structureSafedInfo);
		}

		/// <summary>
		/// L'objet de cette méthode est de supprimer les contrôles de données duppliqués, c'est le cas pour des structures faisant des rfere sur le corps.
		/// </summary>
		/// <param name="structureSafedInfo">Information sur la structure.</param>
		private void DeleteDuplicateFields(NativeStructureSafedInfo structureSafedInfo)
		{
			if (_customFieldsLinked.Count > 0)
			{
				// On supprime ce qui n'est pas liés à la structure
				Dictionary<string, NativeComponentInfo> itemNewDictionary = new Dictionary<string, NativeComponentInfo>();
				foreach (string itemKeyedCustomField in _customFieldsLinked)
				{
					string key = itemKeyedCustomField.ToUpperInvariant();
					if (structureSafedInfo.InternalCustomFields.ContainsKey(key))
					{
						NativeComponentInfo val = structureSafedInfo.InternalCustomFields[key];
						AddNewCustomField(val, itemNewDictionary);
					}
				}

				structureSafedInfo.InternalCustomFields = itemNewDictionary;

				Dictionary<string, NativeComponentInfo> itemAppNewDictionary = new Dictionary<string, NativeComponentInfo>();
				foreach (string itemKeyedCustomField in _customFieldsLinked)
				{
					string key = itemKeyedCustomField.ToUpperInvariant();
					if (structureSafedInfo.ApplicationCustomFields.ContainsKey(key))
					{
						NativeComponentInfo val = structureSafedInfo.ApplicationCustomFields[key];
						if (!itemNewDictionary.ContainsKey(val.ComponentName.ToUpperInvariant()))
						{
							AddNewCustomField(val, itemAppNewDictionary);
						}
					}
				}

				structureSafedInfo.ApplicationCustomFields = itemAppNewDictionary;
			}
			else
			{
				// On suppprime les dublons
				Dictionary<string, NativeComponentInfo> itemAppNewDictionary = new Dictionary<string, NativeComponentInfo>();
				foreach (KeyValuePair<string, NativeComponentInfo> itemCmpApp in structureSafedInfo.ApplicationCustomFields)
				{
					string name = itemCmpApp.Value.ComponentName.ToUpperInvariant();
					if (!itemAppNewDictionary.ContainsKey(name))
					{
						AddNewCustomField(itemCmpApp.Value, itemAppNewDictionary);
					}
				}

				structureSafedInfo.ApplicationCustomFields = itemAppNewDictionary;
				foreach (KeyValuePair<string, NativeComponentInfo> itemCmpInt in structureSafedInfo.InternalCustomFields)
				{
					string name = itemCmpInt.Value.ComponentName.ToUpperInvariant();
					if (structureSafedInfo.ApplicationCustomFields.ContainsKey(name))
					{
						structureSafedInfo.ApplicationCustomFields.Remove(name);
					}
				}
			}
		}

		/// <summary>
		/// Renomme tous les composants de la structure, et recherche les champs personnalisés.
		/// </summary>
		/// <param name="structureSafedInfo">Information sur une structure safe.</param>
		/// <param name="nativeComponentInfo">Informations sur un composant.</param>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private void RenameAllAndListCustomFields(NativeStructureSafedInfo structureSafedInfo, NativeComponentInfo nativeComponentInfo)
		{
			string currentComponentName = nativeComponentInfo.ComponentName.ToUpperInvariant();
			string newNativeComponentInfo = null;

			if (_componentsRenamed.ContainsKey(currentComponentName))
			{
				newNativeComponentInfo = _componentsRenamed[currentComponentName].ToUpperInvariant();
			}
			else if (_componentsRenamed.ContainsValue(currentComponentName))
			{
				newNativeComponentInfo = currentComponentName;
			}

			if (nativeComponentInfo.ComponentType != ComponentIfmType.Form
				&& nativeComponentInfo.ComponentType != ComponentIfmType.Report
				&& nativeComponentInfo.ComponentType != ComponentIfmType.IDesign
				&& nativeComponentInfo.ComponentType != ComponentIfmType.IGenerate
				&& nativeComponentInfo.ComponentType != ComponentIfmType.WPBody
				&& nativeComponentInfo.ComponentType != ComponentIfmType.WPControl
				&& nativeComponentInfo.ComponentType != ComponentIfmType.Iteration
				&& nativeComponentInfo.ComponentType != ComponentIfmType.Group)
			{
				if (newNativeComponentInfo == null)
				{
					newNativeComponentInfo = GetNewName(currentComponentName);
				}

				nativeComponentInfo.ChangeComponantName(newNativeComponentInfo);
			}

			switch (nativeComponentInfo.ComponentType)
			{
				case ComponentIfmType.Field:
				case ComponentIfmType.FieldArray:
				case ComponentIfmType.FieldDetail:
				case ComponentIfmType.CheckBox:
				case ComponentIfmType.ListBox:
				case ComponentIfmType.Image:
				case ComponentIfmType.CodeBarre:
					string oldCustomFieldName = ChangeNameOnComponentValueProperty(nativeComponentInfo, CustomField);
					if (!string.IsNullOrEmpty(oldCustomFieldName))
					{
						if (_customFieldsLinked.Count(item => item.Equals(oldCustomFieldName, StringComparison.InvariantCultureIgnoreCase)) == 0)
						{
							_customFieldsLinked.Add(oldCustomFieldName);
						}
					}

					break;

				case ComponentIfmType.DataCalcul:
					// On cherche les champs utilisés
					ChangeNameOnComponentValuePropertyExpression(structureSafedInfo, nativeComponentInfo, CalculFormulaTxt, CalculFormulaBin);
					ChangeNameOnComponentValuePropertyExpression(structureSafedInfo, nativeComponentInfo, CalculUpdateOnConditionTxt, CalculUpdateOnConditionBin);

					// On cherche la longueur maxi des champs alphanum...
					UpdateSizeOfAlphaField(structureSafedInfo, nativeComponentInfo);
					break;

				case ComponentIfmType.DataTotal:
					oldCustomFieldName = ChangeNameOnComponentValueProperty(nativeComponentInfo, CustomField);
					if (!string.IsNullOrEmpty(oldCustomFieldName))
					{
						if (_customFieldsLinked.Count(item => item.Equals(oldCustomFieldName, StringComparison.InvariantCultureIgnoreCase)) == 0)
						{
							_customFieldsLinked.Add(oldCustomFieldName);
						}
					}

					oldCustomFieldName = ChangeNameOnComponentValueProperty(nativeComponentInfo, WeightedCustomField);
					if (!string.IsNullOrEmpty(oldCustomFieldName))
					{
						if (_customFieldsLinked.Count(item => item.Equals(oldCustomFieldName, StringComparison.InvariantCultureIgnoreCase)) == 0)
						{
							_customFieldsLinked.Add(oldCustomFieldName);
						}
					}

					ChangeNameOnComponentValueProperty(nativeComponentInfo, TotalResetOnGroup);
					ChangeNameOnComponentValueProperty(nativeComponentInfo, TotalResetOnIteration);
					ChangeNameOnComponentValueProperty(nativeComponentInfo, TotalUpdateOnIteration);

					// On cherche les champs utilisés
					ChangeNameOnComponentValuePropertyExpression(structureSafedInfo, nativeComponentInfo, TotalResetOnConditionTxt, TotalResetOnConditionBin);
					ChangeNameOnComponentValuePropertyExpression(structureSafedInfo, nativeComponentInfo, TotalUpdateOnConditionTxt, TotalUpdateOnConditionBin);

					// On cherche la longueur maxi des champs alphanum...
					UpdateSizeOfAlphaField(structureSafedInfo, nativeComponentInfo);

					break;

				case ComponentIfmType.DataText:
					// On cherche les champs utilisés dans [TEXT]
					if (nativeComponentInfo.ComponentValueProperties.ContainsKey(ContentText))
					{
						string newString = string.Empty;
						string textContent = NativeComponentInfo.GetStringValue(nativeComponentInfo.ComponentValueProperties[ContentText]);

						bool haveRef = false;
						int referenceStart = textContent.IndexOf("<|", StringComparison.InvariantCultureIgnoreCase);
						int referenceEnd = -1;
						while (referenceStart >= 0)
						{
							referenceEnd = textContent.IndexOf("|>", referenceStart + 2, StringComparison.InvariantCultureIgnoreCase);
							if (referenceEnd > referenceStart)
							{
								haveRef = true;

								if (newString.Length == 0)
								{
									newString = textContent.Substring(0, referenceStart);
								}

								newString += "<|";

								// On insert le nom renommé, attention à _customFieldsLinked
								string strTemp = string.Empty;

								string oldIdentifier = textContent.Substring(referenceStart + 2, referenceEnd - referenceStart - 2).ToUpperInvariant();
								if (_componentsRenamed.ContainsKey(oldIdentifier))
								{
									strTemp = _componentsRenamed[oldIdentifier].ToUpperInvariant();

									if (_customFieldsLinked.Count(item => item.Equals(oldIdentifier, StringComparison.InvariantCultureIgnoreCase)) == 0)
									{
										_customFieldsLinked.Add(oldIdentifier);
									}

									// Est en mode unit-test ?
									if (_unitTestMode)
									{
										newString += "REF_FIELD";
									}
									else
									{
										newString += strTemp;
									}
								}
								else if (_componentsRenamed.ContainsValue(oldIdentifier))
								{
									strTemp = oldIdentifier;

									// Est en mode unit-test ?
									if (_unitTestMode)
									{
										newString += "REF_FIELD";
									}
									else
									{
										newString += strTemp;
									}
								}
								else
								{
									bool isCustom = false;
									string technicalName = oldIdentifier;
									if (structureSafedInfo.ApplicationCustomFields.ContainsKey(oldIdentifier))
									{
										isCustom = true;
										technicalName = structureSafedInfo.ApplicationCustomFields[oldIdentifier].ComponentName.ToUpperInvariant();

										if (_customFieldsLinked.Count(item => item.Equals(technicalName, StringComparison.InvariantCultureIgnoreCase)) == 0)
										{
											_customFieldsLinked.Add(technicalName);
										}

										newString += oldIdentifier;
									}

									if (!isCustom)
									{
										strTemp = GetNewName(oldIdentifier);

										if (_customFieldsLinked.Count(item => item.Equals(oldIdentifier, StringComparison.InvariantCultureIgnoreCase)) == 0)
										{
											_customFieldsLinked.Add(oldIdentifier);
										}

										// Est en mode unit-test ?
										if (_unitTestMode)
										{
											newString += "REF_FIELD";
										}
										else
										{
											newString += strTemp;
										}
									}
								}

								newString += "|>"; //// On insert le nom renommé donc <|oldname|> --> <|newname|>
							}
							else
							{
								referenceEnd = referenceStart + 2;
							}

							referenceStart = textContent.IndexOf("<|", referenceEnd, StringComparison.InvariantCultureIgnoreCase);
							if (referenceStart >= 0)
							{
								newString += textContent.Substring(referenceEnd + 2, referenceStart - (referenceEnd + 2));
							}
							else
							{
								newString += textContent.Substring(referenceEnd + 2, textContent.Length - (referenceEnd + 2));
							}
						}

						if (haveRef)
						{
							NativeComponentInfo.SetStringValue(nativeComponentInfo.ComponentValueProperties[ContentText], newString);
						}
					}

					// On cherche la longueur maxi des champs alphanum...
					UpdateSizeOfAlphaField(structureSafedInfo, nativeComponentInfo);
					break;

				case ComponentIfmType.InternalGraphic:
					NativeComponentInfo parentGraphic = nativeComponentInfo.ComponentParent;
					if (parentGraphic != null)
					{
						if (parentGraphic.ComponentValueProperties.ContainsKey(ChartControlName))
						{
							string newNameInfo = string.Empty;
							string currentNameInfo = NativeComponentInfo.GetStringValue(parentGraphic.ComponentValueProperties[ChartControlName]).ToUpperInvariant();

							if (_componentsRenamed.ContainsKey(currentNameInfo))
							{
								newNameInfo = _componentsRenamed[currentNameInfo].ToUpperInvariant();
							}
							else if (_componentsRenamed.ContainsValue(currentNameInfo))
							{
								newNameInfo = currentNameInfo;
							}

							if (!string.IsNullOrEmpty(newNameInfo))
							{
								NativeComponentInfo.SetStringValue(parentGraphic.ComponentValueProperties[ChartControlName], newNameInfo);
							}
						}
					}

					break;

				case ComponentIfmType.GraphicSerie:
					ChangeNameOnComponentValuePropertySerie(structureSafedInfo, nativeComponentInfo, ValueLabelType, ValueLabelByList, ValueLabelByIteration);
					ChangeNameOnComponentValuePropertySerie(structureSafedInfo, nativeComponentInfo, ValueXType, ValueXByList, ValueXByIteration);
					ChangeNameOnComponentValuePropertySerie(structureSafedInfo, nativeComponentInfo, ValueYType, ValueYByList, ValueYByIteration);
					break;

				case ComponentIfmType.Report:
					ChangeNameOnComponentValuePropertyExpression(structureSafedInfo, nativeComponentInfo, ReportExportTxtFileNameOnConditionTxt, ReportExportTxtFileNameOnConditionBin);
					ChangeNameOnComponentValuePropertyExpression(structureSafedInfo, nativeComponentInfo, ReportExportXmlFileNameOnConditionTxt, ReportExportXmlFileNameOnConditionBin);
					break;

				case ComponentIfmType.Group:
					if (nativeComponentInfo.ComponentValueProperties.ContainsKey(CustomField))
					{
						oldCustomFieldName = ChangeNameOnComponentValueProperty(nativeComponentInfo, CustomField);
						if (!string.IsNullOrEmpty(oldCustomFieldName))
						{
							if (_customFieldsLinked.Count(item => item.Equals(oldCustomFieldName, StringComparison.InvariantCultureIgnoreCase)) == 0)
							{
								_customFieldsLinked.Add(oldCustomFieldName);
							}
						}
					}

					ChangeNameOnComponentValuePropertyExpression(structureSafedInfo, nativeComponentInfo, GroupOnFileNameTxt, GroupOnFileNameBin);
					break;
			}

			// On cherche les champs utilisés
			ChangeNameOnComponentValuePropertyExpression(structureSafedInfo, nativeComponentInfo, GenerateOnConditionTxt, GenerateOnConditionBin);

			// On renomme les enfants....
			foreach (NativeComponentInfo itemInternalComponentInfo in nativeComponentInfo.ChildrenComponent)
			{
				RenameAllAndListCustomFields(structureSafedInfo, itemInternalComponentInfo);
			}
		}

		/// <summary>
		/// Met à jour la taille de la longeur maxi des champs alpha.
		/// </summary>
		/// <param name="structureSafedInfo">La structure sage où sont renommés les champs.</param>
		/// <param name="nativeComponentInfo">Le composant à mettre à jour.</param>
		private void UpdateSizeOfAlphaField(NativeStructureSafedInfo structureSafedInfo, NativeComponentInfo nativeComponentInfo)
		{
			if (_unitTestMode)
			{
				const int DefaultMaxLengthOfChar = 6;

				if (nativeComponentInfo != null
					&& nativeComponentInfo.ComponentValueProperties.ContainsKey(MaxLengthChar)
					&& nativeComponentInfo.ComponentValueProperties.ContainsKey(FieldDataType))
				{
					int fieldSizeNode = NativeComponentInfo.GetIntegerValue(nativeComponentInfo.ComponentValueProperties[MaxLengthChar]);
					string fieldTypeNode = NativeComponentInfo.GetStringValue(nativeComponentInfo.ComponentValueProperties[FieldDataType]);

					if (NativeReportComponent.GetFieldType(fieldTypeNode) == NatifFieldType.Alpha && fieldSizeNode == 0)
					{
						NativeComponentInfo.SetIntegerValue(nativeComponentInfo.ComponentValueProperties[MaxLengthChar], DefaultMaxLengthOfChar);
					}
				}

				NativeComponentInfo structureInfo = null;
				if (structureSafedInfo != null && structureSafedInfo.StructureSafed != null && structureSafedInfo.FormReportAndInterfaces != null &&
					structureSafedInfo.FormReportAndInterfaces.Count > 0)
				{
					structureInfo = structureSafedInfo.FormReportAndInterfaces.FirstOrDefault(itemCmp => itemCmp.ComponentType == ComponentIfmType.Report);
				}

				if (structureInfo != null && structureInfo.ComponentType == ComponentIfmType.Report)
				{
					if (structureInfo.ComponentValueProperties.ContainsKey(ReportDisplayField))
					{
						string fieldName = NativeComponentInfo.GetStringValue(structureInfo.ComponentValueProperties[ReportDisplayField]);
						if (!fieldName.Equals(FieldDisplayFormatOnReport, StringComparison.InvariantCultureIgnoreCase))
						{
							NativeComponentInfo.SetStringValue(structureInfo.ComponentValueProperties[ReportDisplayField], FieldDisplayFormatOnReport);
						}
					}
					else
					{
						NativeComponentInfo.SetOrAndIdentValue(structureInfo.ComponentValueProperties, ReportDisplayField, FieldDisplayFormatOnReport);
					}
				}
			}
		}

		/// <summary>
		/// Permet de mettre à jour le nom d'une variable se trouvant sur une propriété du composant.
		/// </summary>
		/// <param name="structureSafedInfo">La structure sage dont le composant fait partie.</param>
		/// <param name="nativeComponentInfo">Le componsant à mettre à jour.</param>
		/// <param name="propertyNameValueType">La propriété donnant le type.</param>
		/// <param name="propertyNameValueByList">La propriété si sélection par éléments.</param>
		/// <param name="propertyNameValueByIteration">La propriété si sélection par itération.</param>
		private void ChangeNameOnComponentValuePropertySerie(
			NativeStructureSafedInfo structureSafedInfo,
			NativeComponentInfo nativeComponentInfo,
			string propertyNameValueType,
			string propertyNameValueByList,
			string propertyNameValueByIteration)
		{
			string value = string.Empty;
			if (nativeComponentInfo.ComponentValueProperties.ContainsKey(propertyNameValueType))
			{
				value = NativeComponentInfo.GetStringValue(nativeComponentInfo.ComponentValueProperties[propertyNameValueType]);
			}

			if (value.Equals(SomeFieldsOnValue, StringComparison.InvariantCultureIgnoreCase))
			{
				ChangeNameOnComponentValuePropertyList(structureSafedInfo, nativeComponentInfo, propertyNameValueByList);
			}
			else if (value.Equals(InternalFieldOnValue, StringComparison.InvariantCultureIgnoreCase))
			{
				ChangeNameOnComponentValueProperty(nativeComponentInfo, propertyNameValueByIteration);
			}
		}

		/// <summary>
		/// Permet de mettre à jour le nom d'une variable se trouvant sur une liste de propriété du composant.
		/// </summary>
		/// <param name="structureSafedInfo">La structure sage dont le composant fait partie.</param>
		/// <param name="nativeComponentInfo">Le componsant à mettre à jour.</param>
		/// <param name="propertyName">La propriété du composant.</param>
		private void ChangeNameOnComponentValuePropertyList(NativeStructureSafedInfo structureSafedInfo, NativeComponentInfo nativeComponentInfo, string propertyName)
		{
			if (nativeComponentInfo.ComponentValueProperties.ContainsKey(propertyName))
			{
				string newName = string.Empty;
				List<object> listOfObject = NativeComponentInfo.GetListValue(nativeComponentInfo.ComponentValueProperties[propertyName]);
				foreach (object itemObject in listOfObject)
				{
					ComponentValue value = itemObject as ComponentValue;
					if (value != null)
					{
						string oldName = NativeComponentInfo.GetStringValue(value).ToUpperInvariant();
						if (_componentsRenamed.ContainsKey(oldName))
						{
							newName = _componentsRenamed[oldName].ToUpperInvariant();
							if (_customFieldsLinked.Count(item => item.Equals(oldName, StringComparison.InvariantCultureIgnoreCase)) == 0)
							{
								_customFieldsLinked.Add(oldName);
							}

							NativeComponentInfo.SetStringValue(value, newName);
						}
						else if (_componentsRenamed.ContainsValue(oldName))
						{
							newName = oldName;
							NativeComponentInfo.SetStringValue(value, newName);
						}
						else
						{
							bool isCustom = false;
							if (structureSafedInfo.ApplicationCustomFields.ContainsKey(oldName))
							{
								isCustom = true;
								newName = structureSafedInfo.ApplicationCustomFields[oldName].ComponentName.ToUpperInvariant();
								if (_customFieldsLinked.Count(item => item.Equals(newName, StringComparison.InvariantCultureIgnoreCase)) == 0)
								{
									_customFieldsLinked.Add(oldName);
								}
							}

							if (!isCustom)
							{
								newName = GetNewName(oldName);

								if (_customFieldsLinked.Count(item => item.Equals(oldName, StringComparison.InvariantCultureIgnoreCase)) == 0)
								{
									_customFieldsLinked.Add(oldName);
								}

								NativeComponentInfo.SetStringValue(value, newName);
							}
						}
					}
				}

				NativeComponentInfo.SetListValue(nativeComponentInfo.ComponentValueProperties[propertyName], listOfObject);
			}
		}

		/// <summary>
		/// Permet de mettre à jour le nom d'une variable se trouvant sur une expression du composant.
		/// </summary>
		/// <param name="structureSafedInfo">La structure sage dont le composant fait partie.</param>
		/// <param name="nativeComponentInfo">Le componsant à mettre à jour.</param>
		/// <param name="expressionNameTxt">L'expression du composant - chaine de caractères.</param>
		/// <param name="expressionNameBin">L'expression du composant - tableau de bits.</param>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private void ChangeNameOnComponentValuePropertyExpression(NativeStructureSafedInfo structureSafedInfo, NativeComponentInfo nativeComponentInfo, string expressionNameTxt, string expressionNameBin)
		{
			if (nativeComponentInfo.ComponentValueProperties.ContainsKey(expressionNameTxt)
				&& nativeComponentInfo.ComponentValueProperties.ContainsKey(expressionNameBin))
			{
				string sourceConditionTxt = NativeComponentInfo.GetStringValue(nativeComponentInfo.ComponentValueProperties[expressionNameTxt]);
				byte[] sourceConditionBin = NativeComponentInfo.GetBytesValue(nativeComponentInfo.ComponentValueProperties[expressionNameBin]);

				// On parse l'expression
				NativeReportParser generateOnConditionParser = new NativeReportParser();
				generateOnConditionParser.NodeFound += (sender, e) =>
															{
																if (e.NodeType == NativeNodeType.Identifier)
																{
																	string newName = string.Empty;

																	string oldName = e.Identifier.ToUpperInvariant();
																	if (_componentsRenamed.ContainsKey(oldName))
																	{
																		newName = _componentsRenamed[oldName].ToUpperInvariant();

																		if (_customFieldsLinked.Count(item => item.Equals(oldName, StringComparison.InvariantCultureIgnoreCase)) == 0)
																		{
																			_customFieldsLinked.Add(oldName);
																		}

																		e.NewIdentifier = newName;
																	}
																	else if (_componentsRenamed.ContainsValue(oldName))
																	{
																		newName = oldName;
																		e.NewIdentifier = newName;
																	}
																	else
																	{
																		bool isCustom = false;
																		if (structureSafedInfo.ApplicationCustomFields.ContainsKey(oldName))
																		{
																			isCustom = true;
																			newName = structureSafedInfo.ApplicationCustomFields[oldName].ComponentName.ToUpperInvariant();

																			if (_customFieldsLinked.Count(item => item.Equals(newName, StringComparison.InvariantCultureIgnoreCase)) == 0)
																			{
																				_customFieldsLinked.Add(oldName);
																			}
																		}

																		if (!isCustom)
																		{
																			newName = GetNewName(oldName);

																			if (_customFieldsLinked.Count(item => item.Equals(oldName, StringComparison.InvariantCultureIgnoreCase)) == 0)
																			{
																				_customFieldsLinked.Add(oldName);
																			}

																			e.NewIdentifier = newName;
																		}
																	}
																}
															};

				// Sauvegarde de l'expression traitée binairement
				byte[] newConditionBin = generateOnConditionParser.ParseBin(sourceConditionBin);
				NativeComponentInfo.SetBytesValue(nativeComponentInfo.ComponentValueProperties[expressionNameBin], newConditionBin);

				// Sauvegarde de l'expression traitée textuellement
				string newConditionTxt = sourceConditionTxt;
				List<string> itemNames = new List<string>(generateOnConditionParser.Identifiers);
				itemNames.Sort((x, y) => { return (x != null) ? ((y != null) ? x.CompareTo(y) : 1) : ((y != null) ? -1 : 0); });
				foreach (string identifier in itemNames)
				{
					string newName = string.Empty;
					string oldName = identifier.ToUpperInvariant();
					if (_componentsRenamed.ContainsKey(oldName))
					{
						newName = _componentsRenamed[oldName];

						int itemPosition = newConditionTxt.IndexOf(oldName, StringComparison.InvariantCultureIgnoreCase);
						if (itemPosition >= 0)
						{
							string strTemp = newConditionTxt.Substring(0, itemPosition);
							strTemp += newName;
							strTemp += newConditionTxt.Substring(itemPosition + oldName.Length);
							newConditionTxt = strTemp;
						}
					}
				}

				NativeComponentInfo.SetStringValue(nativeComponentInfo.ComponentValueProperties[expressionNameTxt], newConditionTxt);
			}
		}

		/// <summary>
		/// Permet de mettre à jour le nom d'une variable se trouvant sur une propriété du composant.
		/// </summary>
		/// <param name="nativeComponentInfo">Le componsant à mettre à jour.</param>
		/// <param name="propertyName">La propriété du composant.</param>
		/// <returns>
		/// L'ancien nom de cette propriété
		/// </returns>
		private string ChangeNameOnComponentValueProperty(NativeComponentInfo nativeComponentInfo, string propertyName)
		{
			string oldValue = string.Empty;
			if (nativeComponentInfo.ComponentValueProperties.ContainsKey(propertyName))
			{
				string newValue = string.Empty;
				oldValue = NativeComponentInfo.GetStringValue(nativeComponentInfo.ComponentValueProperties[propertyName]).ToUpperInvariant();

				if (_componentsRenamed.ContainsKey(oldValue))
				{
					newValue = _componentsRenamed[oldValue].ToUpperInvariant();
				}
				else if (_componentsRenamed.ContainsValue(oldValue))
				{
					newValue = oldValue;
				}
				else
				{
					newValue = GetNewName(oldValue);
				}

				NativeComponentInfo.SetStringValue(nativeComponentInfo.ComponentValueProperties[propertyName], newValue);
			}

			return oldValue;
		}

		#endregion // Helpers

		#region Static Helpers

		/// <summary>
		/// Ajout de la propriété dans la liste.
		/// </summary>
		/// <param name="customField">Le champ d'origine.</param>
		/// <param name="newCustomFields">Le nouveau champ croisé avec les structures.</param>
		private static void AddNewCustomField(NativeComponentInfo customField, Dictionary<string, NativeComponentInfo> newCustomFields)
		{
			if (!newCustomFields.ContainsKey(customField.ComponentName.ToUpperInvariant()))
			{
				newCustomFields.Add(customField.ComponentName.ToUpperInvariant(), customField);
			}
		}

		/// <summary>
		/// Méthode de suppression des lignes et shapes en dehors de la zone de la ou les structures.
		/// </summary>
		/// <param name="structureSafedInfo">Le structures safe à traiter.</param>
		private static void ClearLinesAndShapes(NativeStructureSafedInfo structureSafedInfo)
		{
			Collection<NativeComponentInfo> linesAndShapes = new Collection<NativeComponentInfo>();

			if (structureSafedInfo != null && structureSafedInfo.StructureSafed != null)
			{
				foreach (NativeComponentInfo itemLinesAndShapes in structureSafedInfo.LinesAndShapes)
				{
					int itemLinesAndShapesStartTopPosition = itemLinesAndShapes.GlobalTopPosition;
					int itemLinesAndShapesStopTopPosition = itemLinesAndShapes.GlobalTopPosition + itemLinesAndShapes.Height;
					int itemStructureStartTopPosition = structureSafedInfo.StructureSafed.GlobalTopPosition;
					int itemStructureStopTopPosition = structureSafedInfo.StructureSafed.GlobalTopPosition + structureSafedInfo.StructureSafed.Height;

					// Le cas où les composants sont tout par en contenu dans la structure
					if (itemLinesAndShapesStartTopPosition >= itemStructureStartTopPosition &&
						itemLinesAndShapesStopTopPosition <= itemStructureStopTopPosition)
					{
						linesAndShapes.Add(itemLinesAndShapes);
						continue;
					}

					// Seulement pour la structure de corps
					if (structureSafedInfo.StructureSafed.StructureUsage != NativeStructuresUsages.Body)
					{
						continue;
					}

					// Le cas où les composants sont tout ou partie dans la structure
					if ((itemLinesAndShapesStopTopPosition >= itemStructureStartTopPosition && itemLinesAndShapesStartTopPosition <= itemStructureStopTopPosition))
					{
						linesAndShapes.Add(itemLinesAndShapes);
					}
					else
					{
						// On vérifie si le composant est à associer à un corps de page
						if (structureSafedInfo.HighDoc != null && SearchToAddLinesAndShapes(itemLinesAndShapes, structureSafedInfo.HighDoc))
						{
							structureSafedInfo.HighDoc.LinesAndShapes.Add(itemLinesAndShapes);
						}
						else if (structureSafedInfo.HighPage != null && SearchToAddLinesAndShapes(itemLinesAndShapes, structureSafedInfo.HighPage))
						{
							structureSafedInfo.HighPage.LinesAndShapes.Add(itemLinesAndShapes);
						}
						else if (structureSafedInfo.LowPage != null && SearchToAddLinesAndShapes(itemLinesAndShapes, structureSafedInfo.LowPage))
						{
							structureSafedInfo.LowPage.LinesAndShapes.Add(itemLinesAndShapes);
						}
						else if (structureSafedInfo.LowDoc != null && SearchToAddLinesAndShapes(itemLinesAndShapes, structureSafedInfo.LowDoc))
						{
							structureSafedInfo.LowDoc.LinesAndShapes.Add(itemLinesAndShapes);
						}
					}
				}
			}

			if (structureSafedInfo != null)
			{
				// On remplace.... 
				structureSafedInfo.LinesAndShapes = linesAndShapes;
			}
		}

		/// <summary>
		/// Permet de savoir si cette ligne ou shape est à intégré à une structure.
		/// </summary>
		/// <param name="itemLineOrShape">Le composant ligne ou shape.</param>
		/// <param name="structureSafedInfo">La structure à vérifier.</param>
		/// <returns>True ou false.</returns>
		private static bool SearchToAddLinesAndShapes(NativeComponentInfo itemLineOrShape, NativeStructureSafedInfo structureSafedInfo)
		{
			if (itemLineOrShape == null || structureSafedInfo == null)
			{
				return false;
			}

			int itemLinesAndShapesStartTopPosition = itemLineOrShape.GlobalTopPosition;
			int itemLinesAndShapesStopTopPosition = itemLineOrShape.GlobalTopPosition + itemLineOrShape.Height;
			int itemStructureStartTopPosition = structureSafedInfo.StructureSafed.GlobalTopPosition;
			int itemStructureStopTopPosition = structureSafedInfo.StructureSafed.GlobalTopPosition + structureSafedInfo.StructureSafed.Height;

			return itemLinesAndShapesStartTopPosition >= itemStructureStartTopPosition
				&& itemLinesAndShapesStopTopPosition <= itemStructureStopTopPosition;
		}

		/// <summary>
		/// Méthode de suppression des structures en fonction du code utilisé.
		/// </summary>
		/// <param name="reportComponant">L'en tête du state</param>
		/// <param name="nativeStructureInfos">Les informations sur les structures de l'état.</param>
		/// <param name="structureUsage">L'usage de la structure devant rester.</param>
		[SuppressMessage("Microsoft.Globalization", "CA1309:UseOrdinalStringComparison", MessageId = "System.String.Equals(System.String,System.StringComparison)")]
		private static void ClearStructures(NativeComponentInfo reportComponant, Collection<NativeStructureInfo> nativeStructureInfos, NativeStructuresUsages structureUsage)
		{
			// On cherche les en têtes au besoins
			if (structureUsage.HasFlag(NativeStructuresUsages.Body))
			{
				// On additionne toutes les structures possibles, car il peut y avoir des références au corps.
				Collection<NativeStructureInfo> structureAdded = new Collection<NativeStructureInfo>();

				// le corps
				LocalizeAndSafeStructure(reportComponant, nativeStructureInfos, NativeStructuresUsages.Body, structureAdded);

				// entête doc
				if (structureUsage.HasFlag(NativeStructuresUsages.HigtDocument))
				{
					LocalizeAndSafeStructure(reportComponant, nativeStructureInfos, NativeStructuresUsages.HigtDocument, structureAdded);
				}

				// entête page
				if (structureUsage.HasFlag(NativeStructuresUsages.HigtPage))
				{
					LocalizeAndSafeStructure(reportComponant, nativeStructureInfos, NativeStructuresUsages.HigtPage, structureAdded);
				}

				// pied page
				if (structureUsage.HasFlag(NativeStructuresUsages.LowPage))
				{
					LocalizeAndSafeStructure(reportComponant, nativeStructureInfos, NativeStructuresUsages.LowPage, structureAdded);
				}

				// pied doc
				if (structureUsage.HasFlag(NativeStructuresUsages.LowDocument))
				{
					LocalizeAndSafeStructure(reportComponant, nativeStructureInfos, NativeStructuresUsages.LowDocument, structureAdded);
				}

				// Remplace la structure 
				nativeStructureInfos.Clear();
				foreach (NativeStructureInfo itemStructure in structureAdded)
				{
					nativeStructureInfos.Add(itemStructure);
				}
			}
			else
			{
				// On cherche la structure actuelle
				string structureName = string.Empty;

				switch (structureUsage)
				{
					case NativeStructuresUsages.HigtDocument:
						if (reportComponant.ComponentValueProperties.ContainsKey(HDocName))
						{
							structureName = reportComponant.ComponentValueProperties[HDocName].Value as string;
						}

						break;
					case NativeStructuresUsages.HigtPage:
						if (reportComponant.ComponentValueProperties.ContainsKey(HpgName))
						{
							structureName = reportComponant.ComponentValueProperties[HpgName].Value as string;
						}

						break;
					case NativeStructuresUsages.LowPage:
						if (reportComponant.ComponentValueProperties.ContainsKey(LpgName))
						{
							structureName = reportComponant.ComponentValueProperties[LpgName].Value as string;
						}

						break;
					case NativeStructuresUsages.LowDocument:
						if (reportComponant.ComponentValueProperties.ContainsKey(LDocName))
						{
							structureName = reportComponant.ComponentValueProperties[LDocName].Value as string;
						}

						break;
				}

				// Remplace la structure 
				if (string.IsNullOrEmpty(structureName))
				{
					nativeStructureInfos.Clear();
					return;
				}

				NativeStructureInfo structureInfoFiltered = null;

				foreach (NativeStructureInfo itemStructure in nativeStructureInfos)
				{
					if (itemStructure.ComponentName.Equals(structureName, StringComparison.InvariantCultureIgnoreCase))
					{
						structureInfoFiltered = itemStructure;
					}
				}

				nativeStructureInfos.Clear();

				if (structureInfoFiltered != null)
				{
					nativeStructureInfos.Add(structureInfoFiltered);
					structureInfoFiltered.StructureUsage = structureUsage;
				}
			}
		}

		/// <summary>
		/// Localise et sauve la structure dans la liste safed.
		/// </summary>
		/// <param name="reportComponant">Le composant report.</param>
		/// <param name="nativeStructureInfos">La liste des structures.</param>
		/// <param name="structureToSafe">La structure à ajouter.</param>
		/// <param name="nativeStructureInfosToSafed">Les informations sur la structure safe.</param>
		[SuppressMessage("Microsoft.Globalization", "CA1309:UseOrdinalStringComparison", MessageId = "System.String.Equals(System.String,System.StringComparison)")]
		private static void LocalizeAndSafeStructure(NativeComponentInfo reportComponant, Collection<NativeStructureInfo> nativeStructureInfos, NativeStructuresUsages structureToSafe, Collection<NativeStructureInfo> nativeStructureInfosToSafed)
		{
			string structureName = string.Empty;
			string structureNameAsString = string.Empty;

			switch (structureToSafe)
			{
				case NativeStructuresUsages.Body:
					structureNameAsString = BodyName;
					break;
				case NativeStructuresUsages.HigtDocument:
					structureNameAsString = HDocName;
					break;
				case NativeStructuresUsages.HigtPage:
					structureNameAsString = HpgName;
					break;
				case NativeStructuresUsages.LowPage:
					structureNameAsString = LpgName;
					break;
				case NativeStructuresUsages.LowDocument:
					structureNameAsString = LDocName;
					break;
			}

			if (!string.IsNullOrEmpty(structureNameAsString) && reportComponant.ComponentValueProperties.ContainsKey(structureNameAsString))
			{
				// On cherche la structure ou sont les infos
				structureName = reportComponant.ComponentValueProperties[structureNameAsString].Value as string;
			}

			if (!string.IsNullOrEmpty(structureName))
			{
				foreach (NativeStructureInfo itemStructure in nativeStructureInfos)
				{
					if (itemStructure.ComponentName.Equals(structureName, StringComparison.InvariantCultureIgnoreCase))
					{
						nativeStructureInfosToSafed.Add(itemStructure);
						itemStructure.StructureUsage = structureToSafe;
						break;
					}
				}
			}
		}

		/// <summary>
		/// Controle les paramètres pour la fusion.
		/// </summary>
		/// <param name="parameters">Les paramètres de fusion.</param>
		/// <returns>True ou false suivant les erreurs de paramétrage. True indique qu'il y a bien quelquechose à faire...</returns>
		private static bool ControlParameters(NativeReportMergerParameters parameters)
		{
			if (parameters == null)
			{
				return false;
			}

			// Mode flux
			int countStreams =
				((parameters.Streams.ReportStreamOfHighDoc != null) ? 1 : 0)
				+ ((parameters.Streams.ReportStreamOfHighPage != null) ? 1 : 0)
				+ ((parameters.Streams.ReportStreamOfLowPage != null) ? 1 : 0)
				+ ((parameters.Streams.ReportStreamOfLowDoc != null) ? 1 : 0);

			// Mode paths
			int countPaths =
				((!string.IsNullOrEmpty(parameters.Paths.ReportPathOfHighDoc) && File.Exists(parameters.Paths.ReportPathOfHighDoc)) ? 1 : 0)
				+ ((!string.IsNullOrEmpty(parameters.Paths.ReportPathOfHighPage) && File.Exists(parameters.Paths.ReportPathOfHighPage)) ? 1 : 0)
				+ ((!string.IsNullOrEmpty(parameters.Paths.ReportPathOfLowPage) && File.Exists(parameters.Paths.ReportPathOfLowPage)) ? 1 : 0)
				+ ((!string.IsNullOrEmpty(parameters.Paths.ReportPathOfLowDoc) && File.Exists(parameters.Paths.ReportPathOfLowDoc)) ? 1 : 0);

			// Au moins une partie du corps doit être définie
			return (parameters.Streams.ReportStreamOfBody != null && countStreams > 0) ||
				(!string.IsNullOrEmpty(parameters.Paths.ReportPathOfBody) && File.Exists(parameters.Paths.ReportPathOfBody) && countPaths > 0);
		}

		#endregion // Static Helpers
	}
}
