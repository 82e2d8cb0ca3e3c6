/*
 * Form-style lookup container. Once loaded, it commits existing selected keys for in-form lookups,
 * sizes its hosted control to the PART_Liste presenter and applies the filter-clearing mode when a
 * filter part exists. CloseAndCommitLookup runs the Ok command behind a reentrancy flag and lets
 * the base close the lookup only outside in-form display.
 */
#region Imports

using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Threading;
using Microsoft.Windows.Controls;
using static Lanlavik.Windows.Controls.Lookup;
using Lanlavik.Windows.Lookups.Managers;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Input;
using System.Windows.Controls;

#endregion

namespace Lanlavik.Windows.Controls
{
	public class UIFormLookupContainerBase : UILookupContainer
	{
		#region Fields

		#endregion
		#region Properties

		protected bool IsInForm
		{
			get { return Lookup != null && Lookup.DisplayMode == LookupDisplayMode.InForm; }
		}

		protected internal override LookupUIMode Mode
		{
			get { return LookupUIMode.Form; }
		}

		protected LookupClearFiltersMode ClearFiltersMode
		{
			get;
			set;
		}

		FrameworkElement Control
		{
			get;
			set;
		}

		bool OffsetAppliedForHorizontalScrollBar
		{
			get;
			set;
		}

		bool IsDoingCloseAndCommit
		{
			get;
			set;
		}

		#endregion

		public UIFormLookupContainerBase()
		{
			Loaded += UIFormControlBase_Loaded;
		}

		void UIFormControlBase_Loaded(object sender, RoutedEventArgs e)
		{
			var module = DataContext as IUILookupModule;
			// The commit is deferred to Loaded priority and happens only for in-form lookups that
			// already have selected keys.
			if (module != null && module.SelectedKeys != null && module.SelectedKeys.Count > 0 && Lookup != null && Lookup.DisplayMode == LookupDisplayMode.InForm)
			{
				Dispatcher.BeginInvoke(new System.Action(() => { CommitSelectionCommand.Execute(Lookup); }), DispatcherPriority.Loaded);
			}

			var controlTemplate = Content as UIFormLookupControl;
			if (controlTemplate == null)
			{
				return;
			}

			// Without this template part, neither the size handler nor the filter handler is
			// attached.
			var presenter = controlTemplate.Template.FindName("PART_Liste", controlTemplate) as ContentPresenter;
			if (presenter == null)
			{
				return;
			}

			Control = controlTemplate.Content as FrameworkElement;
			presenter.SizeChanged += ListePresenter_SizeChanged;
			controlTemplate.Loaded += FormLookupControl_Loaded;
		}

		void ListePresenter_SizeChanged(object sender, SizeChangedEventArgs e)
		{
			var element = sender as FrameworkElement;
			if (element == null)
			{
				return;
			}

			double offset = 0;
			// Only the first size change adds 20 pixels, and only outside in-form display; later
			// changes set the height back to the presenter's own height.
			if (!OffsetAppliedForHorizontalScrollBar && !IsInForm)
			{
				offset += 20;
				OffsetAppliedForHorizontalScrollBar = true;
			}
			Control.Width = element.ActualWidth;
			Control.Height = element.ActualHeight + offset;
		}

		/// <summary>
		/// Set Default filter if there is filter
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void FormLookupControl_Loaded(object sender, RoutedEventArgs e)
		{
			var lookupControl = sender as UIFormLookupControl;
			// This is a direct cast, so a manager of another type throws; the null check only
			// covers a null Manager.
			var manager = (IInternalLookupManagerWithModule)Manager;
			if (lookupControl == null || manager == null)
			{
				return;
			}
			if (lookupControl.FilterPart != null)
			{
				// Restore saves the current parameters as the default and stops; Default resets
				// the parameters; any other mode does nothing.
				if (ClearFiltersMode == LookupClearFiltersMode.Restore)
				{
					manager.Module.SaveCurrentParamsAsDefault();
					return;
				}
				if (ClearFiltersMode == LookupClearFiltersMode.Default)
				{
					manager.Module.ResetDefaultParams();
				}
			}
		}

		#region Methods

		/// <summary>
		/// Valide la saisie, ferme la Form si la FORM lookup peut se fermer (uniquement documents et listes), écrit dans le texte de la box la valeur affichable
		/// la méthode ne peut fermer depuis  CloseAndCommitLookup -> Manager.IsLookUpOpen=false -> PopUp.ClosedEventHandler -> CloseAndCommitLookup 
		/// </summary>
		/// <param name="canClose">isolation flag</param>
		/// <returns></returns>
		internal protected override bool CloseAndCommitLookup(bool canClose = true)
		{
			// A nested call made while the Ok command runs returns false. The flag is cleared
			// before the base call, so it guards only the Ok step.
			if (!IsDoingCloseAndCommit)
			{
				IsDoingCloseAndCommit = true;

				try
				{
					// In extended mode, when the grid has one selected row but no real selected
					// items, that row's item is marked selected before the Ok command runs.
					if (DataItemsControl != null && DataItemsControl.SelectionMode == Microsoft.Windows.Controls.DataGridSelectionMode.Extended && DataItemsControl.RealSelectedItemsCount == 0 && DataItemsControl.SelectedItems.Count == 1)
					{
						var item = DataItemsControl.SelectedItems[0] as ISelectableObject;
						if (item != null)
						{
							item.IsSelected = true;
						}
					}
					UICommands.Ok.Execute(null, this);
				}
				finally
				{
					IsDoingCloseAndCommit = false;
				}

				// In-form lookups commit but are never closed from here.
				return base.CloseAndCommitLookup(canClose && !IsInForm);
			}
			return false;
		}

		#endregion

	}
}
