namespace Lanlavik.Progiciel.Windows.Diagnostics.BenderIdentifier.Entities
{
	using System.Collections.Generic;
	using System.Windows;
	using Lanlavik.Data;

	/// <summary>
	/// Information data for a control.
	/// </summary>
	public class ControlInformation : DependencyObject
	{
		/// <summary>
		/// Identifies the <see cref="Name"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty NameProperty =
			DependencyProperty.Register("Name", typeof(string), typeof(ControlInformation));

		/// <summary>
		/// Identifies the <see cref="CanSetName"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty CanSetNameProperty =
			DependencyProperty.Register("CanSetName", typeof(bool), typeof(ControlInformation));

		#region private members

		/// <summary>
		/// Created on first read of Properties, so it stays null until Properties is used;
		/// AddProperty and GetPropertyValue go through Properties first for that reason.
		/// </summary>
		private Dictionary<string, string> _properties;

		/// <summary>
		/// Starts as NotMappable, which leaves CanSetName false until MapState is assigned.
		/// </summary>
		private MapState _mapState = MapState.NotMappable;

		#endregion private members

		#region Identification

		/// <summary>
		/// Gets or sets the identifier.
		/// </summary>
		[Key]
		public int Id { get; set; }

		/// <summary>
		/// Gets or sets the application.
		/// </summary>
		public string Application { get; set; }

		/// <summary>
		/// Gets or sets the application version.
		/// </summary>
		public string ApplicationVersion { get; set; }

		#endregion Identification

		#region Definition

		/// <summary>
		/// Context information
		/// </summary>
		public string Name
		{
			get { return (string)GetValue(NameProperty); }
			set { SetValue(NameProperty, value); }
		}

		/// <summary>
		/// Gets or sets the description.
		/// </summary>
		public string Description { get; set; }

		/// <summary>
		/// Gets or sets the kind.
		/// </summary>
		public ControlKind Kind { get; set; }

		/// <summary>
		/// Gets or sets the name of the type.
		/// </summary>
		public string TypeName { get; set; }

		#endregion Definition

		#region Properties / Parent & Form

		/// <summary>
		/// Gets or sets the properties.
		/// </summary>
		public Dictionary<string, string> Properties
		{
			get
			{
				if (_properties == null)
				{
					_properties = new Dictionary<string, string>();
				}

				return _properties;
			}
		}

		/// <summary>
		/// Gets the properties name.
		/// </summary>
		/// <value>
		/// The properties name.
		/// </value>
		public string PropertiesName
		{
			get
			{
				string result = string.Empty;

				// Keys are joined with "|" in dictionary enumeration order, e.g. keys Uid and
				// ClrClassName give "Uid|ClrClassName"; PropertiesValue walks the same dictionary,
				// so names and values line up by position.
				foreach (KeyValuePair<string, string> keyValuePair in this.Properties)
				{
					// An empty first key or value leaves result empty, so the next entry is taken
					// without a separator and the positions stop matching.
					if (result.IsEmpty())
					{
						result = keyValuePair.Key;
					}
					else
					{
						result = result + "|" + keyValuePair.Key;
					}
				}

				return result;
			}
		}

		/// <summary>
		/// Gets the properties value.
		/// </summary>
		/// <value>
		/// The properties value.
		/// </value>
		public string PropertiesValue
		{
			get
			{
				string result = string.Empty;

				foreach (KeyValuePair<string, string> keyValuePair in this.Properties)
				{
					if (result.IsEmpty())
					{
						result = keyValuePair.Value;
					}
					else
					{
						result = result + "|" + keyValuePair.Value;
					}
				}

				return result;
			}
		}

		internal int DBParentId { get; set; }

		internal int DBFormId { get; set; }

		/// <summary>
		/// Gets the parent identifier.
		/// </summary>
		/// <value>
		/// The parent identifier.
		/// </value>
		public int ParentId
		{
			// Order of fallbacks: parent control id, else the form id when this is not the form
			// itself, else -1 for a form or a control with neither parent nor form.
			get
			{
				if (this.ParentControl == null)
				{
					// A form has no form above it, so a form whose FormControl points at itself
					// reports -1 and not its own id.
					if (this.Id != this.FormId)
					{
						return this.FormId;
					}
				}
				else
				{
					return ParentControl.Id;
				}

				return -1;
			}
		}

		/// <summary>
		/// Gets the form identifier.
		/// </summary>
		/// <value>
		/// The form identifier.
		/// </value>
		public int FormId
		{
			get
			{
				// -1 marks "no form"; ParentId also compares its own Id against this value.
				if (this.FormControl == null)
				{
					return -1;
				}

				return this.FormControl.Id;
			}
		}

		/// <summary>
		/// Gets or sets the parent control.
		/// </summary>
		/// <value>
		/// The parent control.
		/// </value>
		public ControlInformation ParentControl { get; set; }

