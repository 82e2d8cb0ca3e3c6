/*
 * Gives typed access to the settings for restoring a backup under the group
 * Default.IP.RestoreBackup, with values supplied by the provider type named in the attribute. The
 * settings cover the content type, the SQL Server instance, whether to restore into a new domain
 * and its data set label, the location kind, path and web type, the backup file name, and whether
 * to search recursively. Each value property reads and writes the inherited indexer under its own
 * name. Its companion ...Property accessor wraps the same-named entry of the inherited Properties
 * collection in a ParameterPropertyInfo, built once and cached in a private field. Three settings
 * declare defaults: ContentType, NewDomain and RecursiveSearch.
 */
using System;
using System.Configuration;
using Lanlavik.Configuration;

namespace Lanlavik.Progiciel.Configuration
{
	[SettingsProvider(typeof(CommandLineProvider)), SettingsGroupName("Default.IP.RestoreBackup")]
	public class RestoreBackupSection : ParameterSectionBase
	{
		#region Fields
		/// <summary>
		/// Cache fields for the wrappers; each remains null until the matching accessor is read for
		/// the first time.
		/// </summary>
		private ParameterPropertyInfo _contentTypeProperty;
		private ParameterPropertyInfo _sqlServerInstanceProperty;
		private ParameterPropertyInfo _newDomainProperty;
		private ParameterPropertyInfo _newDataSetLabelProperty;
		private ParameterPropertyInfo _locationKindProperty;
		private ParameterPropertyInfo _locationPathProperty;
		private ParameterPropertyInfo _locationWebTypeProperty;
		private ParameterPropertyInfo _backupFileNameProperty;
		private ParameterPropertyInfo _recursiveSearchProperty;
		#endregion
		
		#region Constructors
		public RestoreBackupSection()
			: base() {}
		public RestoreBackupSection(ParameterSectionBase owner)
			: base(owner) {}
		#endregion
		
		#region Properties
		/// <summary>
		/// Declares "Domain" as the default, as the backup section does for its setting of the same
		/// name.
		/// </summary>
		[SettingValue(), global::System.Configuration.DefaultSettingValue("Domain")]
		public System.String ContentType
		{
			get { return ((System.String)(this["ContentType"])); }
			set { this["ContentType"] = value; }
		}
		public ParameterPropertyInfo ContentTypeProperty
		{
			get
			{
				if ((_contentTypeProperty == null))
					_contentTypeProperty = new ParameterPropertyInfo(Properties["ContentType"]);
				return _contentTypeProperty;
			}
		}
		
		/// <summary>
		/// String settings without a declared default come back as null when the indexer holds
		/// null, since the cast passes null through.
		/// </summary>
		[SettingValue()]
		public System.String SqlServerInstance
		{
			get { return ((System.String)(this["SqlServerInstance"])); }
			set { this["SqlServerInstance"] = value; }
		}
		public ParameterPropertyInfo SqlServerInstanceProperty
		{
			get
			{
				if ((_sqlServerInstanceProperty == null))
					_sqlServerInstanceProperty = new ParameterPropertyInfo(Properties["SqlServerInstance"]);
				return _sqlServerInstanceProperty;
			}
		}
		
		/// <summary>
		/// The default text "false" means restoring into a new domain is off unless a value is
		/// supplied.
		/// </summary>
		[SettingValue(), global::System.Configuration.DefaultSettingValue("false")]
		public System.Boolean? NewDomain
		{
			// The bool? unboxing yields null for a null entry and throws InvalidCastException for
			// a stored object that is not a boxed bool.
			get { return (System.Boolean?)(this["NewDomain"]); }
			set { this["NewDomain"] = value; }
		}
		public ParameterPropertyInfo NewDomainProperty
		{
			get
			{
				if ((_newDomainProperty == null))
					_newDomainProperty = new ParameterPropertyInfo(Properties["NewDomain"]);
				return _newDomainProperty;
			}
		}
		
		[SettingValue()]
		public System.String NewDataSetLabel
		{
			get { return ((System.String)(this["NewDataSetLabel"])); }
			set { this["NewDataSetLabel"] = value; }
		}
		public ParameterPropertyInfo NewDataSetLabelProperty
		{
			get
			{
				if ((_newDataSetLabelProperty == null))
					_newDataSetLabelProperty = new ParameterPropertyInfo(Properties["NewDataSetLabel"]);
				return _newDataSetLabelProperty;
			}
		}
		
		[SettingValue()]
		public System.String LocationKind
		{
			get { return ((System.String)(this["LocationKind"])); }
			set { this["LocationKind"] = value; }
		}
		public ParameterPropertyInfo LocationKindProperty
		{
			get
			{
				if ((_locationKindProperty == null))
					_locationKindProperty = new ParameterPropertyInfo(Properties["LocationKind"]);
				return _locationKindProperty;
			}
		}
		
		[SettingValue()]
		public System.String LocationPath
		{
			get { return ((System.String)(this["LocationPath"])); }
			set { this["LocationPath"] = value; }
		}
		public ParameterPropertyInfo LocationPathProperty
		{
			get
			{
				if ((_locationPathProperty == null))
					_locationPathProperty = new ParameterPropertyInfo(Properties["LocationPath"]);
				return _locationPathProperty;
			}
		}
		
		[SettingValue()]
		public System.String LocationWebType
		{
			get { return ((System.String)(this["LocationWebType"])); }
			set { this["LocationWebType"] = value; }
		}
		public ParameterPropertyInfo LocationWebTypeProperty
		{
			get
			{
				if ((_locationWebTypeProperty == null))
					_locationWebTypeProperty = new ParameterPropertyInfo(Properties["LocationWebType"]);
				return _locationWebTypeProperty;
			}
		}
		
		/// <summary>
		/// Like the location settings, BackupFileName has no declared default.
		/// </summary>
		[SettingValue()]
		public System.String BackupFileName
		{
			get { return ((System.String)(this["BackupFileName"])); }
			set { this["BackupFileName"] = value; }
		}
		public ParameterPropertyInfo BackupFileNameProperty
		{
			get
			{
				if ((_backupFileNameProperty == null))
					_backupFileNameProperty = new ParameterPropertyInfo(Properties["BackupFileName"]);
				return _backupFileNameProperty;
			}
		}
		
		/// <summary>
		/// This is the only setting in this section whose default is "true", so recursive search is
		/// on unless a value says otherwise.
		/// </summary>
		[SettingValue(), global::System.Configuration.DefaultSettingValue("true")]
		public System.Boolean? RecursiveSearch
		{
			// Same unboxing rule as NewDomain: null stays null instead of becoming true or false.
			get { return (System.Boolean?)(this["RecursiveSearch"]); }
			set { this["RecursiveSearch"] = value; }
		}
		public ParameterPropertyInfo RecursiveSearchProperty
		{
			get
			{
				// Created on the first read only; the key must stay equal to the RecursiveSearch
				// indexer key.
				if ((_recursiveSearchProperty == null))
					_recursiveSearchProperty = new ParameterPropertyInfo(Properties["RecursiveSearch"]);
				return _recursiveSearchProperty;
			}
		}
		#endregion
	}
}
