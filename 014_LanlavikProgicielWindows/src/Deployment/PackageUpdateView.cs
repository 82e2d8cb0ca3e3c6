/*
 * Wraps a PackageUpdate entity. It exposes its setup description as a SetupDescriptionView and its
 * execution data as a PackageExecutionInfosView, so nested entities are reached as nested views. A
 * writable validity flag sits beside them.
 */
using Lanlavik.Windows.Data;
using Lanlavik.Rights;
using Lanlavik.Data;
using Lanlavik.Data.Deployment;
using System.Windows;
using System.Windows.Controls;
namespace Lanlavik.Progiciel.Windows.Deployment
{
	public class PackageUpdateView : EntityViewBase<PackageUpdate>
	{
		public static readonly EntityInstanceProperty<PackageUpdateView> PackageUpdateViewInstance = new EntityInstanceProperty<PackageUpdateView>();
		/// <summary>
		/// The generic arguments name both the referenced entity type and the view type used to
		/// wrap it.
		/// </summary>
		public static readonly EntityReferenceProperty<PackageUpdateView, SetupDescription, SetupDescriptionView> PackageDescriptionProperty = new EntityReferenceProperty<PackageUpdateView, SetupDescription, SetupDescriptionView>("PackageDescription");
		public static readonly EntityReferenceProperty<PackageUpdateView, PackageExecutionInfos, PackageExecutionInfosView> ExecutionInfosProperty = new EntityReferenceProperty<PackageUpdateView, PackageExecutionInfos, PackageExecutionInfosView>("ExecutionInfos");
		public static readonly EntityValueProperty<PackageUpdateView, bool> IsValidProperty = new EntityValueProperty<PackageUpdateView, bool>("IsValid");

		/// <summary>
		/// The reference has only a getter, so callers can read the nested view but cannot replace
		/// it through this class.
		/// </summary>
		public SetupDescriptionView PackageDescription
		{
			get { return GetValue(PackageDescriptionProperty); }
		}

		public PackageExecutionInfosView ExecutionInfos
		{
			get { return GetValue(ExecutionInfosProperty); }
		}

		/// <summary>
		/// IsValid is the only member of this view that can be written.
		/// </summary>
		public bool IsValid
		{
			get { return GetValue(IsValidProperty); }
			set { SetValue(IsValidProperty, value); }
		}
	}
}
