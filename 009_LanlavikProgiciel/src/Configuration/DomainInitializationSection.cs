/*
 * Gives typed access to the domain initialization settings under the group
 * Default.IP.DomainInitialization, with values supplied by the provider type named in the
 * attribute. The settings are a licence code and licence file path, an SQL Server instance, the
 * application root account's login, password, first and last name, and a flag for initializing in
 * an old version. Each value property reads and writes the inherited indexer under a key equal to
 * its own name. Its companion ...Property accessor lazily wraps the entry of the same name from
 * the inherited Properties collection in a ParameterPropertyInfo and caches it.
 * InitDomainInOldVersion is the only setting here with a declared default.
 */
using System;
using System.Configuration;
using Lanlavik.Configuration;

namespace Lanlavik.Progiciel.Configuration
{
	[SettingsProvider(typeof(CommandLineProvider)), SettingsGroupName("Default.IP.DomainInitialization")]
	public class DomainInitializationSection : ParameterSectionBase
	{
		#region Fields
		/// <summary>
		/// One cache field per setting, each null until its ...Property accessor is first read.
		/// </summary>
		private ParameterPropertyInfo _licenceCodeProperty;
		private ParameterPropertyInfo _licenceFilePathProperty;
		private ParameterPropertyInfo _sqlServerInstanceProperty;
		private ParameterPropertyInfo _applicationRootLoginProperty;
		private ParameterPropertyInfo _applicationRootPasswordProperty;
		private ParameterPropertyInfo _applicationRootFirstNameProperty;
		private ParameterPropertyInfo _applicationRootLastNameProperty;
		private ParameterPropertyInfo _initDomainInOldVersionProperty;
		#endregion
		
		#region Constructors
		public DomainInitializationSection()
			: base() {}
		public DomainInitializationSection(ParameterSectionBase owner)
			: base(owner) {}
		#endregion
		
		#region Properties
		/// <summary>
		/// String settings cast the indexer result directly, so a null entry is returned as null;
		/// none of the string settings in this section declares a default.
		/// </summary>
		[SettingValue()]
		public System.String LicenceCode
		{
			get { return ((System.String)(this["LicenceCode"])); }
			set { this["LicenceCode"] = value; }
		}
		public ParameterPropertyInfo LicenceCodeProperty
		{
			get
			{
				// Built on the first read and reused afterwards; the key must match the indexer
				// key in LicenceCode, or the wrapper and the value property would refer to
				// different entries.
				if ((_licenceCodeProperty == null))
					_licenceCodeProperty = new ParameterPropertyInfo(Properties["LicenceCode"]);
				return _licenceCodeProperty;
			}
		}
		
		[SettingValue()]
		public System.String LicenceFilePath
		{
			get { return ((System.String)(this["LicenceFilePath"])); }
			set { this["LicenceFilePath"] = value; }
		}
		public ParameterPropertyInfo LicenceFilePathProperty
		{
			get
			{
				if ((_licenceFilePathProperty == null))
					_licenceFilePathProperty = new ParameterPropertyInfo(Properties["LicenceFilePath"]);
				return _licenceFilePathProperty;
			}
		}
		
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
		/// The four ApplicationRoot settings follow the same pattern, each keyed by its own
		/// property name.
		/// </summary>
		[SettingValue()]
		public System.String ApplicationRootLogin
		{
			get { return ((System.String)(this["ApplicationRootLogin"])); }
			set { this["ApplicationRootLogin"] = value; }
		}
		public ParameterPropertyInfo ApplicationRootLoginProperty
		{
			get
			{
				if ((_applicationRootLoginProperty == null))
					_applicationRootLoginProperty = new ParameterPropertyInfo(Properties["ApplicationRootLogin"]);
				return _applicationRootLoginProperty;
			}
		}
		
		[SettingValue()]
		public System.String ApplicationRootPassword
		{
			get { return ((System.String)(this["ApplicationRootPassword"])); }
			set { this["ApplicationRootPassword"] = value; }
		}
		public ParameterPropertyInfo ApplicationRootPasswordProperty
		{
			get
			{
				if ((_applicationRootPasswordProperty == null))
					_applicationRootPasswordProperty = new ParameterPropertyInfo(Properties["ApplicationRootPassword"]);
				return _applicationRootPasswordProperty;
			}
		}
		
		[SettingValue()]
		public System.String ApplicationRootFirstName
		{
			get { return ((System.String)(this["ApplicationRootFirstName"])); }
			set { this["ApplicationRootFirstName"] = value; }
		}
		public ParameterPropertyInfo ApplicationRootFirstNameProperty
		{
			get
			{
				if ((_applicationRootFirstNameProperty == null))
					_applicationRootFirstNameProperty = new ParameterPropertyInfo(Properties["ApplicationRootFirstName"]);
				return _applicationRootFirstNameProperty;
			}
		}
		
		[SettingValue()]
		public System.String ApplicationRootLastName
		{
			get { return ((System.String)(this["ApplicationRootLastName"])); }
			set { this["ApplicationRootLastName"] = value; }
		}
		public ParameterPropertyInfo ApplicationRootLastNameProperty
		{
			get
			{
				if ((_applicationRootLastNameProperty == null))
					_applicationRootLastNameProperty = new ParameterPropertyInfo(Properties["ApplicationRootLastName"]);
				return _applicationRootLastNameProperty;
			}
		}
		
		/// <summary>
		/// The default text "false" applies when nothing else supplies this value.
		/// </summary>
		[SettingValue(), global::System.Configuration.DefaultSettingValue("false")]
		public System.Boolean? InitDomainInOldVersion
		{
			// Unboxing into bool? gives null for a null entry, and throws InvalidCastException if
			// the stored object is not a boxed bool.
			get { return (System.Boolean?)(this["InitDomainInOldVersion"]); }
			set { this["InitDomainInOldVersion"] = value; }
		}
		public ParameterPropertyInfo InitDomainInOldVersionProperty
		{
			get
			{
				// Last of the lazily built wrappers; adding a setting means adding a field, a
				// value property and an accessor, all using one key string.
				if ((_initDomainInOldVersionProperty == null))
					_initDomainInOldVersionProperty = new ParameterPropertyInfo(Properties["InitDomainInOldVersion"]);
				return _initDomainInOldVersionProperty;
			}
		}
		#endregion
	}
}
