using System;
using System.Windows;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Rights;
using Lanlavik.Windows.Markup;

namespace Lanlavik.Porc.Core.Common.Preferences
{
	/// <summary>Markup extension to be added wherever the visibility, enabled state or functionality id must be changed according to a preference.</summary>
	[System.Windows.Markup.MarkupExtensionReturnType(typeof(Object))]
	public class PreferenceDefinitionExtension : ExtendedMarkupExtension<PreferenceDefinitionExtension>
	{
		#region Properties
		/// <summary>Gets or sets the id of the preference targeted by the extension</summary>
		/// <value>A member of the enum <see cref="Preference"/></value>
		[System.Windows.Markup.ConstructorArgument("preferenceId")]
		public Preference PreferenceId { get; set; }

		/// <summary>Gets or sets the kind of data to be computed by this extension.</summary>
		/// <value>One of the <see cref="PreferenceDefinitionExtensionKind"/> candidate values.</value>
		public PreferenceDefinitionExtensionKind Kind { get; set; }
		#endregion

		#region Fields
		/// <summary>
		/// One provider per extension instance, used for every value it computes.
		/// </summary>
		private IObjectProvider _provider = new ObjectContext(null);
		#endregion

		#region Constructors
		/// <summary>Initializes a new instance of the <see cref="PreferenceDefinitionExtension"/> class.</summary>
		public PreferenceDefinitionExtension()
		{
		}

		/// <summary>Initializes a new instance of the <see cref="PreferenceDefinitionExtension"/> class.</summary>
		/// <param name="preferenceId">The id of the preference targeted by the extension</param>
		public PreferenceDefinitionExtension(Preference preferenceId)
		{
			this.PreferenceId = preferenceId;
		}
		#endregion

		/// <summary>Actual calculation of the property value</summary>
		/// <param name="obj">The <see cref="DependencyObject"/> the property value is requested for.</param>
		/// <returns>The new property value</returns>
		protected override object GetValue(DependencyObject obj)
		{
			Object value = null;
			BusinessResult<PreferenceDefinition> result = this._provider.InstanceFor<PreferenceDataProvider>
				(PreferenceDataProvider.Description).LoadPreferenceDefinition(this.PreferenceId);
			// A failed load or a missing definition returns null and does not throw, whatever Kind
			// is set to.
			if (result.IsSuccess && result.Value != null)
			{
				// RightType is the only kind handled; every other kind throws
				// NotSupportedException, but only once a definition has actually been loaded.
				switch (this.Kind)
				{
					case PreferenceDefinitionExtensionKind.RightType:
						{
							// A read-only definition gives ReadOnly and any other definition gives
							// AccessAllowed, so this extension never returns Hidden.
							value = result.Value.ReadOnly ? RightType.ReadOnly : RightType.AccessAllowed;
							break;
						}
					default:
						throw new NotSupportedException();
				}
			}

			return value;
		}
	}
}
