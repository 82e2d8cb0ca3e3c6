using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace Lanlavik.Configuration
{
  /// <summary>
  /// Provides the base class from which the classes in the Configuration Namespace are derived.
  /// </summary>
  [ComVisible(false)]
  public abstract class ParameterSectionBase : ApplicationSettingsBase
  {
    /// <summary>
    /// Context key under which each section stores itself, so providers can get back the owning
    /// ParameterSectionBase.
    /// </summary>
    internal static readonly string ParameterClassContext = "ParameterClass";

    private List<ParameterSectionBase> _sections;


    private ParameterSectionBase _parent;

    /// <summary>
    /// Owner of the property list.
    /// </summary>
    public ParameterSectionBase Parent
    {
      get
      {
        return _parent;
      }
    }


    /// <summary>
    /// Adds a child section.
    /// </summary>
    /// <param name="param">The child section.</param>
    protected virtual void InsertParameter(ParameterSectionBase param)
    {
      if (_sections == null)
      {
        _sections = new List<ParameterSectionBase>();
      }

      _sections.Add(param);

      // The parent link is set only after the list add. A section inserted twice is listed twice
      // and is saved twice.
      param._parent = this;
    }


    /// <summary>
    /// Removes a child section.
    /// </summary>
    /// <param name="param">The child section.</param>
    protected virtual void RemoveParameter(ParameterSectionBase param)
    {
      // A null param is ignored. Calling this before any InsertParameter throws, because the list
      // is still null.
      if (param != null)
      {
        _sections.Remove(param);
        param._parent = null;
      }
    }

    [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
    protected ParameterSectionBase()
    {
      // Runs before derived constructors, so the context already holds this when a provider first
      // reads the section.
      Context[ParameterClassContext] = this;

      // The providers expect the group named by SettingsGroupNameAttribute, as .NET Framework
      // gives it; Mono's ApplicationSettingsBase gives the type's full name instead.
      SettingsGroupNameAttribute groupName = (SettingsGroupNameAttribute)System.Attribute.GetCustomAttribute(GetType(), typeof(SettingsGroupNameAttribute));
      if (groupName != null)
      {
        Context["GroupName"] = groupName.GroupName;
      }
    }

    protected ParameterSectionBase(ParameterSectionBase owner) : this()
    {
      if (owner != null)
      {
        owner.InsertParameter(this);
      }
    }
    /// <summary>
    /// Stores the current property settings immediately.
    /// </summary>
    public override void Save()
    {
      if (_sections != null)
      {
        // Children are saved before this section's own properties, depth first. A child that
        // throws stops the parent from saving.
        foreach (ParameterSectionBase section in _sections)
        {
          // Calling the typed overload with null means children save through every provider, the
          // same as the parent.
          section.Save(null);
        }
      }

      InternalSave(null);
    }

    /// <summary>
    /// Stores the current property settings immediately.
    /// </summary>
    public void Save(System.Type providerType)
    {
      if (_sections != null)
      {
        foreach (ParameterSectionBase section in _sections)
        {
          section.Save(providerType);
        }
      }

      InternalSave(providerType);
    }


    private void InternalSave(System.Type providerType)
    {
      if (IsSynchronized)
      {
        // Locks on this only when the instance was wrapped by Synchronized.
        lock (this)
        {
          SaveCore(providerType);
        }
      }
      else
      {
        SaveCore(providerType);
      }
    }

    private void SaveCore(System.Type providerType)
    {
      if (Properties != null && Properties.Count != 0)
      {
        foreach (SettingsProvider provider in Providers)
        {
          // A null providerType sends to all providers. Otherwise only providers of exactly that
          // runtime type receive values, and subclasses do not match.
          if ((providerType == null) || (provider.GetType() == providerType))
          {
            SettingsPropertyValueCollection values = new SettingsPropertyValueCollection();

            foreach (SettingsPropertyValue value in PropertyValues)
            {
              if (value.Property.Provider == provider)
              {
                values.Add(value);
              }
            }

            // Providers that own no property of this section are not called at all.
            if (values.Count > 0)
            {
              provider.SetPropertyValues(Context, values);
            }
          }
        }

        // only mark them as not dirty after we've successfully saved them with all providers

        foreach (SettingsPropertyValue value in PropertyValues)
        {
          value.IsDirty = false;
        }
      }
    }
  }
}
