/*
 * Extends the split button with a checked state tied to its children. Each checkable child added
 * to Controls is watched. The first one becomes LastSelectedAction, and a child that becomes
 * checked later replaces it, copying its Command and CommandParameter onto this action. With
 * AutoToggleButton on, IsChecked follows whether any child is checked. IsChecked is bound two-way
 * to the generated toggle split button and reported through IsCheckedChanged.
 */
using System;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Commands;
using Lanlavik.Windows.Input.Primitives;
using Lanlavik.Windows.Media;

namespace Lanlavik.Windows.Input
{
	public class ToolBarToggleSplitButtonAction : ToolBarSplitButtonAction, ICheckable
	{
		#region LastSelectedAction

		/// <summary>
		/// Child action whose command and parameter this button currently carries.
		/// </summary>
		private ToolBarActionBase _lastSelectedAction;
		public ToolBarActionBase LastSelectedAction
		{
			get { return _lastSelectedAction; }
			// Setting null only clears the field. Command and CommandParameter keep the previous
			// child's values.
			set
			{
				_lastSelectedAction = value;
				if (_lastSelectedAction != null)
				{
					this.Command = _lastSelectedAction.Command;
					this.CommandParameter = _lastSelectedAction.CommandParameter;
				}
			}
		}

		#endregion

		#region AddActionChain

		/// <summary>
		/// Marks the last selected child as checked before the base post-execution steps run, which
		/// in turn updates this button through that child's IsCheckedChanged.
		/// </summary>
		protected override void OnAfterExecute()
		{
			(_lastSelectedAction as ICheckable).IsChecked = true;
			base.OnAfterExecute();
		}

		#endregion

		#region Constructor
		public ToolBarToggleSplitButtonAction()
		{
			// Controls is first read here, so the base handler is subscribed inside the getter
			// before this one and runs first on every change. Parents and ribbon items are
			// therefore set before checkable children are hooked.
			this.Controls.CollectionChanged += new NotifyCollectionChangedEventHandler(Controls_CollectionChanged);
		}
		
		#endregion Constructor

		#region Event handlers

		void Controls_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// Remove and Reset carry no new items, so they return here and leave existing
			// subscriptions in place.
			if (e.NewItems == null)
			{
				return;
			}
			foreach (ToolBarActionBase child in e.NewItems)
			{
				ICheckable checkableAction = child as ICheckable;
				if (checkableAction != null)
				{
					checkableAction.IsCheckedChanged += new EventHandler<ValueChangedEventArgs>(checkableAction_IsCheckedChanged);

					if (LastSelectedAction == null)
					{
						LastSelectedAction = child;
					}

					// Example: adding unchecked A and then checked B makes A the
					// LastSelectedAction and sets this button checked, while B does not replace A,
					// because a child only becomes last selected here when none was set.
					if (checkableAction.IsChecked.Value)
					{
						IsChecked = true;
					}
				}
			}
		}

		private void checkableAction_IsCheckedChanged(object sender, ValueChangedEventArgs e)
		{
			// Unchecking a child leaves LastSelectedAction unchanged. Only a change to checked
			// moves it.
			if ((bool)e.NewValue)
			{
				this.LastSelectedAction = sender as ToolBarActionBase;
			}
			// With AutoToggleButton off, IsChecked changes only when set directly, when a checked
			// child is added or through the ribbon binding.
			if (this.AutoToggleButton)
			{
				IsChecked = IsAnyChildChecked();
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Stops at the first checked child, so the result is true as soon as one checkable child
		/// is checked.
		/// </summary>
		private bool IsAnyChildChecked()
		{
			bool anyChildChecked = false;
			foreach (ToolBarControlActionBase childAction in this.Controls)
			{
				ICheckable checkableActionChild = childAction as ICheckable;

				// Non-checkable children are skipped; checkable children are read through
				// IsChecked.Value, so they must have a non-null IsChecked.
				if (checkableActionChild != null && checkableActionChild.IsChecked.Value)
				{
					anyChildChecked = true;
					break;
				}
			}

			return anyChildChecked;
		}
		#endregion

	

		#region ICheckable

		/// <summary>
		/// DependencyProperty du bouton toggle AutoToggleButton
		/// </summary>

		public static readonly DependencyProperty AutoToggleButtonProperty =
		DependencyProperty.Register("AutoToggleButton",
		typeof(bool), typeof(ToolBarToggleSplitButtonAction), new PropertyMetadata(true));
		/// <summary>
		/// Permet de savoir si le bouton toggle est en mode automatique ou pas
		/// </summary>

		public bool AutoToggleButton
		{
			get { return (bool)GetValue(AutoToggleButtonProperty); }
			set { SetValue(AutoToggleButtonProperty, value); }
		}


		/// <summary>
		/// DependencyProperty de la propriété IsChecked
		/// </summary>
		public static readonly DependencyProperty IsCheckedProperty =
		 DependencyProperty.Register("IsChecked", typeof(bool?),
		 typeof(ToolBarToggleSplitButtonAction), new UIPropertyMetadata(null, OnIsCheckedChanged));

		/// <summary>
		/// Permet d'avoir ou de changer l'état coché du bouton
		/// </summary>
		public bool? IsChecked
		{
			get { return (bool?)GetValue(IsCheckedProperty); }
			set { SetValue(IsCheckedProperty, value); }
		}

		/// <summary>
		/// The static callback forwards the old and new values to the instance, which raises the
		/// public event.
		/// </summary>
		private static void OnIsCheckedChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
		{
			((ToolBarToggleSplitButtonAction)sender).OnIsCheckedChanged(new ValueChangedEventArgs(e.OldValue, e.NewValue));
		}

		/// <summary>
		/// Event declared when the property IsChecked has changed
		/// </summary>
		public event EventHandler<ValueChangedEventArgs> IsCheckedChanged;
		/// <summary>
		/// The event has no subscribers from within this class, and with none attached the change
		/// raises nothing.
		/// </summary>
		private void OnIsCheckedChanged(ValueChangedEventArgs e)
		{
			if (IsCheckedChanged != null)
			{
				IsCheckedChanged(this, e);
			}
		}


		#endregion

		#region Methods

		internal override void InitializeRibbonElement(FrameworkElement element)
		{
			base.InitializeRibbonElement(element);

			// Base initialization has already verified a RibbonSplitButton. This cast expects the
			// ExtendedRibbonToggleSplitButton type that GetRibbonElementType returns.
			ExtendedRibbonToggleSplitButton tsb = element as ExtendedRibbonToggleSplitButton;
			Binding checkBinding = new Binding("IsChecked");
			checkBinding.Source = this;
			checkBinding.Mode = BindingMode.TwoWay;
			// Two-way, so toggling the button in the ribbon writes IsChecked here and raises
			// IsCheckedChanged.
			tsb.SetBinding(RibbonToggleSplitButton.IsCheckedProperty, checkBinding);
		}

		internal override Type GetRibbonElementType()
		{
			return typeof(ExtendedRibbonToggleSplitButton);
		}

		#endregion
	}
}
