/*
 * Wraps a SetupDescription entity for the UI. It exposes descriptive text, the package kind, the
 * target platform and OS versions, an update level, a version range and a validity date range.
 * PackagesDescriptions holds child descriptions, each wrapped again as a SetupDescriptionView, so
 * a description can contain nested descriptions to any depth. Every property forwards to GetValue
 * or SetValue through one of the static descriptors declared at the top.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Windows.Data;
using Lanlavik.Rights;
using Lanlavik.Data;
using Lanlavik.Data.Deployment;
using Lanlavik.Platform;
using System.Windows;

namespace Lanlavik.Progiciel.Windows.Deployment
{
	public class SetupDescriptionView : EntityViewBase<SetupDescription>
	{
		/// <summary>
		/// An instance descriptor declared without a member name, unlike the value and list
		/// descriptors that follow.
		/// </summary>
		public static readonly EntityInstanceProperty<SetupDescriptionView> SetupDescriptionViewInstance = new EntityInstanceProperty<SetupDescriptionView>();
		public static readonly EntityValueProperty<SetupDescriptionView, string> ApplicationNameProperty = new EntityValueProperty<SetupDescriptionView, string>("ApplicationName");
		public static readonly EntityValueProperty<SetupDescriptionView, bool> FullSetupProperty = new EntityValueProperty<SetupDescriptionView, bool>("FullSetup");
		public static readonly EntityValueProperty<SetupDescriptionView, string> InformationProperty = new EntityValueProperty<SetupDescriptionView, string>("Information");
		/// <summary>
		/// A list of plain strings. It is declared with a primitive list descriptor, not the entity
		/// list descriptor used for child descriptions.
		/// </summary>
		public static readonly EntityListPrimitiveProperty<SetupDescriptionView, string> OSVersionsProperty = new EntityListPrimitiveProperty<SetupDescriptionView, string>("OSVersions");
		/// <summary>
		/// The value is typed as the SetupPackageType enum.
		/// </summary>
		public static readonly EntityValueProperty<SetupDescriptionView, SetupPackageType> PackageDataTypeProperty = new EntityValueProperty<SetupDescriptionView, SetupPackageType>("PackageDataType");
		/// <summary>
		/// Each child entity is exposed as a SetupDescriptionView, the same type as this class.
		/// </summary>
		public static readonly EntityListProperty<SetupDescriptionView, SetupDescription, SetupDescriptionView> PackagesDescriptionsProperty = new EntityListProperty<SetupDescriptionView, SetupDescription, SetupDescriptionView>("PackagesDescriptions");
		public static readonly EntityValueProperty<SetupDescriptionView, OSPlatformEnum> PlatformProperty = new EntityValueProperty<SetupDescriptionView, OSPlatformEnum>("Platform");
		public static readonly EntityValueProperty<SetupDescriptionView, string> TitleProperty = new EntityValueProperty<SetupDescriptionView, string>("Title");
		public static readonly EntityValueProperty<SetupDescriptionView, SetupUpdateLevel> UpdateTypeProperty = new EntityValueProperty<SetupDescriptionView, SetupUpdateLevel>("UpdateType");
		/// <summary>
		/// The minimum and maximum validity dates are stored as DateTime values. Nothing here
		/// checks that the minimum is not after the maximum.
		/// </summary>
		public static readonly EntityValueProperty<SetupDescriptionView, DateTime> ValidityMaxDateProperty = new EntityValueProperty<SetupDescriptionView, DateTime>("ValidityMaxDate");
		public static readonly EntityValueProperty<SetupDescriptionView, DateTime> ValidityMinDateProperty = new EntityValueProperty<SetupDescriptionView, DateTime>("ValidityMinDate");
		/// <summary>
		/// The version and its bounds are kept as strings. This class does not parse or compare
		/// them.
		/// </summary>
		public static readonly EntityValueProperty<SetupDescriptionView, string> VersionProperty = new EntityValueProperty<SetupDescriptionView, string>("Version");
		public static readonly EntityValueProperty<SetupDescriptionView, string> VersionMaxProperty = new EntityValueProperty<SetupDescriptionView, string>("VersionMax");
		public static readonly EntityValueProperty<SetupDescriptionView, string> VersionMinProperty = new EntityValueProperty<SetupDescriptionView, string>("VersionMin");

		public string ApplicationName
		{
			get { return GetValue(ApplicationNameProperty); }
			set { SetValue(ApplicationNameProperty, value); }
		}

		public bool FullSetup
		{
			get { return GetValue(FullSetupProperty); }
			set { SetValue(FullSetupProperty, value); }
		}

		public string Information
		{
			get { return GetValue(InformationProperty); }
			set { SetValue(InformationProperty, value); }
		}

		/// <summary>
		/// The suppression permits a setter, so the whole OSVersions list can be replaced, not just
		/// read.
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
		public System.Collections.Generic.IList<string> OSVersions
		{
			get { return GetValue(OSVersionsProperty); }
			set { SetValue(OSVersionsProperty, value); }
		}

		public SetupPackageType PackageDataType
		{
			get { return GetValue(PackageDataTypeProperty); }
			set { SetValue(PackageDataTypeProperty, value); }
		}

		/// <summary>
		/// This list has only a getter, unlike OSVersions. The child collection itself cannot be
		/// replaced through this view.
		/// </summary>
		public ListView<SetupDescriptionView> PackagesDescriptions
		{
			get { return GetValue(PackagesDescriptionsProperty); }
		}

		/// <summary>
		/// The value is typed as the OSPlatformEnum from Lanlavik.Platform.
		/// </summary>
		public OSPlatformEnum Platform
		{
			get { return GetValue(PlatformProperty); }
			set { SetValue(PlatformProperty, value); }
		}

		public string Title
		{
			get { return GetValue(TitleProperty); }
			set { SetValue(TitleProperty, value); }
		}
		/// <summary>
		/// Holds a SetupUpdateLevel value, despite the property being named UpdateType.
		/// </summary>
		public SetupUpdateLevel UpdateType
		{
			get { return GetValue(UpdateTypeProperty); }
			set { SetValue(UpdateTypeProperty, value); }
		}

		public DateTime ValidityMaxDate
		{
			get { return GetValue(ValidityMaxDateProperty); }
			set { SetValue(ValidityMaxDateProperty, value); }
		}

		public DateTime ValidityMinDate
		{
			get { return GetValue(ValidityMinDateProperty); }
			set { SetValue(ValidityMinDateProperty, value); }
		}

		public string Version
		{
			get { return GetValue(VersionProperty); }
			set { SetValue(VersionProperty, value); }
		}
		public string VersionMax
		{
			get { return GetValue(VersionMaxProperty); }
			set { SetValue(VersionMaxProperty, value); }
		}
		public string VersionMin
		{
			get { return GetValue(VersionMinProperty); }
			set { SetValue(VersionMinProperty, value); }
		}
	}
}
