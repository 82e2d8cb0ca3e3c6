/*
 * Gives the delivery export wizard's entity a bindable view. The target and the filter are reached
 * as views of their own entities through read-only reference properties. The key, the progress
 * label, the error flag and message, the treatment report id and the delivery id are plain values,
 * read and written through EntityValueProperty descriptors. All descriptors are static and built
 * by field initializers in declaration order when the type is first used, and each wrapper
 * property only forwards to GetValue or SetValue with its descriptor.
 */
using System;
using Lanlavik.Porc.Core.Common.ExportDatas;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Genetic.Exports.Deliveries.ExportDelivery
{
	/// <summary>
	/// View of the delivery export wizard's entity (<see cref="UIExportDelivery"/>): its target and filter views and
	/// the values the module reads and sets while the export runs.
	/// </summary>
	public class UIExportDeliveryView : EntityViewBase<UIExportDelivery>
	{
		public static readonly EntityInstanceProperty<UIExportDelivery, UIExportDeliveryView> UIExportDeliveryViewInstance = new EntityInstanceProperty<UIExportDelivery, UIExportDeliveryView>();

		/// <summary>
		/// Target and Filter have getters only: the reference property hands back a view of the
		/// nested entity, so callers change the target or filter through that view rather than by
		/// replacing it here.
		/// </summary>
		public static readonly ViewBase<UIExportDelivery>.EntityReferenceProperty<UIExportDeliveryView, ExportDataTarget, IViewBase<ExportDataTarget>> TargetProperty = new ViewBase<UIExportDelivery>.EntityReferenceProperty<UIExportDeliveryView, ExportDataTarget, IViewBase<ExportDataTarget>>("Target");

		public static readonly ViewBase<UIExportDelivery>.EntityReferenceProperty<UIExportDeliveryView, ExportDataFilter, IViewBase<ExportDataFilter>> FilterProperty = new ViewBase<UIExportDelivery>.EntityReferenceProperty<UIExportDeliveryView, ExportDataFilter, IViewBase<ExportDataFilter>>("Filter");

		/// <summary>
		/// Each descriptor's name is the same as the name of its wrapper property below.
		/// </summary>
		public static readonly EntityValueProperty<UIExportDelivery, UIExportDeliveryView, RepositoryConceptEntityKey> RepositoryExportKeyProperty = new EntityValueProperty<UIExportDelivery, UIExportDeliveryView, RepositoryConceptEntityKey>("RepositoryExportKey");

		public static readonly EntityValueProperty<UIExportDelivery, UIExportDeliveryView, string> ProgressFormatLabelProperty = new EntityValueProperty<UIExportDelivery, UIExportDeliveryView, string>("ProgressFormatLabel");

		public static readonly EntityValueProperty<UIExportDelivery, UIExportDeliveryView, bool> IsErrorProperty = new EntityValueProperty<UIExportDelivery, UIExportDeliveryView, bool>("IsError");

		public static readonly EntityValueProperty<UIExportDelivery, UIExportDeliveryView, string> ErrorMessageProperty = new EntityValueProperty<UIExportDelivery, UIExportDeliveryView, string>("ErrorMessage");

		public static readonly EntityValueProperty<UIExportDelivery, UIExportDeliveryView, Guid> TreatmentReportIdProperty = new EntityValueProperty<UIExportDelivery, UIExportDeliveryView, Guid>("TreatmentReportId");

		public static readonly EntityValueProperty<UIExportDelivery, UIExportDeliveryView, Guid?> DeliveryIdProperty = new EntityValueProperty<UIExportDelivery, UIExportDeliveryView, Guid?>("DeliveryId");

		public IViewBase<ExportDataTarget> Target
		{
			get
			{
				return GetValue(TargetProperty);
			}
		}

		public IViewBase<ExportDataFilter> Filter
		{
			get
			{
				return GetValue(FilterProperty);
			}
		}

		public RepositoryConceptEntityKey RepositoryExportKey
		{
			get
			{
				return GetValue(RepositoryExportKeyProperty);
			}

			set
			{
				SetValue(RepositoryExportKeyProperty, value);
			}
		}

		public string ProgressFormatLabel
		{
			get
			{
				return GetValue(ProgressFormatLabelProperty);
			}

			set
			{
				SetValue(ProgressFormatLabelProperty, value);
			}
		}

		/// <summary>
		/// IsError and ErrorMessage are separate values: setting one leaves the other as it was.
		/// </summary>
		public bool IsError
		{
			get
			{
				return GetValue(IsErrorProperty);
			}

			set
			{
				SetValue(IsErrorProperty, value);
			}
		}

		public string ErrorMessage
		{
			get
			{
				return GetValue(ErrorMessageProperty);
			}

			set
			{
				SetValue(ErrorMessageProperty, value);
			}
		}

		public Guid TreatmentReportId
		{
			get
			{
				return GetValue(TreatmentReportIdProperty);
			}

			set
			{
				SetValue(TreatmentReportIdProperty, value);
			}
		}

		/// <summary>
		/// DeliveryId is nullable, so it can be null to show that no delivery is set, while
		/// TreatmentReportId always holds some Guid.
		/// </summary>
		public Guid? DeliveryId
		{
			get
			{
				return GetValue(DeliveryIdProperty);
			}

			set
			{
				SetValue(DeliveryIdProperty, value);
			}
		}
	}
}
