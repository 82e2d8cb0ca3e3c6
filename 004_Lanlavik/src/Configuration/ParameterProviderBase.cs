using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace Lanlavik.Configuration
{
  /// <summary>
  /// Provides the ParameterProviderBase Class
  /// </summary>
  [ComVisible(false)]
  public abstract class ParameterProviderBase : SettingsProvider, IApplicationSettingsProvider
  {
    private string _applicationName;
     
    /// <summary>
    /// Retrieves the previous version of the application settings for the specified settings property.
    /// </summary>
    /// <param name="context">A <see cref="T:System.Configuration.SettingsContext" /> containing context information to associate with the <see cref="T:System.Configuration.SettingsProperty" />.</param>
    /// <param name="property">A <see cref="T:System.Configuration.SettingsProperty" /> that is the subject of the previous version to retrieve.</param>
    /// <returns>
    /// A <see cref="T:System.Configuration.SettingsPropertyValue" /> that represents the value of the specified <paramref name="property" />, using the version from the previous version of the application.
    /// </returns>
    /// <exception cref="T:System.Configuration.SettingsPropertyNotFoundException">The <paramref name="property" /> could not be found.</exception>
    /// <exception cref="T:System.Configuration.SettingsPropertyWrongTypeException">The <paramref name="property" /> is the wrong type.</exception>
    [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
    public virtual SettingsPropertyValue GetPreviousVersion(SettingsContext context, SettingsProperty property)
    {
      throw new NotSupportedException();
    }

    /// <summary>
    /// Resets the application settings to their default values for the specified application instance.
    /// </summary>
    /// <param name="context">A <see cref="T:System.Configuration.SettingsContext" /> containing context data to be used while performing the reset.</param>
    [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
    public virtual void Reset(SettingsContext context)
    {
      throw new NotSupportedException();
    }

    /// <summary>
    /// Updates a previous version of user-scoped application settings to the current version.
    /// </summary>
    /// <param name="context">A <see cref="T:System.Configuration.SettingsContext" /> containing context data to be used while performing the upgrade.</param>
    /// <param name="properties">A <see cref="T:System.Configuration.SettingsPropertyCollection" /> containing properties to copy from a previous version of the application.</param>
    [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
    public virtual void Upgrade(SettingsContext context, SettingsPropertyCollection properties)
    {
      throw new NotSupportedException();
    }

    /// <summary>
    /// Read-only providers (command line, ini file) keep nothing: the values are left as they are.
    /// </summary>
    /// <param name="context">A <see cref="T:System.Configuration.SettingsContext" /> describing the current application usage.</param>
    /// <param name="collection">The <see cref="T:System.Configuration.SettingsPropertyValue" /> objects to store.</param>
    public override void SetPropertyValues(SettingsContext context, SettingsPropertyValueCollection collection)
    {
    }
    
    /// <summary>
    /// Initializes a new instance of the provider, and sets the name of the provider if it is not empty.
    /// </summary>
    /// <param name="name">The friendly name of the provider.</param>
    /// <param name="config">A collection of the name/value pairs representing the provider-specific attributes specified in the configuration for this provider.</param>
    public override void Initialize(string name, NameValueCollection config)
    {
      // A nameless provider falls back to its type name, because base.Initialize rejects an empty
      // name.
      if (string.IsNullOrEmpty(name))
        name = ToString();

      base.Initialize(name, config);
    }

    /// <summary>
    /// The name of the current application.
    /// </summary>
    public override string ApplicationName
    {
      get { return _applicationName; }
      set { _applicationName = value; }
    }

    /// <summary>
    /// Gets the name of the current section.
    /// </summary>
    /// <returns>
    /// The name of the current section; otherwise, an empty string ("").
    /// </returns>
    /// <param name="context">The context of the section to query.</param>
    protected virtual string GetSectionName(SettingsContext context)
    {
      string sectionName = (string)context["GroupName"];
      string settingsKey = (string)context["SettingsKey"];
      // Example: group "Default.IW.Render" with key "A" gives "Default.IW.Render.A". Without a
      // key, the group name is used alone.
      if (!string.IsNullOrEmpty(settingsKey))
        sectionName = string.Format(CultureInfo.InvariantCulture, "{0}.{1}", sectionName, settingsKey);
      return sectionName;
    }

    /// <summary>
    /// Gets the parameter section object.
    /// </summary>
    /// <returns>
    /// The parameter section object; otherwise, an null
    /// </returns>
    /// <param name="context">The context of the section to query.</param>
    protected virtual ParameterSectionBase GetParameterObject(SettingsContext context)
    {
      // Returns null when the context was not filled by a ParameterSectionBase constructor.
      return context[ParameterSectionBase.ParameterClassContext] as ParameterSectionBase;
    }
  }
}
