/*
 * Variant of TopigsRule that changes two things: the delivery report title gets a different
 * resource string, and the scheduled task it registers runs ExportSpecificTopigsCAP16Sesame
 * instead of the base task. All other report behaviour is inherited unchanged.
 */
using System;
using System.Collections.Generic;
using DocumentFormat.OpenXml;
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
using Lanlavik.Progiciel.Data.Treatment;
using System.Data;

namespace Lanlavik.Porc.Core.Specific.Topigs
{
	public class TopigsCap16Rule : TopigsRule
	{
		#region Attributes
		/// <summary>
		/// Same GUID literal as the field in TopigsRule, so the setting built here carries the same
		/// Id as the base rule's setting.
		/// </summary>
		private static readonly Guid _topigsSesameScheduledTaskId = new Guid("43129EB2-52DF-4037-89DB-3FBEFC0B1609");
		#endregion

		#region Methods
		public override void DeliveryReportNeedUniqueFieldsData(NeedUniqueFieldsDataEventArgs e, Delivery delivery, Company.ProductionUnit productionUnit, Thirds.Third carrierThird, string registrationNo, PartnershipUserParameter userParameter)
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

			// The base fills labels, the delivery number and the standard title, and the loop
			// below then overwrites only UF_DELIVERY_Topigs_Title, so the base call has to run
			// first.
			base.DeliveryReportNeedUniqueFieldsData(e, delivery, productionUnit, carrierThird, registrationNo, userParameter);

			foreach (FieldData fieldData in e.FieldsData)
			{
				string fieldConstant = fieldData.Field.Name;

				switch (fieldConstant)
				{
					case "UF_DELIVERY_Topigs_Title":
						fieldData.Value = ApplicationResources.Instance.GetString("Core.Genetic.Reports.Deliveries.ReportDeliveryTopigs.TitleCaps16");
						break;
				}
			}
		}

		/// <summary>
		/// Gets the scheduled task settings of the POTask.ExportSpecificTopigsCAP16Sesame task.
		/// </summary>
		public override List<ScheduledTaskSetting> GetScheduledTaskSettings()
		{
			// Returns one setting that runs every day of the week and launches PO.Application.exe
			// with /novisual. BeginDate is today's local midnight converted to UTC: at UTC+2 it
			// becomes 22:00 UTC of the previous day.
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
					TaskId = Common.Tasks.POTask.ExportSpecificTopigsCAP16Sesame,
					BeginDate = DateTime.Today.ToUniversalTime()
				}
			};
		}

		#endregion
	}
}
