/*
 * Gives typed access to the backup settings: content type, whether to replace the old backup, and
 * the location kind, path and web type. The settings belong to the group Default.IP.Backup, and
 * the provider type named in the attribute supplies their values. Each value property reads and
 * writes the inherited string-keyed indexer under its own name. Its companion ...Property accessor
 * wraps the entry of the same name from the inherited Properties collection in a
 * ParameterPropertyInfo. The wrapper is built on first read and kept in a private field.
 */
using System;
using System.Configuration;
using Lanlavik.Configuration;

namespace Lanlavik.Progiciel.Configuration
{
	[SettingsGroupName("Default.IP.Backup"), SettingsProvider(typeof(CommandLineProvider))]
	public class BackupSection : ParameterSectionBase
	{
		#region Fields
		/// <summary>
		/// Cache fields for the ...Property accessors; each stays null until its accessor is first
		/// read, then holds the wrapper for that one setting.
		/// </summary>
		private ParameterPropertyInfo _contentTypeProperty;
		private ParameterPropertyInfo _replaceOldBackupProperty;
		private ParameterPropertyInfo _locationKindProperty;
		private ParameterPropertyInfo _locationPathProperty;
		private ParameterPropertyInfo _locationWebTypeProperty;
		#endregion
		
		#region Constructors
		public BackupSection()
			: base() {}
		public BackupSection(ParameterSectionBase owner)
			: base(owner) {}
		#endregion
		
		#region Properties
		/// <summary>
		/// "Domain" is the declared default for this setting; the getter casts the indexer result
		/// straight to string, so a null entry comes back as null.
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
				// The wrapper is created on the first read only, and later reads return the same
				// instance; the key here must stay equal to the indexer key in ContentType so both
				// name one setting.
				if ((_contentTypeProperty == null))
					_contentTypeProperty = new ParameterPropertyInfo(Properties["ContentType"]);
				return _contentTypeProperty;
			}
		}
		
		[SettingValue(), global::System.Configuration.DefaultSettingValue("false")]
		public System.Boolean? ReplaceOldBackup
		{
			// The unboxing cast to bool? turns a null entry into null rather than false; a stored
			// object that is neither null nor a boxed bool makes the cast throw
			// InvalidCastException.
			get { return (System.Boolean?)(this["ReplaceOldBackup"]); }
			set { this["ReplaceOldBackup"] = value; }
		}
		public ParameterPropertyInfo ReplaceOldBackupProperty
		{
			get
			{
				if ((_replaceOldBackupProperty == null))
					_replaceOldBackupProperty = new ParameterPropertyInfo(Properties["ReplaceOldBackup"]);
				return _replaceOldBackupProperty;
			}
		}
		
		/// <summary>
		/// No default is declared for the location settings, unlike ContentType and
		/// ReplaceOldBackup.
		/// </summary>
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
				// Same lazy pattern as the other accessors; renaming LocationWebType means
				// changing this key and the indexer keys together.
				if ((_locationWebTypeProperty == null))
					_locationWebTypeProperty = new ParameterPropertyInfo(Properties["LocationWebType"]);
				return _locationWebTypeProperty;
			}
		}
		#endregion
	}
}
