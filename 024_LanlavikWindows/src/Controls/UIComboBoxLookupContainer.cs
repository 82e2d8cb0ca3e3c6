/*
 * Sets up the list-style combo lookup container from its combo descriptor and sends validation
 * keys to commit and close. The base constructor builds the data grid first. This constructor then
 * renames the grid, copies the wheel and row-count settings, loads an optional footer template and
 * sets the virtualization cache to zero. A data-context change binds the grid's items and
 * selection mode to the new context. Enter or Tab commits before the base keyboard navigation
 * runs.
 */
#region Imports

using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Microsoft.Windows.Controls;
using Lanlavik.Windows.Lookups;
using static Lanlavik.Windows.Controls.Lookup;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Controls.Lookups.Internal;
using Lanlavik.Windows.Lookups.Descriptor;
using System.Windows.Controls.Primitives;

#endregion

namespace Lanlavik.Windows.Controls
{
	/// <summary>
	/// LookupMode liste
	/// </summary>
	internal class UIComboBoxLookupContainer : UIComboBoxLookupContainerBase
	{
		#region Constructors

		internal UIComboBoxLookupContainer(ComboBoxDescriptor descriptor, LookupKindBase kind) : base(descriptor, kind)
		{
			DataItemsControl.Name = "DDIC_UIComboBoxControl";

			DataItemsControl.NavigateOnMouseWheel = descriptor.NavigateOnMouseWheel;
			NbMaxElements = descriptor.NbMaxDisplayedElements;

			var content = Content as UIComboBoxLookupControl;
			if (descriptor != null && content != null && descriptor.FooterPart != null)
			{
				content.FooterPart = descriptor.FooterPart.LoadContent() as UIElement;
			}

			// A cache length of zero keeps no extra off-screen rows realized around the viewport.
			VirtualizingPanel.SetCacheLength(DataItemsControl, new VirtualizationCacheLength(0));
		}

		internal UIComboBoxLookupContainer(UILookupKind kind) : this(kind.ControlDescriptor as ComboBoxDescriptor, kind)
		{
		}

		protected override void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			if (e.NewValue != null)
			{
				// Both bindings use the new context object as their source; a null new value
				// leaves the earlier bindings in place.
				DataItemsControl.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("Items") { Source = e.NewValue });
				DataItemsControl.SetBinding(Microsoft.Windows.Controls.DataGrid.SelectionModeProperty, new Binding("SelectionMode") { Source = e.NewValue });
			}
		}

		protected override void OnDataItemsControlPreviewKeyDown(object sender, KeyEventArgs e)
		{
			var behavior = BindingBehavior.GetBindingBehavior(this.Lookup) as LookupBindingBehavior;

            // We want to close the lookup when the validation is done
			if (e.Key == Key.Enter || (e.Key == Key.Tab && (behavior == null || IsKeyboardFocusWithin)))
			{
				TraceLookup.OnPreviewKeyDown_Begin(this, e.Key);
				try
				{
					CloseAndCommitLookup();
					// Only Enter is marked handled, so Tab still moves focus after the commit.
					if (e.Key == Key.Enter)
					{
						e.Handled = true;
                    }
				}
				finally
				{
					TraceLookup.OnPreviewKeyDown_End(this, e.Key);
				}
			}

			// Runs after a commit as well, so the base arrow and page handling still sees every
			// key.
			base.OnDataItemsControlPreviewKeyDown(sender, e);
		}

		#endregion
	}
}
