/*
 * Shows a toolbar action as a ribbon split button whose drop-down items are the ribbon elements of
 * its child actions. InitializeRibbonElement wires the button's command, tooltip, command
 * parameter and two-way CommandTarget binding, and on Loaded each menu item gets the button as its
 * parameter. Child additions and removals, reported by the base collection handler, reach
 * ControlCollectionChanged, which mirrors them into every split button in VisualList and updates
 * the root's minimized ribbon. CanExecute and Executed subscriptions are forwarded to the
 * ExtendedRibbonCommand of each visual that exists when the subscription is made.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using Microsoft.Windows.Controls.Ribbon;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Controls;
using Lanlavik.Windows.Commands;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Input.Primitives;
using Lanlavik.Windows.Media;

namespace Lanlavik.Windows.Input
{
	public class ToolBarSplitButtonAction : ToolBarControlAction
	{
		internal override Type GetRibbonElementType()
		{
			return typeof(ExtendedRibbonSplitButton);
		}
		
		/// <summary>
		/// Rejects a null element or one that is not a RibbonSplitButton before base initialization
		/// runs, so the steps below always work on a split button.
		/// </summary>
		internal override void InitializeRibbonElement(FrameworkElement element)
		{
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			RibbonSplitButton sb = element as RibbonSplitButton;
			if (sb == null)
			{
				throw new ArgumentException("element should be of type RibbonSplitButton");
			}
			base.InitializeRibbonElement(element);
			sb.Focusable = false;
			
			Binding binding = null;

			// The command comes from the base multi-binding. Only when that yields null is an
			// ExtendedRibbonCommand wrapping this action assigned. AddCommandEventHandlers
			// attaches handlers only when Command is an ExtendedRibbonCommand.
			sb.SetBinding(RibbonSplitButton.CommandProperty, GetMultiBindingForRibbonCommand(sb));
			
			if (sb.Command == null)
			{
				sb.Command = new ExtendedRibbonCommand(this);
			}

			ExtendedRibbonCommand ribbonCommand = sb.Command as ExtendedRibbonCommand;
			InitializeToolTip(sb, ribbonCommand);
			// The button passes itself as the command parameter so handlers can tell which visual
			// fired. The Loaded handler gives its menu items the same parameter.
			sb.CommandParameter = sb;
			binding = new Binding("CommandTarget");
			binding.Source = this;
			// TwoWay keeps CommandTarget on this action and on the button in step whichever side
			// changes.
			binding.Mode = BindingMode.TwoWay;
			sb.SetBinding(RibbonSplitButton.CommandTargetProperty, binding);
			// Subscribed once per initialized element. The handler runs on every load of that
			// button.
			sb.Loaded += ribbonSplitButton_Loaded;
		}

		private void ribbonSplitButton_Loaded(object sender, RoutedEventArgs e)
		{
			RibbonSplitButton sb = sender as RibbonSplitButton;
			// Only RibbonMenuItem entries are changed. Other items keep their own
			// CommandParameter.
			foreach (FrameworkElement element in sb.Items)
			{
				var menuItem = element as RibbonMenuItem;
				if (menuItem != null)
				{
					menuItem.CommandParameter = sb;
				}
			}
		}

		/// <summary>
		/// When generateChild is true, each child action produces its own ribbon element, which is
		/// appended to the button's items in Controls order. The as-cast result is returned, so a
		/// non-split-button element comes back as null.
		/// </summary>
		protected internal override FrameworkElement GenerateRibbonElement(bool generateChild)
		{
			RibbonSplitButton sb = base.GenerateRibbonElement(generateChild) as RibbonSplitButton;
			if (generateChild && sb != null)
			{
				foreach (ToolBarControlActionBase controlAction in this.Controls)
				{
					sb.Items.Add(controlAction.GenerateRibbonElement(generateChild));
				}
			}
			return sb;
		}
		protected internal override void DoFinalize()
		{
			base.DoFinalize();
		}
		/// <summary>
		/// Re-applies SetCommandTarget to each visual in VisualList. SetMode calls it after the
		/// base has processed this action and its children.
		/// </summary>
		private void PartialSetMode(ToolBarMode mode)
		{
			foreach (var fe in VisualList)
			{
				SetCommandTarget(fe);
			}
		}
		#region evenement CanExecute/Executed

		/// <summary>
		/// Does nothing unless element is a split button whose Command is an ExtendedRibbonCommand.
		/// A null handler leaves that event untouched, which lets the CanExecute and Executed
		/// accessors below pass only the handler they concern.
		/// </summary>
		internal override void AddCommandEventHandlers(FrameworkElement element, CanExecuteRoutedEventHandler canExecuteHandler, ExecutedRoutedEventHandler executedHandler)
		{
			var sb = element as RibbonSplitButton;
			if (sb != null)
			{
				ExtendedRibbonCommand ribbonCommand = sb.Command as ExtendedRibbonCommand;
				if (ribbonCommand != null)
				{
					if (canExecuteHandler != null)
					{
						ribbonCommand.CanExecute += canExecuteHandler;
					}
					if (executedHandler != null)
					{
						ribbonCommand.Executed += executedHandler;
					}
				}
			}
		}

		internal override void RemoveCommandEventHandlers(FrameworkElement element, CanExecuteRoutedEventHandler canExecuteHandler, ExecutedRoutedEventHandler executedHandler)
		{
			var sb = element as RibbonSplitButton;
			if (sb != null)
			{
				ExtendedRibbonCommand ribbonCommand = sb.Command as ExtendedRibbonCommand;
				if (ribbonCommand != null)
				{
					if (canExecuteHandler != null)
					{
						ribbonCommand.CanExecute -= canExecuteHandler;
					}
					if (executedHandler != null)
					{
						ribbonCommand.Executed -= executedHandler;
					}
				}
			}
		}

		/// <summary>
		/// Handlers are attached only to visuals already in VisualList when the subscription is
		/// made. Visuals generated afterwards do not receive them through this accessor.
		/// </summary>
		internal event CanExecuteRoutedEventHandler CanExecute
		{
			add
			{
				foreach (var fe in VisualList)
				{
					AddCommandEventHandlers(fe, value, null);
				}
			}
			remove
			{
				foreach (var fe in VisualList)
				{
					RemoveCommandEventHandlers(fe, value, null);
				}
			}
		}

		internal event ExecutedRoutedEventHandler Executed
		{
			add
			{
				foreach (var fe in VisualList)
				{
					AddCommandEventHandlers(fe, null, value);
				}
			}
			remove
			{
				foreach (var fe in VisualList)
				{
					RemoveCommandEventHandlers(fe, null, value);
				}
			}
		}
		#endregion evenement CanExecute/Executed

		#region gestion des childs

		/// <summary>
		/// Called by the base collection handler after Parent, HasControls and visibility have been
		/// updated for the change. If no visual exists yet, one is generated first, so the change
		/// has a button to apply to.
		/// </summary>
		protected override void ControlCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			ToolBarRootAction root = ToolBarRootAction.GetRootOfToolBarActionBase(this);
			if (VisualList.Count == 0)
			{
				AutoGenerateRibbonElement();
			}
			// in split mode, we should update the splitbutton item list
			foreach (RibbonSplitButton sb in VisualList)
			{
				switch (e.Action)
				{
					case NotifyCollectionChangedAction.Add:
						if (e.NewItems != null)
						{
							foreach (ToolBarControlActionBase controlAction in e.NewItems)
							{
								if (controlAction != null)
								{
									// Minimized ribbon controls are added only while processing
									// the first split button, so several visuals of this action do
									// not add the same control more than once.
									if (root != null && ReferenceEquals(sb, VisualList[0]))
									{
										var sizedVisibleInMinimizedModeAction = controlAction as IMinimizedToolBarControlAction;
										if (ToolBarRootAction.GetIsVisibleInMinimizedMode(controlAction) 
											&& sizedVisibleInMinimizedModeAction != null)
										{
											
											root.MinimizedRibbon.Items.Add(sizedVisibleInMinimizedModeAction.GetMinimizedRibbonControl());
										}
									}
									// Each split button gets its own separately generated element
									// for the child, because one element cannot be an item of two
									// buttons.
									sb.Items.Add(controlAction.GenerateRibbonElement());
								}
							}
						}
						break;

					case NotifyCollectionChangedAction.Remove:
						if (e.OldItems != null)
						{
							foreach (ToolBarControlActionBase controlAction in e.OldItems)
							{
								if (controlAction != null)
								{
									if (root != null)
									{
										var sizedVisibleInMinimizedModeAction = controlAction as IMinimizedToolBarControlAction;
										// The minimized control is looked up by the same
										// GetMinimizedRibbonControl call used when adding, so
										// removal targets the item that was added.
										if (ToolBarRootAction.GetIsVisibleInMinimizedMode(controlAction) 
											&& sizedVisibleInMinimizedModeAction != null)
										{
											
											root.MinimizedRibbon.Items.Remove(sizedVisibleInMinimizedModeAction.GetMinimizedRibbonControl());
										}
									}
									// Walks backwards so every visual of the removed child is
									// taken out before DoFinalize releases it, once, after the
									// last split button.
									for (int j = controlAction.VisualList.Count - 1; j >= 0; j--)
									{
										sb.Items.Remove(controlAction.VisualList[j]);
									}
									if (ReferenceEquals(sb, VisualList[VisualList.Count - 1]))
									{
										controlAction.DoFinalize();
									}
								}
							}
						}
						break;

					// Reset only clears each button's items. Replace and Move match no case and
					// leave the items as they are.
					case NotifyCollectionChangedAction.Reset:
						sb.Items.Clear();
						break;
				}
			}
		}

		#endregion gestion des childs

		// Mise à jour du RibbonSplitButon
		private void PartialRefresh()
		{
			foreach (var fe in VisualList)
			{
				// Re-evaluates the command multi-binding of each visual so the button picks up a
				// changed command source. A visual without a multi-binding on that property
				// returns null and is skipped.
				MultiBindingExpression mbe = BindingOperations.GetMultiBindingExpression(fe, System.Windows.Controls.Primitives.ButtonBase.CommandProperty);
				if (mbe != null)
				{
					mbe.UpdateTarget();
				}
			}
		}
		// Constructeur static pour modifier les metadata de la proprité IsVisibleWhenNoVisibleChild de la classe de base 
		static ToolBarSplitButtonAction()
		{
			// Split buttons default to staying visible when every child is collapsed. Only the
			// default value changes, for this type and its subclasses.
			IsVisibleWhenNoVisibleChildProperty.OverrideMetadata(typeof(ToolBarSplitButtonAction), new FrameworkPropertyMetadata(true));
		}

		// Constructeur
		public ToolBarSplitButtonAction()
		{
		}

		/// <summary>
		/// Children are refreshed by the base first, then the command binding of each button is
		/// re-read.
		/// </summary>
		public override void Refresh()
		{
			base.Refresh();
			PartialRefresh();
		}

		internal override void SetMode(ToolBarMode mode)
		{
			base.SetMode(mode);
			PartialSetMode(mode);
		}

		/// <summary>
		/// A button with no children is always collapsed. With children, the base rule applies. For
		/// example, three collapsed children and the default IsVisibleWhenNoVisibleChild of true
		/// leave newValue unchanged.
		/// </summary>
		protected override Visibility OnVisibilityChanging(Visibility newValue)
		{
			if (!this.HasControls)
			{
				return Visibility.Collapsed;
			}
			return base.OnVisibilityChanging(newValue);
		}
	}
}
