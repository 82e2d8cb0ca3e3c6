/*
 * Wraps a PackageExecutionInfos entity as a view with three string properties: command line,
 * application description and version. Each property forwards to GetValue or SetValue through a
 * static descriptor.
 */
using System;
using Lanlavik.Data.Deployment;
using Lanlavik.Windows.Data;

namespace Lanlavik.Progiciel.Windows.Deployment
{
	public class PackageExecutionInfosView : EntityViewBase<PackageExecutionInfos>
	{
		/// <summary>
		/// Unlike the value descriptors below, this instance descriptor is declared without a
		/// member name.
		/// </summary>
		public static readonly EntityInstanceProperty<PackageExecutionInfosView> PackageExecutionInfosViewInstance = new EntityInstanceProperty<PackageExecutionInfosView>();
		public static readonly EntityValueProperty<PackageExecutionInfosView, string> CommandLineProperty = new EntityValueProperty<PackageExecutionInfosView, string>("CommandLine");
		public static readonly EntityValueProperty<PackageExecutionInfosView, string> ApplicationDescriptionProperty = new EntityValueProperty<PackageExecutionInfosView, string>("ApplicationDescription");
		public static readonly EntityValueProperty<PackageExecutionInfosView, string> VersionProperty = new EntityValueProperty<PackageExecutionInfosView, string>("Version");
		/// <summary>
		/// Every wrapper here is both readable and writable.
		/// </summary>
		public string CommandLine
		{
			get { return GetValue(CommandLineProperty); }
			set { SetValue(CommandLineProperty, value); }
		}
		public string ApplicationDescription
		{
			get { return GetValue(ApplicationDescriptionProperty); }
			set { SetValue(ApplicationDescriptionProperty, value); }
		}
		public string Version
		{
			get { return GetValue(VersionProperty); }
			set { SetValue(VersionProperty, value); }
		}
	}
}
