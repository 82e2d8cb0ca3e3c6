using Lanlavik.Security.Cryptography;


using System;
using System.Collections;
using System.Configuration;
using System.Globalization;
using System.Runtime.Versioning;
using System.Security.Permissions;
using System.Xml;

namespace Lanlavik.Configuration
{
/// <summary>
  /// Provides the ParameterConfigFileProvider Class
  /// </summary>
  [System.Runtime.InteropServices.ComVisible(false)]
  public class ParameterConfigFileProvider : ParameterProviderBase
  {
    /// <summary>
    /// Prefix for override variables and for group names. It is stripped from the group name before
    /// the variable name is built.
    /// </summary>
    private const String _parameterPrefix = "IW.";

    private readonly string _filePath;
    private readonly Boolean _useVersionning;
    private ConfigFileStore _store;
    private XmlEscaper _escaper;

    /// <summary>
    /// Initializes a new instance of the ParameterConfigFileProvider class with a store file path
    /// </summary>
    /// <param name="filePath">The store file path to use for reading and writing settings.</param>
    /// <param name="useVersionning">Uses versioning</param>
    public ParameterConfigFileProvider(String filePath, Boolean useVersionning)
    {
      _filePath = filePath;
      _useVersionning = useVersionning;
    }

    /// <summary>
    /// Returns the collection of settings property values for the specified application instance and settings property group.
    /// </summary>
    /// <param name="context">A <see cref="SettingsContext"/> describing the current application usage.</param>
    /// <param name="collection">A <see cref="SettingsPropertyCollection"/> containing the settings property group whose values are to be retrieved.</param>
    /// <returns>
    ///   A <see cref="SettingsPropertyValueCollection"/> containing the values for the specified settings property group.
    /// </returns>
    public override SettingsPropertyValueCollection GetPropertyValues(SettingsContext context, SettingsPropertyCollection collection)
    {
      SettingsPropertyValueCollection values = new SettingsPropertyValueCollection();

      string sectionName = GetSectionName(context);
      ParameterSectionBase parameterObject = GetParameterObject(context);
      // Stored values are read once per call. Environment overrides are checked for each property
      // and win over the file.
      IDictionary storedSettings = Store.ReadSettings(sectionName, parameterObject);

      foreach (SettingsProperty property in collection)
      {
        string propertyName = property.Name;
        SettingsPropertyValue value = new SettingsPropertyValue(property);

        object overrideValue;
        // Precedence is environment variable, then stored file value, then the declared default,
        // then null.
        if (TryGetEnvironmentVariableOverride(propertyName, context, value.Property.PropertyType, out overrideValue))
        {
          value.SerializedValue = overrideValue;
        }
        else if (storedSettings.Contains(propertyName))
        {
          StoredSetting settingElement = (StoredSetting)storedSettings[propertyName];
          string storedText = settingElement.Value.InnerXml;
          Boolean getCryptValue = false;

          foreach (Attribute attribute in property.Attributes.Values)
          {
            if (attribute is CryptSettingValueAttribute)
            {
              getCryptValue = true;
              break;
            }
          }

          if (getCryptValue)
          {
            // Decryption runs before unescaping, the reverse of the write order in
            // SerializeToXmlElement.
            storedText = SymetricCryptography.DecryptString(storedText);
          }

          if (settingElement.SerializeAs == SettingsSerializeAs.String)
          {
            storedText = Escaper.Unescape(storedText);
          }

          if (property.PropertyType == typeof(DateTime) || property.PropertyType == typeof(DateTime?))
          {
            // Dates use a fixed invariant layout, for example "31/12/2024-08:05:00". Text that
            // does not match falls back to the normal deserializer.
            if (DateTime.TryParseExact(storedText, "dd/MM/yyyy-HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out var propertyValue))
            {
              value.PropertyValue = propertyValue;
            }
            else
            {
              value.SerializedValue = storedText;
            }
          }
          else
          {
            value.SerializedValue = storedText;
          }
        }
        else if (property.DefaultValue != null)
        {
          value.SerializedValue = property.DefaultValue;
        }
        else
        {
          value.PropertyValue = null;
        }

        // Freshly loaded values are clean, so a later Save skips them unless they change.
        value.IsDirty = false;
        values.Add(value);
      }

      return values;
    }


    private static bool TryGetEnvironmentVariableOverride(string propertyName, SettingsContext context, Type propertyType, out object overrideValue)
    {
      // Example: group "Default.IW.Render" becomes "Render", so property WritePackagePath reads
      // variable IW.Render.WritePackagePath. Group "Default" gives an empty section and
      // IW.WritePackagePath.
      var sectionName = ((String)context["GroupName"]).Replace("Default.", string.Empty).Replace("Default", string.Empty).Replace(_parameterPrefix, string.Empty);

      string variableName;
      if (string.IsNullOrEmpty(sectionName))
      {
        variableName = string.Format(CultureInfo.InvariantCulture, "{0}{1}", _parameterPrefix, propertyName);
      }
      else
      {
        variableName = string.Format(CultureInfo.InvariantCulture, "{0}{1}.{2}", _parameterPrefix, sectionName, propertyName);
      }

      // Boolean settings also accept numeric text such as "1". The result is normalised to "true"
      // or "false" for the serializer.
      if (propertyType == typeof(bool) || propertyType == typeof(bool?))
      {
        bool boolValue;
        if (EnvironmentVariableHelper.TryGetBoolean(variableName, out boolValue))
        {
          if (boolValue)
          {
            overrideValue = "true";
          }
          else
          {
            overrideValue = "false";
          }
          return true;
        }
      }

      string stringValue;
      // Reached when a bool variable does not parse. The raw text is still passed on, so
      // deserialization decides whether it fails.
      if (EnvironmentVariableHelper.TryGetWithContent(variableName, out stringValue))
      {
        overrideValue = stringValue;
        return true;
      }

      // A whitespace-only variable is treated as absent and does not override.
      overrideValue = null;
      return false;
    }

    /// <summary>
    /// Sets the values of the specified group of property settings.
    /// </summary>
    /// <param name="context">A set of name/value pairs containing data that may be useful to the provider when sending or receiving setting values</param>
    /// <param name="collection">A collection of <see cref="SettingsPropertyValue"/> objects to store.</param>
    public override void SetPropertyValues(SettingsContext context, SettingsPropertyValueCollection collection)
    {
      string sectionName = GetSectionName(context);
      ParameterSectionBase paramObj = GetParameterObject(context);
      IDictionary storedSettings = new Hashtable();
      foreach (SettingsPropertyValue value in collection)
      {
        bool getCryptValue = false;
        SettingsProperty property = value.Property;
        foreach (Attribute attribute in property.Attributes.Values)
        {
          if (attribute is CryptSettingValueAttribute)
          {
            getCryptValue = true;
            break;
          }
        }

        // Only dirty values are written. A call where nothing changed leaves the file untouched.
        if (value.IsDirty)
        {
          StoredSetting settingElement = new StoredSetting(property.SerializeAs, SerializeToXmlElement(property, value, getCryptValue));
          storedSettings[property.Name] = settingElement;
          value.IsDirty = false;
        }
      }

      // Only the changed entries are sent. Merging them with untouched stored values is left to
      // the store.
      if (storedSettings.Count > 0)
        Store.WriteSettings(sectionName, storedSettings, paramObj);
    }

    /// <summary>
    ///  Retrieves the previous version of the application settings for the specified settings property.
    /// </summary>
    /// <param name="context">A <see cref="T:System.Configuration.SettingsContext" /> containing context information to associate with the <see cref="T:System.Configuration.SettingsProperty" />.</param>
    /// <param name="property">A <see cref="T:System.Configuration.SettingsProperty" /> that is the subject of the previous version to retrieve.</param>
    /// <returns>
    /// A <see cref="T:System.Configuration.SettingsPropertyValue" /> that represents the value of the specified <paramref name="property" />, using the version from the previous version of the application.
    /// </returns>
    [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
    public override SettingsPropertyValue GetPreviousVersion(SettingsContext context, SettingsProperty property)
    {
      throw new NotSupportedException();
    }

    /// <summary>
    /// Resets the application settings to their default values for the specified application instance.
    /// </summary>
    /// <param name="context">A <see cref="T:System.Configuration.SettingsContext" /> containing context data to be used while performing the reset.</param>
    [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
    public override void Reset(SettingsContext context)
    {
      throw new NotSupportedException();
    }

    /// <summary>
    /// Updates a previous version of user-scoped application settings to the current version.
    /// </summary>
    /// <param name="context">A <see cref="T:System.Configuration.SettingsContext" /> containing context data to be used while performing the upgrade.</param>
    /// <param name="properties">A <see cref="T:System.Configuration.SettingsPropertyCollection" /> containing properties to copy from a previous version of the application.</param>
    [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
    public override void Upgrade(SettingsContext context, SettingsPropertyCollection properties)
    {
      throw new NotSupportedException();
    }

    /// <summary>
    /// Gets the name of the current section.
    /// </summary>
    /// <returns>
    /// The name of the current section; otherwise, an empty string ("").
    /// </returns>
    /// <param name="context">The context of the section to query.</param>
    protected override string GetSectionName(SettingsContext context)
    {
      // Encoded so that names containing characters not allowed in XML, such as spaces, become
      // valid element names.
      return XmlConvert.EncodeLocalName(base.GetSectionName(context));
    }

    internal ConfigFileStore Store
    {
      get
      {
        if (_store == null)
        {
          _store = new ConfigFileStore(_filePath, _useVersionning);
        }
        return _store;
      }
    }

    /// <summary>
    /// Serializes the specified setting/value to an XML Node.
    /// </summary>
    /// <param name="setting">The <see cref="T:System.Configuration.SettingsProperty"/> to serialize.</param>
    /// <param name="value">The object to serailze.</param>
    /// <param name="cryptValue">Indicates whether the value must be encrypted.</param>
    /// <returns>
    ///   An <see cref="T:System.Xml.XmlNode"/> the represents the serailized data.
    /// </returns>
    private XmlNode SerializeToXmlElement(SettingsProperty setting, SettingsPropertyValue value, Boolean cryptValue)
    {
      XmlDocument xmldoc = new XmlDocument();
      XmlElement valueNode = xmldoc.CreateElement("value");
      String innerText = value.SerializedValue as string;
      // Binary settings are stored as Base64 text. A null serialized value is stored as an empty
      // element.
      if (innerText == null && setting.SerializeAs == SettingsSerializeAs.Binary)
      {
        var sourceArray = value.SerializedValue as Byte[];
        if (sourceArray != null)
          innerText = Convert.ToBase64String(sourceArray);
      }
      if (innerText == null)
        innerText = String.Empty;

      if (setting.SerializeAs == SettingsSerializeAs.String)
        innerText = Escaper.Escape(innerText);

      // Assigning InnerXml parses the text as markup, so the escaped form must be well-formed XML.
      valueNode.InnerXml = innerText;

      if (cryptValue)
      {
        // The text passed in is the escaped plain text, so after decryption the reader can still
        // unescape it.
        valueNode.InnerXml = SymetricCryptography.EncryptString(innerText);
      }

      XmlNode child = null;
      // Strips a declaration node if the assigned markup produced one, leaving only the value
      // content.
      foreach (XmlNode node in valueNode.ChildNodes)
      {
        if (node.NodeType == XmlNodeType.XmlDeclaration)
        {
          child = node;
          break;
        }
      }
      if (child != null)
        valueNode.RemoveChild(child);

      return valueNode;
    }

    private XmlEscaper Escaper
    {
      get
      {
        if (_escaper == null)
          _escaper = new XmlEscaper();
        return _escaper;
      }
    }
  }
}
