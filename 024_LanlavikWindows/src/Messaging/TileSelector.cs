/*
 * A list box of messaging providers that stays in sync with a Guid SelectedKey, which binds
 * two-way by default. Choosing an item writes its Id to SelectedKey, and writing a key looks the
 * provider up through the wizard module's ProviderFromId and selects it. The DataContext is cast
 * to MessagingParameterView, and its Module to MessagingConfigurationWizardModule.
 */
using System;
using Lanlavik.Messaging;
using Lanlavik.Security;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Messaging;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Lanlavik.Windows.Messaging
{
	/// <summary>
	/// A list box that selects a messaging provider and exposes its key.
	/// </summary>
	/// <acronym>TISEL</acronym>
	internal class TileSelector : ListBox
	{
		#region Properties

		/// <summary>
		/// Identifies the <see cref="SelectedKey"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty SelectedKeyProperty = DependencyProperty.Register("SelectedKey",
																										typeof(Guid),
																										typeof(TileSelector),
																										new FrameworkPropertyMetadata(Guid.Empty,
																										  FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
																										  new PropertyChangedCallback(SelectedKeyChanged)));
		#endregion

		/// <summary>
		/// Overrides SelectedItem's metadata for this type only, so every selection change reaches
		/// SelectedItemChanged.
		/// </summary>
		static TileSelector()
		{
			Selector.SelectedItemProperty.OverrideMetadata(typeof(TileSelector),
														new FrameworkPropertyMetadata(null, new PropertyChangedCallback(SelectedItemChanged)));
		}

		#region Events

		/// <summary>
		/// With no DataContext nothing happens. Otherwise the view is put into edit mode before the
		/// key changes, and a cleared selection writes Guid.Empty.
		/// </summary>
		private static void SelectedItemChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
		{
			TileSelector tileSelector = (TileSelector)sender;

			var selectedProvider = (MessagingProvider)e.NewValue;
			MessagingParameterView dataContext = (MessagingParameterView)tileSelector.DataContext;
			if(dataContext != null)
			{
				//in charge of the setting of the provider
				if(!dataContext.IsEditing)
				{
					dataContext.BeginEdit();
				}
				if(selectedProvider != null)
				{
					// This triggers SelectedKeyChanged, which selects a provider from
					// ProviderFromId. That selection writes the same Guid again, raising no
					// further change, so the round trip stops.
					tileSelector.SelectedKey = selectedProvider.Id;
				}
				else
				{
					tileSelector.SelectedKey = Guid.Empty;
				}
			}
		}

		/// <summary>
		/// Gets or sets the key of the selected provider.
		/// </summary>
		/// <value>The selected provider key.</value>
		public Guid SelectedKey
		{
			get
			{
				return (Guid)base.GetValue(SelectedKeyProperty);
			}
			set
			{
				base.SetValue(SelectedKeyProperty, value);
			}
		}

		private static void SelectedKeyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
		{
			TileSelector tileSelector = (TileSelector)sender;

			var selectedProvider = (Guid)e.NewValue;
			MessagingParameterView dataContext = (MessagingParameterView)tileSelector.DataContext;
			// Guid.Empty clears the selection; any other key is resolved through the module.
			if(!GuidHelper.IsEqual(selectedProvider, Guid.Empty))
			{
				MessagingConfigurationWizardModule messagingConfigurationWizardModule = (MessagingConfigurationWizardModule)dataContext.Module;
				tileSelector.SelectedItem = messagingConfigurationWizardModule.ProviderFromId(selectedProvider);
			}
			else
			{
				tileSelector.SelectedItem = null;
			}
		}

		#endregion

	}
}
