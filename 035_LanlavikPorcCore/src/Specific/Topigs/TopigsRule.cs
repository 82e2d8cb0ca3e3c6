/*
 * Supplies the report and parameter behaviour of one partnership: a confirmation resource key, the
 * enabled copy kinds, data readers for two repeating report sections, values for unique report
 * fields, a scheduled export task and the parameter types. The report engine reaches it through
 * event arguments: DeliveryReportNeedIterationData attaches a data source by iteration name, and
 * DeliveryReportNeedUniqueFieldsData writes values only into fields it recognises.
 * DeliveryReportNeedUniqueFieldsData and GetScheduledTaskSettings are virtual, so subclasses can
 * run this version and then replace single values.
 */
using DocumentFormat.OpenXml;
using Lanlavik.Data;
using Lanlavik.Data.Task;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Partnerships;
using Lanlavik.Porc.Core.Common.Tasks;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Genetic.Inputs.Deliveries;
using Lanlavik.Porc.Core.Genetic.Reports.Deliveries;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Reporting.Data;
using Lanlavik.Reporting.Data.Behaviors.Request;
using Lanlavik.Reporting.Data.ReportDescription;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace Lanlavik.Porc.Core.Specific.Topigs
{
	public class TopigsRule : IPartnershipDeliveryRule, IPartnershipActivator, IPartnershipParameterImplementation
	{
		#region Attributes
		/// <summary>
		/// Id given to the scheduled task setting; TopigsCap16Rule declares the same literal.
		/// </summary>
		private static readonly Guid _topigsSesameScheduledTaskId = new Guid("43129EB2-52DF-4037-89DB-3FBEFC0B1609");
		#endregion

		#region Methods
		
		#region  (Inherits from IPartnershipDeliveryRule)

		#region Get*ReportDelivery*


		public string GetDeliveryReportConfirmPrintingRessourceId(Delivery delivery)
		{
			string resourceConstant = "Core.Genetic.Reports.Deliveries.ReportDeliveryTopigs.ConfirmBeforePrinting";

			return resourceConstant;
		}

		/// <summary>
		/// Adds one entry per enabled copy flag, always in the order Breeding, Seller, Purchaser,
		/// Driver, and returns an empty list when no flag is set. For example, Breeding and Driver
		/// enabled give two entries, the Driver one named from the Carrier resource.
		/// preferenceDelivery must be non-null.
		/// </summary>
		public List<ReportDeliveryCopyKindName> LoadReportDeliveryCopyKindNames(PreferenceDelivery preferenceDelivery)
		{
			List<ReportDeliveryCopyKindName> list = new List<ReportDeliveryCopyKindName>();
			if (preferenceDelivery.DeliveryCopyBreeding)
			{
				list.Add(new ReportDeliveryCopyKindName() { KindId = (int)ReportDeliveryCopyKind.Breeding, KindName = ApplicationResources.Instance.GetString("Core.Genetic.Reports.Deliveries.ReportDeliveryTopigs.DeliveryCopyKindBreeding") });
			}
			if (preferenceDelivery.DeliveryCopySeller)
			{
				list.Add(new ReportDeliveryCopyKindName() { KindId = (int)ReportDeliveryCopyKind.Seller, KindName = ApplicationResources.Instance.GetString("Core.Genetic.Reports.Deliveries.ReportDeliveryTopigs.DeliveryCopyKindSeller") });
			}
			if (preferenceDelivery.DeliveryCopyPurchaser)
			{
				list.Add(new ReportDeliveryCopyKindName() { KindId = (int)ReportDeliveryCopyKind.Purchaser, KindName = ApplicationResources.Instance.GetString("Core.Genetic.Reports.Deliveries.ReportDeliveryTopigs.DeliveryCopyKindPurchaser") });
			}
			if (preferenceDelivery.DeliveryCopyDriver)
			{
				list.Add(new ReportDeliveryCopyKindName() { KindId = (int)ReportDeliveryCopyKind.Driver, KindName = ApplicationResources.Instance.GetString("Core.Genetic.Reports.Deliveries.ReportDeliveryTopigs.DeliveryCopyKindCarrier") });
			}
			return list;
		}


		public void DeliveryReportNeedIterationData(NeedDataEventArgs<Iteration> e, IEnumerable<DeliveryTattooing> tattooings, IEnumerable<Breed> breeds, IdentificationKind identificationKind, PreferenceDelivery preferenceDelivery, int nbLinesPerPage)
		{
			if (e == null)
			{
				throw new ArgumentNullException("e");
			}

			// Only the two iteration names below get a data source; any other name leaves
			// e.DataSource unchanged. Each reader is rebuilt from the arguments on every call.
			switch (e.Iteration.Name)
			{
				case "DELIVERYCOPYKIND" :
					e.DataSource = new ListDataReader<ReportDeliveryCopyKindName>(LoadReportDeliveryCopyKindNames(preferenceDelivery));
					break;
				case "DELIVERYTATTOOEDITEM" :
					e.DataSource = new ListDataReader<ReportDeliveryTattooing>(GetReportDeliveryTattooings(tattooings, breeds, identificationKind));
					break;
			}
		}
		
		/// <summary>
		/// Turns each delivery tattooing into one report row, numbering rows from 1 in enumeration
		/// order.
		/// </summary>
		private List<ReportDeliveryTattooing> GetReportDeliveryTattooings(IEnumerable<DeliveryTattooing> tattooings, IEnumerable<Breed> breeds, IdentificationKind identificationKind)
		{
			List<ReportDeliveryTattooing> reportDeliveryTattooings = new List<ReportDeliveryTattooing>();
			int nbLine = 0;
			foreach (DeliveryTattooing tattooing in tattooings)
			{
				const char separator = '.';

				// The first breed with a matching Id is used; when none matches, the row gets an
				// empty breed name and code instead of failing.
				Breed breed = breeds.FirstOrDefault(item => item.Id.IsEqual(tattooing.BreedId));

				ReportDeliveryTattooing reportDeliveryTattooing = new ReportDeliveryTattooing();
				reportDeliveryTattooing.LineNo = ++nbLine;
				reportDeliveryTattooing.TattooingNo = GetFmtAdditionnalNoWithSeparators(tattooing.TattooingNo, separator, separator, identificationKind);
				reportDeliveryTattooing.RegisterNo = getFmtRegisterNo(tattooing.RegisterNo, tattooing.TattooingNo);
				reportDeliveryTattooing.SexName = (tattooing.Sex.HasValue ? tattooing.Sex.Value.GetResourceString() : null);
				reportDeliveryTattooing.BirthDate = tattooing.BirthDate;
				reportDeliveryTattooing.BreedName = (breed == null ? string.Empty : breed.Name);
				reportDeliveryTattooing.BreedCode = (breed == null ? string.Empty : breed.Code);
				if (!tattooing.MotherAdditionalNo.IsNullOrEmpty())
				{
					reportDeliveryTattooing.MotherAdditionalNo = GetFmtAdditionnalNoWithSeparators(tattooing.MotherAdditionalNo, separator, separator, identificationKind);
				}
				if (!tattooing.FatherAdditionalNo.IsNullOrEmpty())
				{
					reportDeliveryTattooing.FatherAdditionalNo = GetFmtAdditionnalNoWithSeparators(tattooing.FatherAdditionalNo, separator, separator, identificationKind);
				}

				reportDeliveryTattooings.Add(reportDeliveryTattooing);
			}
			return reportDeliveryTattooings;
		}

		/// <summary>
		/// getFmtRegisterNo
		/// </summary>
		private string getFmtRegisterNo(string registerNo, string tattooingNo)
		{
			// Keeps registerNo when it has a value; otherwise tries to derive one from
			// tattooingNo, which must then be non-null.
			string ret = registerNo;
			// Derivation needs tattooingNo to be exactly FrenchAdditionalNoLength long and the
			// FrenchAdditionalNoYearLength characters from index 7 to parse as an integer; if
			// either fails, the empty registerNo is returned as is.
			if (registerNo.IsNullOrEmpty() &&
				tattooingNo.Length == Constants.FrenchAdditionalNoLength &&
				int.TryParse(tattooingNo.Substring(7, Constants.FrenchAdditionalNoYearLength), out int temp))
			{
				// With site length S, year length Y and formatted year length F, the result joins
				// the F characters starting at S+Y−F (the tail of the year segment) with the order
				// segment from S+Y+1, that is, without its first character.
				ret = tattooingNo.Substring(Constants.FrenchAdditionalNoSiteNumberLength + Constants.FrenchAdditionalNoYearLength - Constants.FrenchFormatedTattooingNoYearLength, Constants.FrenchFormatedTattooingNoYearLength)
					+ tattooingNo.Substring(Constants.FrenchAdditionalNoSiteNumberLength + Constants.FrenchAdditionalNoYearLength + 1, Constants.FrenchAdditionalNoOrderNoLength - 1);
			}
			return ret;
		}

		/// <summary>
		/// For French identification and non-blank input, splits the number into site, year and
		/// order segments and puts the separators between them; otherwise returns the input
		/// unchanged. A null separator adds nothing. Input shorter than the three segment lengths
		/// combined throws ArgumentOutOfRangeException, and characters beyond them are dropped.
		/// </summary>
		public static string GetFmtAdditionnalNoWithSeparators(string additionalNo, char? separator1, char? separator2, Porc.Core.Breeding.IdentificationKind identificationKind)
		{
			string ret = additionalNo;
			if (!string.IsNullOrWhiteSpace(additionalNo) && identificationKind == Porc.Core.Breeding.IdentificationKind.French)
			{
				ret = additionalNo.Substring(0, Constants.FrenchAdditionalNoSiteNumberLength)
					+ separator1 + additionalNo.Substring(Constants.FrenchAdditionalNoSiteNumberLength, Constants.FrenchAdditionalNoYearLength)
					+ separator2 + additionalNo.Substring(Constants.FrenchAdditionalNoSiteNumberLength + Constants.FrenchAdditionalNoYearLength, Constants.FrenchAdditionalNoOrderNoLength);
			}

			return ret;
		}

		#endregion

		/// <summary>
		/// Fields whose names start with UF_LABEL_DELIVERY_ are handled as labels and all others go
		/// to the switch below; a name matched by neither keeps its value.
		/// </summary>
		public virtual void DeliveryReportNeedUniqueFieldsData(NeedUniqueFieldsDataEventArgs e, Delivery delivery, Company.ProductionUnit productionUnit, Thirds.Third carrierThird, string registrationNo, PartnershipUserParameter userParameter)
		{
			if (e == null)
			{
				throw new ArgumentNullException("e");
			}
			if (delivery == null)
			{
				throw new ArgumentNullException("delivery");
			}
			if (productionUnit == null)
			{
				throw new ArgumentNullException("productionUnit");
			}

			foreach (FieldData fieldData in e.FieldsData)
			{
				string fieldLabelDeliveryConstant = "UF_LABEL_DELIVERY_";
				string withColonSuffixConstant = "_WITHCOLON";
				string uppercaseSuffixConstant = "_UPPERCASE";

				if (fieldData.Field.Name.StartsWith(fieldLabelDeliveryConstant, StringComparison.OrdinalIgnoreCase))
				{
					// Labels without Topigs_ right after the prefix are left untouched. The prefix
					// tests ignore case, but the suffix tests below use Contains, which is
					// case-sensitive.
					if (fieldData.Field.Name.StartsWith(fieldLabelDeliveryConstant + "Topigs_", StringComparison.OrdinalIgnoreCase))
					{
						string value = string.Empty;
						// The resource key is the name after the label prefix, run through
						// RemoveTextPatternOccurences for _UPPERCASE, _WITHCOLON and Topigs_ and
						// then appended to the ReportDeliveryTopigs resource path.
						string resourceConstant = fieldData.Field.Name.Substring(fieldLabelDeliveryConstant.Length);
						string name = fieldData.Field.Name.Substring(fieldLabelDeliveryConstant.Length);

						resourceConstant = name.RemoveTextPatternOccurences(uppercaseSuffixConstant);
						resourceConstant = resourceConstant.RemoveTextPatternOccurences(withColonSuffixConstant);
						resourceConstant = resourceConstant.RemoveTextPatternOccurences("Topigs_"); //prefix removal

						resourceConstant = string.Format(CultureInfo.InvariantCulture, "Core.Genetic.Reports.Deliveries.ReportDeliveryTopigs.{0}", resourceConstant);
						value = ApplicationResources.Instance.GetString(resourceConstant);


						// The suffixes act on the looked-up text: uppercasing uses the current
						// culture, then the colon form appends a space and a colon, so "Breed"
						// becomes "BREED :" when both suffixes are present.
						if (name.Contains(uppercaseSuffixConstant))
						{
							value = value.ToUpper();
						}
						if (name.Contains(withColonSuffixConstant))
						{
							value = string.Format(CultureInfo.InvariantCulture, "{0} :", value);
						}

						fieldData.Value = value;
					}
				}
				else
				{
					switch (fieldData.Field.Name)
					{
						case "UF_DELIVERY_Topigs_Title":
							fieldData.Value = ApplicationResources.Instance.GetString("Core.Genetic.Reports.Deliveries.ReportDeliveryTopigs.Title");
							break;
							
						case "UF_DELIVERY_Topigs_DeliveryNo":
							// The formatted number is passed as the resource's format argument. A
							// userParameter of any other type reaches FormatDeliveryNo as null, so
							// the stored number is used.
							fieldData.Value = ApplicationResources.Instance.GetString("Core.Genetic.Reports.Deliveries.ReportDeliveryTopigs.DeliveryNo",
								FormatDeliveryNo(delivery.DeliveryNo, userParameter as TopigsPartnershipUserParameter));
							break;
					}
				}
			}
		}
		
		/// <summary>
		/// FormatDeliveryNo selon la préférence OwnerNo
		/// </summary>
		private static string FormatDeliveryNo(string deliveryNo, TopigsPartnershipUserParameter userParameter)
		{
			// The first character is replaced by OwnerNo only when OwnerNo is non-empty and
			// deliveryNo is exactly seven characters long: OwnerNo "AB" and "1234567" give
			// "AB234567". Any other case returns deliveryNo unchanged.
			string ret = deliveryNo;
			if (userParameter != null && !string.IsNullOrEmpty(userParameter.OwnerNo) && deliveryNo.Length == 7)
			{
				ret = $"{userParameter.OwnerNo}{deliveryNo.Substring(1, 3)}{deliveryNo.Substring(4)}";
			}
			return ret;
		}

		#endregion

		/// <summary>
		/// Gets the scheduled task settings of the POTask.ExportSpecificTopigsSesame task.
		/// </summary>
		public virtual List<ScheduledTaskSetting> GetScheduledTaskSettings()
		{
			// One setting that runs every day of the week, launching PO.Application.exe with
			// /novisual for ExportSpecificTopigsSesame; BeginDate is today's local midnight
			// expressed in UTC. TopigsCap16Rule overrides this with its own task.
			return new List<ScheduledTaskSetting> {
				new ScheduledTaskSetting 
				{
					DaysOfWeek = (DaysOfWeek.Sunday | DaysOfWeek.Monday | DaysOfWeek.Tuesday | DaysOfWeek.Wednesday | DaysOfWeek.Thursday | DaysOfWeek.Friday | DaysOfWeek.Saturday),
					EMailTo = null,
					EMailToWhenFailed = null,
					Id = _topigsSesameScheduledTaskId,
					IsDisabled = false,
					LaunchingCommand = ".\\PO.Application.exe",
					LaunchingParameters = @"/novisual",
					MonthsFrequency = null,
					NextExecutionDate = null,
					OwnerId = null,
					OwnerInfos = null,
					Priority = TaskPriority.Normal,
					TaskId = Common.Tasks.POTask.ExportSpecificTopigsSesame,
					BeginDate = DateTime.Today.ToUniversalTime()
				}
			};
		}

		public Type GetPartnershipStaticParameterType()
		{
			return typeof(TopigsPartnershipStaticParameter);
		}

		/// <summary>
		/// A user parameter type exists only at production-unit level; every other level gets null.
		/// </summary>
		public Type GetPartnershipUserParameterType(Common.Partnerships.PartnershipLevel userParameterLevel)
		{
			if (userParameterLevel == Common.Partnerships.PartnershipLevel.ProductionUnit)
			{
				return typeof(TopigsPartnershipUserParameter);
			}
			else
			{
				return null;
			}
		}
		#endregion
	}
}
