/*
 * Export implementation for delivery data in the TopigsSesame format. Writer, Target and Filter
 * are created on first access and then reused, and the three titles are empty. The real checking
 * happens in the three-argument CheckData, which walks every production unit and records each
 * missing identifier, code, recipient third or postal code both as a BusinessResult error and as a
 * line of the treatment report comment. The two-argument CheckData, GetLoadParameter, SendData and
 * GetFormatSteps return newly built objects with nothing added, after checking their arguments
 * where they do.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.ExportDatas;
using Lanlavik.Porc.Core.Genetic.Exports;
using Lanlavik.Progiciel.Data.Treatment;
using System.Text;

namespace Lanlavik.Porc.Core.Specific.TopigsSesame
{
	public class ExportDeliveryTopigsSesameImplementation : IExportGeneticImplementation
	{
		#region Attributes
		/// <summary>
		/// Backing fields for the lazily created properties; each stays null until its property is
		/// first read.
		/// </summary>
		private DeliveryTopigsSesameWriter _writer;
		private ExportDataTarget _target;
		private ExportDataFilter _filter;
		#endregion

		#region Properties
		/// <summary>
		/// Writer
		/// </summary>
		public IGeneticWriter Writer
		{
			get
			{
				if (_writer == null)
				{
					_writer = new DeliveryTopigsSesameWriter();					
				}

				return _writer;
			}
		}

		/// <summary>
		/// Target
		/// </summary>
		public ExportDataTarget Target
		{
			get
			{
				if (_target == null)
				{
					// Exposed as the base ExportDataTarget but built as ExportTopigsSesameTarget.
					_target = new ExportTopigsSesameTarget();
				}
				return _target;
			}
		}

		/// <summary>
		/// Filter
		/// </summary>
		public ExportDataFilter Filter
		{
			get
			{
				if (_filter == null)
				{
					_filter = new ExportDataFilter();					
				}

				return _filter;
			}
		}

		/// <summary>
		/// Title
		/// </summary>
		public string Title
		{
			get { return string.Empty; }
		}

		/// <summary>
		/// FilterTitle
		/// </summary>
		public string FilterTitle
		{
			get { return string.Empty; }
		}

		/// <summary>
		/// TreatmentReportTitle
		/// </summary>
		public string TreatmentReportTitle
		{
			get { return string.Empty; }
		}
		#endregion

		#region Methods
		public BusinessResult CheckData(ExportGeneticData data, TreatmentReport treatmentReport)
		{
			if (data == null)
			{
				throw new ArgumentNullException("data");
			}
			if (treatmentReport == null)
			{
				throw new ArgumentNullException("treatmentReport");
			}

			BusinessResult businessResult = new BusinessResult();

			return businessResult;
		}

		/// <summary>
		/// exportTopigsSesameData is dereferenced without a check and must be non-null. Errors
		/// build up without stopping the loop, so one call reports every problem across all units.
		/// </summary>
		public BusinessResult CheckData(Genetic.Exports.ExportGeneticData data, TreatmentReport treatmentReport, ExportTopigsSesameData exportTopigsSesameData)
		{
			if (data == null)
			{
				throw new ArgumentNullException("data");
			}
			if (treatmentReport == null)
			{
				throw new ArgumentNullException("treatmentReport");
			}

			BusinessResult businessResult = new BusinessResult();

			StringBuilder sb = new StringBuilder();

			foreach (Company.ProductionUnit productionUnit in data.ProductionUnits)
			{
				// A unit with no Sesame entry gets one error and skips the id and code checks, but
				// its deliveries are still checked below.
				if (!exportTopigsSesameData.TopigsSesameDatas.ContainsKey(productionUnit.Id))
				{
					businessResult.AddError(BusinessErrorKindsCore.ExportTopigs.UnknownId, ApplicationResources.Instance.GetString("Core.Specific.TopigsSesame.Messages.SesameIdsUnknown", productionUnit.Name));
					sb.AppendLine(ApplicationResources.Instance.GetString("Core.Specific.TopigsSesame.Messages.SesameIdsUnknown", productionUnit.Name));
				}
				else
				{
					var exportCode = exportTopigsSesameData.TopigsSesameDatas[productionUnit.Id];
					// Id and code are checked independently, so a unit lacking both gets two
					// errors.
					if (string.IsNullOrWhiteSpace(exportCode.TopigsId))
					{
						businessResult.AddError(BusinessErrorKindsCore.ExportTopigs.UnknownId, ApplicationResources.Instance.GetString("Core.Specific.TopigsSesame.Messages.TopigsIdUnknown", productionUnit.Name));
						sb.AppendLine(ApplicationResources.Instance.GetString("Core.Specific.TopigsSesame.Messages.TopigsIdUnknown", productionUnit.Name));
					}

					if (string.IsNullOrWhiteSpace(exportCode.TopigsCode))
					{
						businessResult.AddError(BusinessErrorKindsCore.ExportTopigs.UnknownPostalCode, ApplicationResources.Instance.GetString("Core.Specific.TopigsSesame.Messages.TopigsCodeUnknown", productionUnit.Name));
						sb.AppendLine(ApplicationResources.Instance.GetString("Core.Specific.TopigsSesame.Messages.TopigsCodeUnknown", productionUnit.Name));
					}
				}

				// Units without a deliveries entry, and deliveries without a RecipientThirdId, are
				// skipped. A recipient id missing from data.Thirds is its own error, separate from
				// a blank postal code.
				if (data.Deliveries.ContainsKey(productionUnit.Id))
				{
					foreach (Genetic.Exports.ExportGeneticDelivery delivery in data.Deliveries[productionUnit.Id])
					{
						if (delivery.RecipientThirdId.HasValue)
						{
							if (data.Thirds.ContainsKey(delivery.RecipientThirdId.Value))
							{
								if (string.IsNullOrWhiteSpace(data.Thirds[delivery.RecipientThirdId.Value].PostalCode))
								{
									businessResult.AddError(BusinessErrorKindsCore.ExportTopigs.UnknownPostalCode, ApplicationResources.Instance.GetString("Core.Specific.TopigsSesame.Messages.PostalCodeUnknown", data.Thirds[delivery.RecipientThirdId.Value].Name));
									sb.AppendLine(ApplicationResources.Instance.GetString("Core.Specific.TopigsSesame.Messages.PostalCodeUnknown", data.Thirds[delivery.RecipientThirdId.Value].Name));
								}
							}
							else
							{
								businessResult.AddError(BusinessErrorKindsCore.ExportTopigs.UnknownRecipientThirdId, ApplicationResources.Instance.GetString("Core.Specific.TopigsSesame.Messages.RecipientThirdUnknown", delivery.RecipientThirdId));
								sb.AppendLine(ApplicationResources.Instance.GetString("Core.Specific.TopigsSesame.Messages.RecipientThirdUnknown", delivery.RecipientThirdId.Value));
							}
						}
					}
				}
			}

			// The comment is replaced only when at least one message was collected, one per line;
			// with no errors any existing comment stays as it was.
			if (sb.Length > 0)
			{
				treatmentReport.Comment = sb.ToString().ToCharArray();
			}

			return businessResult;
		}



		/// <summary>
		/// GetLoadParameter
		/// </summary>
		public Genetic.Exports.ExportGeneticLoadParameter GetLoadParameter()
		{
			ExportGeneticLoadParameter loadParameter = new ExportGeneticLoadParameter();

			return loadParameter;
		}

		/// <summary>
		/// SendData
		/// </summary>
		public BusinessResult SendData(ExportGeneticSendParameter sendParameter)
		{
			BusinessResult businessResult = new BusinessResult();

			return businessResult;
		}

		/// <summary>
		/// Both arguments must be non-null; the result is always an empty list, so this
		/// implementation contributes no format steps.
		/// </summary>
		public List<ExportGeneticFormatData> GetFormatSteps(List<Guid> deliveryIds, ExportDataFilter filter)
		{
			if (deliveryIds == null)
			{
				throw new ArgumentNullException("deliveryIds");
			}
			if (filter == null)
			{
				throw new ArgumentNullException("filter");
			}

			return new List<ExportGeneticFormatData>();
		}
		#endregion
	}
}
