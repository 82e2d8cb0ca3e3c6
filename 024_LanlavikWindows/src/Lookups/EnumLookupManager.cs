/*
 * Builds the lookup host for enum lookups from a single read-only column bound to Label, marked as
 * filter at index 0. With multi-selection it is shown in a LookupForm titled from Kind; otherwise
 * it is shown in a LookupPopup anchored to the control. Either way the descriptor is stored on
 * Kind and the container is attached and kept in Container.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Data;
using Lanlavik.Data;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Controls.Internal;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups.Descriptor;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Lookups.Internal.Containers;
using Lanlavik.Windows.Lookups.Managers;

namespace Lanlavik.Windows.Lookups
{
	/// <summary>
	/// Enum Lookup Manager
	/// </summary>
	internal class EnumLookupManager<TModule> : UILookupManagerWithModule<TModule>
		where TModule : class, IUILookupModule
	{
		/// <summary>
		/// Gets the kind.
		/// </summary>
		/// <value>
		/// The kind.
		/// </value>
		public new EnumLookupKind Kind
		{
			// The as-cast gives null when the base Kind is not an EnumLookupKind.
			get { return base.Kind as EnumLookupKind; }
			set { base.Kind = value; }
		}

		/// <summary>
		/// Gets the default key.
		/// </summary>
		/// <value>
		/// The default key.
		/// </value>
		protected internal override object DefaultKey
		{
			get
			{
				// With no default key, an empty lookup holds null.
				return null;
			}
		}

		/// <summary>
		/// Creates the container.
		/// </summary>
		/// <returns></returns>
		protected override IUILookupHost CreateContainer(UIElement control)
		{
			var c = new DisplayDataTextColumn();
			c.Binding = new Binding("Label");
			c.IsReadOnly = true;
			c.SetValue(QueryManager.IsFilterProperty, true);
			c.SetValue(QueryManager.IndexProperty, 0);

			UILookupContainer container = null;
			IUILookupHost res = null;

			if (IsMultiSelection)
			{
				var d = new FormDescriptor();
				d.Columns.Add(c);

				Kind.ControlDescriptor = d;
				container = new UIFormLookupContainer(d, Kind);
				AttachContainer(container);
				var form = new LookupForm(container, Kind.ResizeMode);
				form.SetBinding(UIFormBase.TitleProperty, new Binding("Title") { Source = Kind });
				res = form;
			}
			else
			{
				var d = new ComboBoxDescriptor();
				d.Columns.Add(c);

				Kind.ControlDescriptor = d;
				container = new UIComboBoxLookupContainer(d, Kind);

				// Virtualization follows the owning Lookup only when the control is one.
				var lookup = control as Lookup;
				container.Lookup = lookup;
				if (lookup != null)
				{
					container.IsVirtualizing = lookup.IsVirtualizing;
				}

				AttachContainer(container);

				res = new LookupPopup(control, container);
			}

			Container = container;

			return res;
		}

		internal protected override void TextToSelectedKeys(System.Collections.IList selectedKeys, string text)
		{
			// Each semicolon-separated part becomes one key: "A;B" adds TextToKey("A") then
			// TextToKey("B"), and "" still adds one key.
			string[] values = text.Split(';');

			foreach (var val in values)
			{
				selectedKeys.Add(TextToKey(val));
			}
		}

		/// <summary>
		/// Determine si une valeur à NULL est autorisée.
		/// </summary>
		/// <returns>True si la valeur Null est autorisée, sinon False.</returns>
		public override bool IsNullable
		{
			get
			{
				// Single selection with a non-nullable Kind gives false even when the base allows
				// null.
				return base.IsNullable && (IsMultiSelection || Kind.IsNullable);
			}
		}		
	}
}