		/// <summary>
		/// Gets or sets the form control.
		/// </summary>
		/// <value>
		/// The form control.
		/// </value>
		public ControlInformation FormControl { get; set; }

		#endregion Properties / Parent & Form

		#region Map State / Can Set Name

		/// <summary>
		/// Gets or sets the map state.
		/// </summary>
		/// <value>
		/// The map state.
		/// </value>
		public MapState MapState
		{
			get
			{
				return _mapState;
			}

			set
			{
				_mapState = value;
				// CanSetName is a dependency property and can be bound, so every change of map
				// state is mirrored into it here.
				UpdateCanSetName();
			}
		}

		/// <summary>
		/// Determines whether [has same identifiers] [the specified control information].
		/// </summary>
		/// <param name="controlInformation">The control information.</param>
		/// <returns>
		///   <c>true</c> if [has same identifiers] [the specified control information]; otherwise, <c>false</c>.
		/// </returns>
		public bool HasSameIdentifiers(ControlInformation controlInformation)
		{
			if (controlInformation == null)
			{
				return false;
			}

			// Id and Name are not compared, so two records that differ only in those still count
			// as the same control. Application and ApplicationVersion are called on this instance,
			// so they must be set before the comparison.
			return this.Application.Equals(controlInformation.Application)
				&& this.ApplicationVersion.Equals(controlInformation.ApplicationVersion)
				&& this.Kind == controlInformation.Kind
				&& this.PropertiesName.Equals(controlInformation.PropertiesName)
				&& this.PropertiesValue.Equals(controlInformation.PropertiesValue)
				&& this.ParentId == controlInformation.ParentId
				&& this.FormId == controlInformation.FormId;
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance can set name.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance can set name; otherwise, <c>false</c>.
		/// </value>
		public bool CanSetName
		{
			get { return (bool)GetValue(CanSetNameProperty); }
			set { SetValue(CanSetNameProperty, value); }
		}

		/// <summary>
		/// Updates the can set name.
		/// </summary>
		private void UpdateCanSetName()
		{
			switch (_mapState)
			{
				case MapState.CanBeMapped:
					// Only a control that can be mapped and is not mapped yet may have its name
					// set.
					CanSetName = true;
					break;

				default:
					CanSetName = false;
					break;
			}
		}

		#endregion Map State / Can Set Name

		#region Methods

		/// <summary>
		/// Adds the property.
		/// </summary>
		/// <param name="propertyName">The name.</param>
		/// <param name="propertyValue">The value.</param>
		public void AddProperty(string propertyName, string propertyValue)
		{
			// An existing key has its value overwritten, so adding a key twice keeps one entry
			// with the last value.
			if (this.Properties.ContainsKey(propertyName))
			{
				_properties[propertyName] = propertyValue;
			}
			else
			{
				_properties.Add(propertyName, propertyValue);
			}
		}

		/// <summary>
		/// Gets the property value.
		/// </summary>
		/// <param name="propertyName">Name of the property.</param>
		/// <returns>Property value in string</returns>
		public string GetPropertyValue(string propertyName)
		{
			// Returns null and not an empty string when the property is missing.
			string value = null;
			if (this.Properties.ContainsKey(propertyName))
			{
				value = _properties[propertyName];
			}

			return value;
		}

		/// <summary>
		/// Compare properties with an ui item
		/// </summary>
		/// <param name="uIItem">uIItem instance</param>
		/// <returns>True if all properties are equal</returns>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
		public bool ArePropertiesEqual(UIItem uIItem)
		{
			if (uIItem == null || uIItem.VisualObject == null)
			{
				return false;
			}

			var uiControl = uIItem.VisualObject;

			// Goes through Properties, so an instance with no properties at all enumerates an
			// empty dictionary here.
			foreach (KeyValuePair<string, string> keyValuePair in this.Properties)
			{
				// ClrClassName is matched against the runtime type name of the control and not
				// read by reflection, because WpfUIItem uses it as the identifier for forms and
				// for controls without a Uid.
				if (string.Equals(keyValuePair.Key, "ClrClassName"))      // specific property because not a real property
				{
					var clrClassName = uiControl.GetType().Name;
					if (!string.IsNullOrEmpty(clrClassName) && string.Equals(clrClassName, keyValuePair.Value))
					{
						continue;
					}

					return false;
				}

				// Only public properties that return a string can match; a property that is
				// missing or returns another type makes the whole comparison fail.
				var propertyInfo = uiControl.GetType().GetProperty(keyValuePair.Key);

				if (propertyInfo == null || !Equals(propertyInfo.GetValue(uiControl) as string, keyValuePair.Value))
				{
					return false;
				}
			}

			// An empty property set compares as equal to any control that is not null.
			return true;
		}

		#endregion Methods
	}
}
