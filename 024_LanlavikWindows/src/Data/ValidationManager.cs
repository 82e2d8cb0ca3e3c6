/*
 * Turns WPF validation errors raised by bound controls into error or warning markers, tooltips and
 * a focus choice. Initialize registers OnError for every FrameworkElement, and OnError keeps one
 * set of errors per element in LatestViolationErrors so that AddViolation and RemoveViolation run
 * once per binding. AddViolation picks the template from the business violations of the bound
 * view, moves markers from controls inside a DataGridCell onto the cell, and keeps technical
 * errors in TechnicalViolations with no visible template. Between BeginApplyViolations and
 * EndApplyViolations, elements in violation are recorded in ComponentsInError and
 * ComponentsInWarning. SetFocusOnComponentInViolation then picks one of them and focuses it
 * through the dispatcher. All of this state sits in static fields shared by every element.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Threading;
using Lanlavik.Windows.Media;
using Lanlavik.Data;
using Lanlavik.Windows.Themes;
using Microsoft.Windows.Controls;
using Lanlavik.Windows.Controls;
using System.Windows.Controls;
using Lanlavik.Data.Internal;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Controls.Internal;
using Lanlavik.Windows.Rights;
using DataGridCell = Microsoft.Windows.Controls.DataGridCell;
using DatePicker = Microsoft.Windows.Controls.DatePicker;

namespace Lanlavik.Windows.Data
{
	/// <summary>
	/// Static class, so every dictionary, counter and cached image below is shared by all windows
	/// and elements that raise validation errors.
	/// </summary>
	internal static class ValidationManager
	{
		/// <summary>
		/// Keys of control templates in Application.Current.Resources; AddViolation and
		/// Source_IsVisibleChanged look them up by these names when a marker is applied.
		/// </summary>
		public const string WarningTemplateString = "WarningTemplate";
		public const string ErrorTemplateString = "ErrorTemplate";
		/// <summary>
		/// The DataGridCell variants are chosen only when ThemeHelper.IsThemeEssential is true and
		/// the element in error is a DataGridCell itself.
		/// </summary>
		public const string DataGridCellErrorTemplateString = "DataGridCellErrorTemplate";
		public const string DataGridCellWarningTemplateString = "DataGridCellWarningTemplate";

		/// <summary>
		/// Filled on first read of WarningImageSource and then reused.
		/// </summary>
		private static DrawingImage _warningImageSource;
		/// <summary>
		/// Filled on first read of ErrorImageSource and then reused.
		/// </summary>
		private static DrawingImage _errorImageSource;
		/// <summary>
		/// Holds the focus-restore operation queued by SetFocus; the queued action sets it back to
		/// null when it runs, and SetFocusOnComponentInViolation may abort it before then.
		/// </summary>
		private static DispatcherOperation _restoreContextDispatherOperation;
		/// <summary>
		/// Nesting depth of Begin/EndCaptureFirstComponentInViolation. While it is above zero,
		/// AddViolation records candidates for focus and SetFocusOnComponentInViolation returns
		/// false at once. Example: two nested BeginApplyViolations give 2, and focusing works again
		/// only after both matching EndApplyViolations calls.
		/// </summary>
		private static int _countCaptureFirstComponentInViolation;
		/// <summary>
		/// Set to true by the queued SetFocus action when an active form exists, and set back to
		/// false by UiFormBase_GotFocus once that form gets focus.
		/// </summary>
		private static bool _isAlreadyFocusingAnElement = false;

		/// <summary>
		/// Technical validation errors, grouped by the element that raised them
		/// </summary>
		private static readonly Dictionary<DependencyObject, HashSet<ValidationError>> TechnicalViolations = new Dictionary<DependencyObject, HashSet<ValidationError>>();
		/// <summary>
		/// Gather the latest violation so we can see the changes between validation events
		/// </summary>
		private static readonly Dictionary<object, HashSet<ValidationError>> LatestViolationErrors = new Dictionary<object, HashSet<ValidationError>>();

		/// <summary>
		/// Candidates for focus at warning level, keyed by the element to focus (the enclosing
		/// DataGridCell replaces a control inside a cell), with the first ValidationError captured
		/// for it.
		/// </summary>
		private static readonly Dictionary<UIElement, ValidationError> ComponentsInWarning = new Dictionary<UIElement, ValidationError>();
		/// <summary>
		/// Candidates for focus at error level, filled by CaptureComponentInViolation and read,
		/// then usually cleared, by SetFocusOnComponentInViolation.
		/// </summary>
		private static readonly Dictionary<UIElement, ValidationError> ComponentsInError = new Dictionary<UIElement, ValidationError>();

		internal static readonly DependencyProperty NbErrorsProperty = DependencyProperty.RegisterAttached("NbErrors", typeof(int),
						typeof(ValidationManager), new FrameworkPropertyMetadata(0));

		internal static readonly DependencyProperty NbWarningsProperty = DependencyProperty.RegisterAttached("NbWarnings", typeof(int),
						typeof(ValidationManager), new FrameworkPropertyMetadata(0));

		/// <summary>
		/// ErrorTemplateName is the resource key of the validation template used for showing errors for a control
		/// </summary>
		public static readonly DependencyProperty ErrorTemplateNameProperty = DependencyProperty.RegisterAttached("ErrorTemplateName",
						typeof(string), typeof(ValidationManager), new UIPropertyMetadata(null));

		/// <summary>
		/// To show differents validation template depending of the businessviolation level
		/// </summary>
		internal static readonly DependencyProperty ErrorViolationLevelProperty = DependencyProperty.RegisterAttached("ErrorViolationLevel",
						typeof(BusinessViolationLevel?), typeof(ValidationManager), new UIPropertyMetadata(null));

		#region Event Handler

		/// <summary>
		/// Tells ancestors of the element that its validation state changed. action is null when
		/// the element is only announced as the next focus target. When originalSource is null
		/// nothing is raised.
		/// </summary>
		private static void OnErrorManagerView(ValidationErrorEventAction? action, FrameworkElement originalSource, ValidationError validationError)
		{
			if (originalSource != null)
			{
				// IsTechnicalError returns false for a null error, so the focus announcement
				// always carries false here.
				bool isTechnicalError = IsTechnicalError(validationError);
				ErrorManagerViewRoutedEventArgs args = new ErrorManagerViewRoutedEventArgs(action, originalSource, isTechnicalError);
				args.RoutedEvent = ErrorManagerViewEvent;
				originalSource.RaiseEvent(args);
			}
		}

		internal delegate void ErrorManagerViewRoutedEventHandler(object sender, ErrorManagerViewRoutedEventArgs e);
		/// <summary>
		/// Bubbling routed event, so any container above the element can handle it with a class or
		/// instance handler for ErrorManagerViewEvent.
		/// </summary>
		internal static readonly RoutedEvent ErrorManagerViewEvent = EventManager.RegisterRoutedEvent("ErrorManagerView",
			RoutingStrategy.Bubble, typeof(ErrorManagerViewRoutedEventHandler), typeof(ValidationManager));

		#endregion

		/// <summary>
		/// Do the attachment of OnError with the EventManager
		/// </summary>
		internal static void Initialize()
		{
			// A class handler runs for every FrameworkElement instance. WPF raises
			// Validation.Error only for bindings with NotifyOnValidationError set, so those are
			// the only bindings managed here. Because the handler is registered without
			// handledEventsToo, marking the event handled in OnError stops the ancestors from
			// running it again as it bubbles.
			EventManager.RegisterClassHandler(typeof(FrameworkElement), Validation.ErrorEvent, new EventHandler<ValidationErrorEventArgs>(OnError));
		}

		/// <summary>
		/// Do the management of the errors
		/// </summary>
		internal static void OnError(object sender, ValidationErrorEventArgs e)
		{
			// Critical exceptions are rethrown before the event is marked handled, so they are not
			// absorbed into a validation marker.
			if (BindingHelper.ExceptionQualifier.IsCriticalException(e.Error.Exception))
			{
				throw e.Error.Exception;
			}

			// Marked handled before the filter, so even an ignored error stops bubbling and
			// ancestors do not process the same error.
			e.Handled = true;

			// CanManageViolation returns false for anything that is not a plain BindingExpression,
			// for errors coming from the ToolTip binding, and for technical list errors the
			// element does not handle.
			if (!CanManageViolation(sender, e))
			{
				return;
			}

			// This direct cast cannot fail here, because CanManageViolation has already rejected
			// errors whose binding is not a BindingExpression.
			BindingExpression bindingError = (BindingExpression)e.Error.BindingInError;
			switch (e.Action)
			{
				case ValidationErrorEventAction.Added:
					{
						// The set of errors for each sender is created the first time an error is
						// added for it.
						HashSet<ValidationError> latestViolationErrors;
						if (!LatestViolationErrors.TryGetValue(sender, out latestViolationErrors))
						{
							latestViolationErrors = new HashSet<ValidationError>();
							LatestViolationErrors.Add(sender, latestViolationErrors);
						}

						// The same ValidationError raised twice for one sender is ignored.
						if (!latestViolationErrors.Contains(e.Error))
						{
							// Computed before the Add, so it is true only when an error from the
							// same binding is already shown. Example: binding B already shows e1
							// and e2 arrives for B; the set becomes {e1, e2}, contains is true,
							// and AddViolation is not called a second time.
							bool contains = latestViolationErrors.Any(validationError => validationError.BindingInError == e.Error.BindingInError);
							latestViolationErrors.Add(e.Error);

							if (!contains)
							{
								AddViolation(sender, e);
							}
						}
					}
					break;
				case ValidationErrorEventAction.Removed:
					{
						HashSet<ValidationError> latestViolationErrors;
						// A removal for a sender with no recorded errors, for instance one that
						// CanManageViolation filtered out when added, is ignored.
						if (!LatestViolationErrors.TryGetValue(sender, out latestViolationErrors))
						{
							return;
						}

						if (latestViolationErrors.Contains(e.Error))
						{
							// While the binding still reports HasError, another error of that
							// binding remains, so the marker stays. RemoveViolation runs before
							// the error leaves the set, and its count test relies on that.
							if (!bindingError.HasError)
							{
								RemoveViolation(sender, e);
							}

							latestViolationErrors.Remove(e.Error);
							// Empty sets are removed so the dictionary does not keep a reference
							// to the element.
							if (latestViolationErrors.IsEmpty())
							{
								LatestViolationErrors.Remove(sender);
							}
						}
					}
					break;
				default:
					// ValidationErrorEventAction has only Added and Removed, so this is reached
					// only for a value outside the enum.
					throw new NotImplementedException();
			}
		}

		/// <summary>
		/// Remove the error of the frameworkElement
		/// </summary>
		/// <param name="frameworkElement"></param>
		internal static void RemoveDataGridCellViolation(FrameworkElement frameworkElement)
		{
			// Clears every error on the element by clearing the invalid state of each binding in
			// error.
			if (Validation.GetHasError(frameworkElement))
			{
				ReadOnlyObservableCollection<ValidationError> errors = Validation.GetErrors(frameworkElement);
				// The loop runs backwards because ClearInvalid removes the entry from the live
				// errors collection, which would shift the indexes of a forward loop.
				for (int i = errors.Count - 1; i >= 0; i--)
				{
					Validation.ClearInvalid((BindingExpressionBase)errors[i].BindingInError);
				}
			}
		}

		/// <summary>
		/// Return true if a validation error is present
		/// </summary>
		/// <param name="editingElement"></param>
		/// <returns></returns>
		internal static bool GetHasError(FrameworkElement editingElement)
		{
			// Unlike Validation.GetHasError, this checks each binding again through BindingHelper
			// and returns true at the first error whose binding is still in error.
			ReadOnlyObservableCollection<ValidationError> errors = Validation.GetErrors(editingElement);
			if (errors.Count > 0)
			{
				bool isValid = false;
				foreach (ValidationError error in errors)
				{
					BindingExpression bindingExpression = error.BindingInError as BindingExpression;
					if (bindingExpression != null)
					{
						// The first binding still in error returns true. For a multi-binding any
						// inner binding in error counts, and a non-BindingExpression counts as in
						// error.
						isValid = BindingHelper.GetHasError(bindingExpression);
					}
					else
					{
						MultiBindingExpression multiBinding = error.BindingInError as MultiBindingExpression;
						if (multiBinding != null)
						{
							// Example: a multi-binding with inner bindings A (no error) and B (in
							// error) gives false after A and true after B, so the method returns
							// true.
							foreach (BindingExpressionBase bindingBase in multiBinding.BindingExpressions)
							{
								bindingExpression = bindingBase as BindingExpression;
								isValid = isValid || bindingExpression == null || BindingHelper.GetHasError(bindingExpression);
							}
						}
						else
						{
							isValid = true;
						}
					}

					if (isValid)
					{
						return isValid;
					}
				}
			}

			// Reached when there are no errors or when no binding behind them is still in error.
			return false;
		}

		/// <summary>
		/// Opens a capture window. Each call must be paired with EndApplyViolations, because both
		/// change the same counter; an unpaired call leaves SetFocusOnComponentInViolation
		/// returning false.
		/// </summary>
		internal static void BeginApplyViolations()
		{
			BeginCaptureFirstComponentInViolation();
		}

		internal static void EndApplyViolations()
		{
			// Delayed PropertyChanged notifications are raised while the counter is still above
			// zero, so validation errors these notifications raise synchronously are still
			// captured as focus candidates.
			DelayedPropertyChangedHelper.RaiseDelayedPropertyChanged(true);
			EndCaptureFirstComponentInViolation();
		}

		/// <summary>
		/// For a view owned by a list view, looks among the violations of the list's own host under
		/// the property name that holds the list, and returns the first
		/// TechnicalViolationOnListViewChildren that lists this view as a child in violation.
		/// </summary>
		internal static TechnicalViolationOnListViewChildren GetAssociatedTechnicalViolationOnListView(IOwnedBindableObjectBase view, out IViewBaseInternal hostViewOfTechnicalViolation)
		{
			hostViewOfTechnicalViolation = null;

			if (view.Owner is IListView)
			{
				IViewBaseInternal hostViewOfRealViolation = view.Owner.Owner as IViewBaseInternal;
				if (hostViewOfRealViolation != null)
				{
					// The out parameter is set as soon as the host is found, even when no matching
					// violation is then returned.
					hostViewOfTechnicalViolation = hostViewOfRealViolation;
					if (hostViewOfRealViolation.PropertiesViolations.Contains(view.OwnerPropertyName))
					{
						foreach (BusinessViolation violation in hostViewOfRealViolation.PropertiesViolations[view.OwnerPropertyName])
						{
							TechnicalViolationOnListViewChildren technicalViolation = violation as TechnicalViolationOnListViewChildren;
							if (technicalViolation != null && technicalViolation.ChildrenInViolation.ContainsKey(view))
							{
								return technicalViolation;
							}
						}
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Once no child of the list remains in violation, removes the technical list violation
		/// from the host.
		/// </summary>
		internal static void CleanTechnicalViolationIfNecesssary(IOwnedBindableObjectBase hostViewOfRealViolation, bool needRaisePropertiesChanged)
		{
			IViewBaseInternal viewHostingTechnicalViolation;

			TechnicalViolationOnListViewChildren technicalViolation = GetAssociatedTechnicalViolationOnListView(hostViewOfRealViolation, out viewHostingTechnicalViolation);
			if (technicalViolation != null)
			{
				// The children are refreshed from this view first, so the emptiness test below
				// sees its current state.
				technicalViolation.RefreshChildrenInViolation(hostViewOfRealViolation);
				if (technicalViolation.ChildrenInViolation.IsEmpty())
				{
					BusinessViolationCollection propertyViolations;
					if (viewHostingTechnicalViolation.PropertiesViolations.TryGetValue(technicalViolation.PropertyName, out propertyViolations))
					{
						propertyViolations.Remove(technicalViolation);
						if (propertyViolations.IsEmpty())
						{
							// When the last violation of the property is gone, the collection is
							// removed from PropertiesViolations.
							viewHostingTechnicalViolation.PropertiesViolations.Remove(propertyViolations);
						}

						if (needRaisePropertiesChanged)
						{
							viewHostingTechnicalViolation.ForceCanRaiseProperty = true;

							// ForceCanRaiseProperty is true only for this one notification; the
							// finally block sets it back to false even if a PropertyChanged
							// handler throws.
							try
							{
								viewHostingTechnicalViolation.RaisePropertyChanged(technicalViolation.PropertyName);
							}
							finally
							{
								viewHostingTechnicalViolation.ForceCanRaiseProperty = false;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns true only when the view sits in a list view, the host has violations under the
		/// list property, and some host violations are not yet managed visually. It also needs a
		/// technical list violation among them that lists this view with violation.PropertyName and
		/// is itself one of those unmanaged violations.
		/// </summary>
		internal static bool IsManagedByTechnicalBusinessViolationNotManagedVisually(IOwnedBindableObjectBase view, BusinessViolation violation, ref bool hasManagedViolation)
		{
			if (view.Owner is IListView)
			{
				IViewBaseInternal viewHost = view.Owner.Owner as IViewBaseInternal;
				if (viewHost != null && viewHost.PropertiesViolations.TryGetValue(view.OwnerPropertyName, out BusinessViolationCollection violations) && violations.Any())
				{
					// hasManagedViolation is passed on by reference, so the caller receives
					// whatever GetViolationNotManagedVisually writes to it.
					IList<BusinessViolation> violationsNotManaged = viewHost.PropertiesViolations.GetViolationNotManagedVisually(ref hasManagedViolation);
					if (violationsNotManaged.Any())
					{
						foreach (BusinessViolation violationInView in violations)
						{
							if (violationInView is TechnicalViolation)
							{
								TechnicalViolationOnListViewChildren technicalViolationOnListViewChildren = violationInView as TechnicalViolationOnListViewChildren;
								if (technicalViolationOnListViewChildren != null)
								{
									if (technicalViolationOnListViewChildren.ChildrenInViolation.TryGetValue(view, out HashSet<string> propertyNamesCumulated)
										&& propertyNamesCumulated.Contains(violation.PropertyName)
										&& violationsNotManaged.Contains(violationInView)
										)
									{
										return true;
									}
								}
								else
								{
									// Any TechnicalViolation subtype other than
									// TechnicalViolationOnListViewChildren throws here instead of
									// being silently ignored.
									throw new NotSupportedException(string.Format(CultureInfo.CurrentCulture, "TechnicalBusinessViolation of type : {0} is not supported", violationInView.GetType().FullName));
								}
							}
						}
					}
				}
			}

			return false;
		}

		private static bool CanManageViolation(object sender, ValidationErrorEventArgs e)
		{
			BindingExpression bindingError = e.Error.BindingInError as BindingExpression;
			// Errors raised by a binding on the ToolTip property come from the error tooltip
			// itself and must not produce a new marker. The binding is expected to be a
			// BindingExpression; a MultiBindingExpression makes this cast return null, and such
			// an error is not managed here.
			if (bindingError == null || bindingError.TargetProperty == ToolTipService.ToolTipProperty)
			{
				return false;
			}

			// When the bound property carries a technical list violation that this element does
			// not handle, its marker is cleared and the error is dropped. Any other technical
			// subtype throws NotImplementedException.
			TechnicalViolation technicalViolation = GetTechnicalViolation(e.Error);
			if (technicalViolation != null)
			{
				TechnicalViolationOnListViewChildren violationOnListViewChildren = technicalViolation as TechnicalViolationOnListViewChildren;
				if (violationOnListViewChildren != null)
				{
					FrameworkElement element = (FrameworkElement)sender;
					if (!violationOnListViewChildren.IsComponentHandleViolation(element))
					{
						SetErrorTemplate(element, null);
						return false;
					}
				}
				else
				{
					throw new NotImplementedException(technicalViolation.GetType().FullName);
				}
			}

			return true;
		}

		private static TechnicalViolation GetTechnicalViolation(ValidationError validationError)
		{
			BindingExpression bindingError = validationError.BindingInError as BindingExpression;
			// The binding is mapped to the expression that reaches the bound view; when none is
			// found, the raw binding is used as it stands.
			BindingExpression bindingExpressionView = BindingHelper.FindBindingExpressionView(bindingError);
			if (bindingExpressionView == null)
			{
				bindingExpressionView = bindingError;
			}

			BindingHelper.GetViewAndPropertyNameOnBindingExpression(bindingExpressionView, out IViewBaseInternal host, out string propertyName);
			if (host != null && propertyName != null)
			{
				if (!host.PropertiesViolations.Contains(propertyName))
				{
					// When "CurrentItem" has no violations, the segment before the last one in the
					// binding path names the property instead. Example:
					// "Customer.Orders.CurrentItem" splits into three parts and index 1 gives
					// "Orders".
					if (propertyName == "CurrentItem")
					{
						string[] splittedPath = bindingExpressionView.ParentBinding.Path.Path.Split('.');
						propertyName = splittedPath[splittedPath.Length - 2];
					}
				}

				// Returns the first TechnicalViolation in that property's collection and skips
				// ordinary business violations.
				if (host.PropertiesViolations.Contains(propertyName))
				{
					foreach (BusinessViolation violation in host.PropertiesViolations[propertyName])
					{
						TechnicalViolation technicalViolation = violation as TechnicalViolation;
						if (technicalViolation != null)
						{
							return technicalViolation;
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// An error counts as technical when its content text contains the marker
		/// "ElementsListInError" or when its bound property carries a TechnicalViolation. A null
		/// error gives false.
		/// </summary>
		private static bool IsTechnicalError(ValidationError error)
		{
			bool isTechnical = false;
			if (error != null)
			{
				if (error.ErrorContent != null)
				{
					string errorContent = error.ErrorContent.ToString();
					if (errorContent.Contains("ElementsListInError"))
					{
						isTechnical = true;
					}
				}

				if (!isTechnical)
				{
					return GetTechnicalViolation(error) != null;
				}
			}

			return isTechnical;
		}

		/// <summary>
		/// Builds the visual state for a new error. Elements that dispatch their own errors and
		/// controls inside a DataGridCell are handled first and then return. Otherwise the template
		/// level comes from the property's business violations, a technical error gets no marker,
		/// and any other error gets a template, a tooltip and event handlers. Finally the element
		/// may be captured for focus, and ancestors are notified.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private static void AddViolation(object sender, ValidationErrorEventArgs e)
		{
			// OriginalSource is the element whose binding failed, which can differ from sender.
			UIElement source = (UIElement)e.OriginalSource;

			BindingExpression bindingError = e.Error.BindingInError as BindingExpression;
			BindingExpression bindingExpressionView = BindingHelper.FindBindingExpressionView(bindingError);
			if (bindingExpressionView == null)
			{
				bindingExpressionView = bindingError;
			}
			BindingHelper.GetViewAndPropertyNameOnBindingExpression(bindingExpressionView, out IViewBaseInternal host, out string propertyName);
			// Elements implementing IDispatchContentError show the error themselves, so their own
			// template is cleared and nothing else here runs for them.
			IDispatchContentError dispatchContentElement = source as IDispatchContentError;
			if (dispatchContentElement != null)
			{
				SetErrorTemplate(source, null);
				dispatchContentElement.AddError(sender, e, host);
				return;
			}

			FrameworkElement frameworkElement = source as FrameworkElement;
			if (host != null)
			{
				if (frameworkElement != null)
				{
					// Needs a resolved host. The error is moved onto the enclosing cell:
					// CellContentErrorProperty is bound to the same binding without its converter,
					// and that binding is marked invalid with a copy of the error, so the cell
					// carries the marker while the inner control gets none.
					if (!(frameworkElement is DataGridCell))
					{
						if (ExtendedVisualTreeHelper.GetParentByType(typeof(DataGridCell), frameworkElement) is DataGridCell dataGridCell)
						{
							SetErrorTemplate(source, null);
							DataLink dataLink = new DataLink(bindingExpressionView.ParentBinding)
							{
								Converter = null
							};
							DataLinkOperations.SetBinding(dataGridCell, ExtendedDataGridHelper.CellContentErrorProperty, dataLink);
							// Only a cell with no error yet is marked, so the cell shows one
							// marker however many inner bindings fail.
							if (!Validation.GetHasError(dataGridCell))
							{
								BindingExpression bindingExpression = BindingOperations.GetBindingExpression(dataGridCell, ExtendedDataGridHelper.CellContentErrorProperty);
								ValidationError validationError = new ValidationError(
													e.Error.RuleInError,
													bindingExpression,
													e.Error.ErrorContent,
													e.Error.Exception
													);

								Validation.MarkInvalid(bindingExpression, validationError);
							}

							return;
						}
					}
				}
			}

			BusinessViolationLevel violationLevel = BusinessViolationLevel.Error;

			string template = ThemeHelper.IsThemeEssential && source is DataGridCell ? ValidationManager.DataGridCellErrorTemplateString : ValidationManager.ErrorTemplateString;
			// An element that is not visible starts with no template name; it gets one only
			// through the active-form check further down.
			string templateName = source.IsVisible ? template : null;
			if (host != null)
			{
				if (host.PropertiesViolations.Contains(propertyName))
				{

					// Any violation shown only as a tooltip clears the marker and returns before
					// the tooltip, the capture and the notification. Otherwise an Error level ends
					// the loop and a Warning level is kept. Examples: [Warning, Error] gives
					// Error, [Warning] gives Warning, and an empty collection keeps the default
					// Error.
					foreach (BusinessViolation violation in host.PropertiesViolations[propertyName])
					{
						if (violation.ShowType == ShowTypes.OnlyToolTip)
						{
							SetErrorTemplate(source, null);
							return;
						}

						BusinessViolationLevel? violationLevelInViolation = GetViolationLevel(violation);
						if (violationLevelInViolation == BusinessViolationLevel.Error && violationLevelInViolation.HasValue)
						{
							violationLevel = BusinessViolationLevel.Error;
							break;
						}
						else if (violationLevelInViolation == BusinessViolationLevel.Warning && violationLevelInViolation.HasValue)
						{
							violationLevel = BusinessViolationLevel.Warning;
						}
					}
				}
			}

			string warningTemplate = ThemeHelper.IsThemeEssential && source is DataGridCell ? ValidationManager.DataGridCellWarningTemplateString : ValidationManager.WarningTemplateString;
			string errorTemplateName = violationLevel == BusinessViolationLevel.Warning ? warningTemplate : template;
			// Level and template name are stored on the element, so Source_IsVisibleChanged can
			// apply the template again by name when the element becomes visible.
			source.SetValue(ErrorViolationLevelProperty, violationLevel);
			source.SetValue(ErrorTemplateNameProperty, errorTemplateName);

			bool isTechnicalError = IsTechnicalError(e.Error);

			if (host != null)
			{
				FrameworkElement parentFrame = source as FrameworkElement;
				// A source not yet loaded is refreshed before its visibility and position are
				// used.
				if (parentFrame != null && !parentFrame.IsLoaded)
				{
					FunctionManager.RefreshComponent(parentFrame);
				}

				if (source.Visibility == Visibility.Visible)
				{
					UserControl activeForm = ValidationScopeManager.Instance.ActiveForm;

					UIFormBase hostForm = ExtendedVisualTreeHelper.GetParentByType(typeof(UIFormBase), source as DependencyObject) as UIFormBase;
					ExtendedRibbon hostRibbon = ExtendedVisualTreeHelper.GetParentByType(typeof(ExtendedRibbon), source as DependencyObject) as ExtendedRibbon;

					// The template is kept only for elements inside a ribbon or inside a
					// UIFormBase that sits within the active form. Their violations are then
					// marked as managed visually, which GetViolationNotManagedVisually later takes
					// into account.
					if (hostRibbon != null || (activeForm != null && ExtendedVisualTreeHelper.GetParentByType(activeForm.GetType(), hostForm) != null))
					{
						templateName = errorTemplateName;

						if (host.PropertiesViolations.Contains(propertyName))
						{
							host.PropertiesViolations.MarkViolationManagedVisually(host.PropertiesViolations[propertyName]);
						}
					}
				}
			}

			// Technical errors are recorded per element and get no template and no tooltip.
			if (isTechnicalError)
			{
				if (!TechnicalViolations.ContainsKey(source))
				{
					TechnicalViolations.Add(source, new HashSet<ValidationError>());
				}

				if (!TechnicalViolations[source].Contains(e.Error))
				{
					TechnicalViolations[source].Add(e.Error);
				}

				SetErrorTemplate(source, null);
			}
			else
			{
				// The resource is cast to ControlTemplate. With no name or an invisible element
				// the template is null, so no marker is drawn.
				ControlTemplate controlTemplate = templateName != null && source.IsVisible ? (ControlTemplate)Application.Current.Resources[templateName] : null;

				SetErrorTemplate(source, controlTemplate);

				// Mouse and visibility handlers are removed again by RemoveViolation.
				source.MouseEnter += new System.Windows.Input.MouseEventHandler(Source_MouseOver);
				source.MouseLeave += new System.Windows.Input.MouseEventHandler(Source_MouseOver);
				source.IsVisibleChanged += new DependencyPropertyChangedEventHandler(Source_IsVisibleChanged);

				string errorMessage = BindingHelper.GetErrorMessage(bindingError);

				UIElementUtils.PutErrorToolTip(source, errorMessage);
			}

			// Candidates for focus are recorded only inside a
			// BeginApplyViolations/EndApplyViolations window.
			if (_countCaptureFirstComponentInViolation > 0)
			{
				CaptureComponentInViolation(source, violationLevel, e.Error);
			}

			// The cast assumes the source is a FrameworkElement.
			OnErrorManagerView(ValidationErrorEventAction.Added, (FrameworkElement)source, e.Error);
		}

		/// <summary>
		/// Every template change in this class goes through here; a null template leaves the
		/// element with no marker.
		/// </summary>
		private static void SetErrorTemplate(DependencyObject source, ControlTemplate template)
		{
			Validation.SetErrorTemplate(source, template);
		}

		/// <summary>
		/// A technical list violation takes the highest level found among its children; any other
		/// violation uses its own Level.
		/// </summary>
		private static BusinessViolationLevel GetViolationLevel(BusinessViolation violation)
		{
			TechnicalViolationOnListViewChildren technicalViolationOnListViewChildren = violation as TechnicalViolationOnListViewChildren;
			if (technicalViolationOnListViewChildren != null)
			{
				// Gets a specific level of violation according to KeyValuePairs inside TechnicalViolationOnListViewChildren ChildrenInViolation
				return GetHighestLevelInTechnicalListViewViolation(technicalViolationOnListViewChildren);
			}
			else
			{
				return violation.Level;
			}
		}


		/// <summary>
		/// Look for level of real violation inside Children of TechnicalViolationOnListViewChildren to know if we should
		/// set the validation manager template as Warning or Error
		/// </summary>		
		private static BusinessViolationLevel GetHighestLevelInTechnicalListViewViolation(TechnicalViolationOnListViewChildren technicalListViewViolation)
		{
			// Each child that has a level overwrites the previous one, and a child with none
			// leaves it unchanged. Example: children A (warning) and B (error) give Warning, then
			// Error, and the loop stops; A (warning) and C (none) give Warning. If no child has
			// any level, an ArgumentException is thrown.
			BusinessViolationLevel? levelInChildren = null;
			foreach (IViewBaseInternal view in technicalListViewViolation.ChildrenInViolation.Keys)
			{
				if (view.HasPropertiesViolation(BusinessViolationLevel.Error))
				{
					levelInChildren = BusinessViolationLevel.Error;
				}
				else if (view.HasViolation(BusinessViolationLevel.Error))
				{
					levelInChildren = BusinessViolationLevel.Error;
				}
				else if (view.HasPropertiesViolation(BusinessViolationLevel.Warning))
				{
					levelInChildren = BusinessViolationLevel.Warning;
				}
				else if (view.HasViolation(BusinessViolationLevel.Warning))
				{
					levelInChildren = BusinessViolationLevel.Warning;
				}

				if (levelInChildren.HasValue && levelInChildren.Value == BusinessViolationLevel.Error)
				{
					//at least one Children of technicalListViewViolation has an error we exit loop and set violation as error
					break;
				}
			}

			if (!levelInChildren.HasValue)
			{
				throw new ArgumentException("The given technical violation does not have any child in error or with at least one property in error. This should never happen.");
			}

			return levelInChildren.Value;
		}

		/// <summary>
		/// Read from application resources on first use. A missing key gives null, which is looked
		/// up again on the next read; a resource of another type makes the cast throw.
		/// </summary>
		internal static DrawingImage WarningImageSource
		{
			get
			{
				if (_warningImageSource == null)
				{
					_warningImageSource = (DrawingImage)Application.Current.Resources["IconeAvertissement"];
				}

				return _warningImageSource;
			}
		}

		/// <summary>
		/// Same lazy lookup as WarningImageSource, with its own resource key.
		/// </summary>
		internal static DrawingImage ErrorImageSource
		{
			get
			{
				if (_errorImageSource == null)
				{
					_errorImageSource = (DrawingImage)Application.Current.Resources["IconeInterdit"];
				}

				return _errorImageSource;
			}
		}

		/// <summary>
		/// The Get/Set pair follows the attached-property pattern, so ErrorTemplateName can also be
		/// set from XAML.
		/// </summary>
		public static string GetErrorTemplateName(DependencyObject obj)
		{
			return (string)obj.GetValue(ErrorTemplateNameProperty);
		}

		public static void SetErrorTemplateName(DependencyObject obj, string value)
		{
			obj.SetValue(ErrorTemplateNameProperty, value);
		}

		/// <summary>
		/// Null until AddViolation stores a level, and null again after RemoveViolation clears it.
		/// </summary>
		internal static BusinessViolationLevel? GetErrorViolationLevel(DependencyObject obj)
		{
			return (BusinessViolationLevel?)obj.GetValue(ErrorViolationLevelProperty);
		}

		/// <summary>
		/// Remove the error of the frameworkElement
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private static void RemoveViolation(object sender, ValidationErrorEventArgs e)
		{
			// The true source of the event is check by testing OriginalSource
			UIElement source = (UIElement)e.OriginalSource;

			// Resolves the host view the same way AddViolation does, so the same elements take the
			// same branches on removal.
			BindingExpression bindingError = e.Error.BindingInError as BindingExpression;
			BindingExpression bindingExpressionView = BindingHelper.FindBindingExpressionView(bindingError);
			if (bindingExpressionView == null)
			{
				bindingExpressionView = bindingError;
			}
			BindingHelper.GetViewAndPropertyNameOnBindingExpression(bindingExpressionView, out IViewBaseInternal host, out string propertyName);

			// Dispatching elements remove their own errors, matching how they were added.
			IDispatchContentError dispatchContentElement = source as IDispatchContentError;
			if (dispatchContentElement != null)
			{
				dispatchContentElement.RemoveError(sender, e, host);
				return;
			}

			FrameworkElement frameworkElement = source as FrameworkElement;
			if (frameworkElement != null)
			{
				// When the source is a cell, its CellContentErrorProperty binding is cleared and
				// the general cleanup below still runs.
				DataGridCell dataGridCell = frameworkElement as DataGridCell;
				if (dataGridCell != null)
				{
					BindingOperations.ClearBinding(dataGridCell, ExtendedDataGridHelper.CellContentErrorProperty);
				}
				else
				{
					// A control inside a cell had its marker moved onto the cell, so only the
					// cell's invalid state and value are cleared; the return skips tooltip and
					// template cleanup, because AddViolation set neither on the control.
					dataGridCell = ExtendedVisualTreeHelper.GetParentByType(typeof(DataGridCell), frameworkElement) as DataGridCell;
					if (dataGridCell != null)
					{
						BindingExpression bindingExpression = BindingOperations.GetBindingExpression(dataGridCell, ExtendedDataGridHelper.CellContentErrorProperty);
						if (bindingExpression != null)
						{
							Validation.ClearInvalid(bindingExpression);
							dataGridCell.ClearValue(ExtendedDataGridHelper.CellContentErrorProperty);
						}

						return;
					}
				}
			}

			// The error is removed from the technical set, and the element's entry is removed once
			// its set is empty.
			if (TechnicalViolations.TryGetValue(source, out var _) && TechnicalViolations[source].Remove(e.Error))
			{
				if (TechnicalViolations[source].Count == 0)
				{
					TechnicalViolations.Remove(source);
				}
			}

			OnErrorManagerView(e.Action, (FrameworkElement)source, e.Error);

			UIElementUtils.RemoveErrorToolTip(source);

			//The last error removed.
			//Cannot use Validation.GetHasError because it's true until RemoveViolation callor returns.
			if (LatestViolationErrors[source].Count == 1)
			{
				source.ClearValue(ErrorViolationLevelProperty);
				SetErrorTemplate(source, null);
				source.SetValue(ErrorTemplateNameProperty, null);
			}

			// The element, or its enclosing cell, is also removed from the focus candidates.
			TryRemoveComponentInViolation(source);

			// The handlers added by AddViolation are removed here even when other errors remain on
			// the element.
			source.IsVisibleChanged -= new DependencyPropertyChangedEventHandler(Source_IsVisibleChanged);
			source.MouseEnter -= new System.Windows.Input.MouseEventHandler(Source_MouseOver);
			source.MouseLeave -= new System.Windows.Input.MouseEventHandler(Source_MouseOver);
		}

		/// <summary>
		/// Returns false and does nothing inside a capture window; otherwise picks a candidate and
		/// returns true, even when there was nothing to focus.
		/// </summary>
		internal static bool SetFocusOnComponentInViolation(bool isDefered = false)
		{
			if (_countCaptureFirstComponentInViolation > 0)
			{
				return false;
			}

			UIElement componentRestoreFocus = null;
			ValidationError validationError = null;

			// Errors take precedence over warnings. Grids among the candidates have their row
			// violations marked as managed visually before the choice is made.
			if (ComponentsInError.Count > 0)
			{
				MarkViolationsInGridsIfManagedVisually();
				componentRestoreFocus = GetComponentRestoreFocus(ComponentsInError);
				validationError = GetValidationError(componentRestoreFocus);
			}
			else if (ComponentsInWarning.Count > 0)
			{
				MarkViolationsInGridsIfManagedVisually();
				componentRestoreFocus = GetComponentRestoreFocus(ComponentsInWarning);
				validationError = GetValidationWarning(componentRestoreFocus);
			}

			// For a non-technical target both candidate lists are emptied now, so each capture
			// feeds one focus attempt. For a technical target they are kept, so the counts below
			// can detect new candidates.
			bool isTechnicalError = validationError != null && IsTechnicalError(validationError);
			if (!isTechnicalError)
			{
				ComponentsInError.Clear();
				ComponentsInWarning.Clear();
			}

			if (componentRestoreFocus != null)
			{
				//Defer SetFocus if the element is not visible but we do not really know in which ScrollViewer it is included...
				if (componentRestoreFocus.Visibility != Visibility.Visible && !isDefered)
				{
					DeferSetFocusOnComponentInViolation();
				}
				else
				{
					bool hasVisibility = true;

					if (componentRestoreFocus.Visibility != Visibility.Visible)
					{
						hasVisibility = false;
					}

					// Counts are taken before OnErrorManagerView, so candidates added by its
					// handlers can be detected afterwards.
					int countErrorComponents = ComponentsInError.Count;
					int countWarningComponents = ComponentsInWarning.Count;

					//If SetFocus is not defered and component not visible(Inside TabItem) or Expander, we're going to 
					//reset focusComponent on another visible component, so capture validation in this case
					if (isTechnicalError)
					{
						BeginApplyViolations();
					}

					try
					{
						OnErrorManagerView(null, (FrameworkElement)componentRestoreFocus, null);

						//Abort SetFocus on "not visible child " to replace focus after a defered call
						if (_isAlreadyFocusingAnElement)
						{
							if (_restoreContextDispatherOperation != null)
							{
								_restoreContextDispatherOperation.Abort();
							}
						}

						// SetFocus only queues the work, so this returns the same element; the
						// actual focusing happens later on the dispatcher.
						componentRestoreFocus = SetFocus(componentRestoreFocus);

						//Disable SetFocus on validation manager because we can't know when we're logging inside an user control.
						UIFocusManager.CancelRestore = true;
					}
					finally
					{
						if (isTechnicalError)
						{
							EndApplyViolations();
						}
					}

					// If a visible technical target made new candidates appear, the method runs
					// again on the larger lists and returns before the technical cleanup below.
					if (isTechnicalError)
					{
						if (hasVisibility)
						{
							//If errors or warning change inside OnErrorManagerView once Visibility is visible 
							//we go a second time inside SetFocusOnComponentInViolation
							//without clearing Error templates
							if (countErrorComponents < ComponentsInError.Count || countWarningComponents < ComponentsInWarning.Count)
							{
								SetFocusOnComponentInViolation();
								return true;
							}
						}

						// Otherwise every TechnicalViolation of the bound property is removed
						// (backwards, so the indexes stay valid), the binding's invalid state is
						// cleared, and the view shows violations not yet managed visually. The
						// cast assumes a BindingExpression.
						BindingHelper.GetViewAndPropertyNameOnBindingExpression((BindingExpression)validationError.BindingInError, out IViewBaseInternal view, out string propertyName);

						//Removing List TechnicalViolation if displayed on component will not be drop before SetFocus (focus may change...)
						BusinessViolationCollection violationCollection = view.PropertiesViolations[propertyName];
						if (violationCollection != null)
						{
							for (int i = violationCollection.Count - 1; i >= 0; i--)
							{
								BusinessViolation businessViolation = violationCollection[i];
								if (businessViolation is TechnicalViolation)
								{
									violationCollection.RemoveAt(i);
								}
							}
						}
						Validation.ClearInvalid((BindingExpression)validationError.BindingInError);

						//Display Violation Manage visually if necessary...
						view.DisplayViolationNotManagedVisually();
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Records a focus candidate inside a capture window. An error is always considered; a
		/// warning only while no error has been captured.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private static void CaptureComponentInViolation(UIElement source, BusinessViolationLevel violationLevel, ValidationError validationError)
		{
			if (_countCaptureFirstComponentInViolation > 0)
			{

				if (violationLevel == BusinessViolationLevel.Error || ComponentsInError.Count == 0)
				{
					UIElement componentrestoreFocus = null;

					// Inside a grid the cell is the target. Otherwise the source is used only if
					// it is Focusable or a DatePicker, so a source that is neither is not
					// recorded.
					DataGridCell dataGridCell = ExtendedVisualTreeHelper.GetParentByType(typeof(DataGridCell), source) as DataGridCell;
					if (dataGridCell != null)
					{
						componentrestoreFocus = dataGridCell;
					}
					else if (source.Focusable || source is DatePicker)
					{
						componentrestoreFocus = source;
					}

					if (componentrestoreFocus != null)
					{
						UserControl activeForm = ValidationScopeManager.Instance.ActiveForm;

						UIFormBase hostForm = ExtendedVisualTreeHelper.GetParentByType(typeof(UIFormBase), componentrestoreFocus as DependencyObject) as UIFormBase;
						// Components with no UIFormBase ancestor are kept; components in a form
						// outside the active form are skipped.
						if (hostForm == null || (activeForm != null && ExtendedVisualTreeHelper.GetParentByType(activeForm.GetType(), hostForm) != null))
						{
							ExtendedTabItem tabParent = null;

							FrameworkElement parentElement = (FrameworkElement)componentrestoreFocus;
							//in case of another level of hierarchie
							while (parentElement != null && parentElement.Parent != null)
							{
								parentElement = parentElement.Parent as FrameworkElement;
								tabParent = parentElement as ExtendedTabItem;
								if (tabParent != null)
								{
									break;
								}
							}

							//Do not set focus on component's who do not belong to the active tab 
							if (tabParent == null || tabParent.Visibility == Visibility.Visible || tabParent.VisibilityCore == System.Windows.Visibility.Collapsed)
							{
								// For technical errors a grid is recorded only when some item
								// still has property violations. Other components already visible,
								// including cells visible in their grid's viewport, are not
								// recorded.
								if (IsTechnicalError(validationError))
								{
									ExtendedDataGrid dataGridOwner = componentrestoreFocus as ExtendedDataGrid;
									if (dataGridOwner != null)
									{
										//Not do not set focus on component's if we don't find any technical violation inside the collection of the List view 
										//(can occur for example : If moving in a List view after a delete remove the selected item)...
										if (!DataGridCollectionHasViolation(dataGridOwner))
										{
											return;
										}
									}
									else if ((dataGridCell == null && componentrestoreFocus.IsVisible) ||
											(dataGridCell != null && CellIsVisibleInsideDataGridScrollHost(dataGridCell)))
									{
										return;
									}
								}

								// The first error stored for a component is kept. A non-technical
								// error empties the warning list, so later focus goes to errors.
								if (violationLevel == BusinessViolationLevel.Error)
								{
									if (!ComponentsInError.ContainsKey(componentrestoreFocus))
									{
										ComponentsInError.Add(componentrestoreFocus, validationError);
									}

									if (!IsTechnicalError(validationError))
									{
										ComponentsInWarning.Clear();
									}
								}
								else
								{
									if (!ComponentsInWarning.ContainsKey(componentrestoreFocus))
									{
										ComponentsInWarning.Add(componentrestoreFocus, validationError);
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// True when any item that is an IViewBaseInternal has property violations at Error or
		/// Warning level; null Items gives false.
		/// </summary>
		private static bool DataGridCollectionHasViolation(ExtendedDataGrid dataGrid)
		{
			if (dataGrid.Items != null)
			{
				foreach (object item in dataGrid.Items)
				{
					IViewBaseInternal view = item as IViewBaseInternal;
					if (view != null)
					{
						if (view.HasPropertiesViolation(BusinessViolationLevel.Error) || view.HasPropertiesViolation(BusinessViolationLevel.Warning))
						{
							return true;
						}
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Maps the source to its enclosing cell as capture does, then removes it from the error
		/// list or, failing that, from the warning list.
		/// </summary>
		private static void TryRemoveComponentInViolation(UIElement source)
		{
			if (ComponentsInError.Count > 0 || ComponentsInWarning.Count > 0)
			{
				UIElement componentrestoreFocus = source;

				DataGridCell dataGridCell = ExtendedVisualTreeHelper.GetParentByType(typeof(DataGridCell), source) as DataGridCell;
				if (dataGridCell != null)
				{
					componentrestoreFocus = dataGridCell;
				}

				if (!ComponentsInError.Remove(componentrestoreFocus))
				{
					ComponentsInWarning.Remove(componentrestoreFocus);
				}
			}
		}

		/// <summary>
		/// Chooses one component from the candidates by ranked rules. A component focused at
		/// validation time wins first, then a cell on its grid's selected row, then a visible one
		/// over a hidden one, then an editable one over a read-only one. Last come lower TabIndex
		/// and finally position on the form. An editable choice is never replaced by a read-only
		/// one.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private static UIElement GetComponentRestoreFocus(Dictionary<UIElement, ValidationError> componentsWithViolations)
		{
			UIElement componentRestoreFocus = null;
			FrameworkElement focusComponent = BindingHelper.GetFocusComponent();


			// The loop runs over a copy, so changes to the dictionary passed in during the loop do
			// not break enumeration.
			Dictionary<UIElement, ValidationError> componentsInViolation = componentsWithViolations.ToDictionary(t => t.Key, V => V.Value);
			foreach (UIElement component in componentsInViolation.Keys)
			{
				// Cells detached from their grid are looked up again; null means the cell cannot
				// be found, and the candidate is skipped.
				UIElement validComponent = GetValidComponent(component);

				if (validComponent != null)
				{
					DataGridCell cellComponent = validComponent as DataGridCell;
					ExtendedDataGrid dataGridComponent = validComponent as ExtendedDataGrid;

					bool hasvisibilityComponent = GetVisibility(validComponent);
					DataGridCell cellRestoreFocus = componentRestoreFocus as DataGridCell;
					bool hasVisibilityRestoreFocus = GetVisibility(componentRestoreFocus);

					//Please do not consider focusing on a gridview, a focus component will be considered anyway...
					if (dataGridComponent == null)
					{
						//Focus on component which was focused at validation Time
						if (focusComponent != null && (validComponent.Equals(focusComponent)
							|| (cellComponent != null && focusComponent.Equals(cellComponent.EditingElement))))
						{
							//Do not drop editable component with ReadOnly component
							//Rule : ReadOnly components can't have focus and contract to others components to show the first violation....
							if (componentRestoreFocus != null && IsEditableComponent(componentRestoreFocus) && IsReadOnlyComponent(validComponent))
							{
								continue;
							}

							componentRestoreFocus = validComponent;
							hasVisibilityRestoreFocus = GetVisibility(componentRestoreFocus);

							// Search EditableComponent instead of FocusComponent if FocusComponent is not an EditableComponent
							if (IsEditableComponent(componentRestoreFocus))
							{
								break;
							}
						}
					}

					//In a grid, set the component who has the focus on the selected item when the view is listed
					if ((cellComponent != null) && (cellComponent.DataGridOwner != null)
						&& (Equals(cellComponent.DataGridOwner.SelectedItem, cellComponent.RowDataItem))
						)
					{
						if ((cellRestoreFocus != null && Equals(cellComponent.DataGridOwner, cellRestoreFocus.DataGridOwner)) || !hasVisibilityRestoreFocus)
						{
							//Do not drop editable component with ReadOnly component 
							//because of the rule : ReadOnly components can't have focus and focus on the first violation....
							if (componentRestoreFocus != null && IsEditableComponent(componentRestoreFocus) && IsReadOnlyComponent(validComponent))
							{
								continue;
							}

							componentRestoreFocus = validComponent;
							hasVisibilityRestoreFocus = GetVisibility(componentRestoreFocus);

							//Focus directy if is Editable Components and HasFocus
							if (hasVisibilityRestoreFocus && IsEditableComponent(componentRestoreFocus) && cellComponent.IsKeyboardFocusWithin)
							{
								break;
							}
						}
					}

					// For a grid with a technical error: skip it if the current choice is visible
					// or a cell of this grid is already a candidate; otherwise use its first
					// violating cell.
					if (dataGridComponent != null && IsTechnicalError(componentsInViolation[component]))
					{
						//If a Collection is in violation, the factor of first collection of the error need to be choose to set the focus on it 
						if (hasVisibilityRestoreFocus || CellOfDataGridIsContainedWithinErrorCollection(componentsInViolation, dataGridComponent))
						{
							continue;
						}

						UIElement firstDataGridCell = GetFirstDataGridCellToFocus(dataGridComponent);
						if (firstDataGridCell != null)
						{
							validComponent = firstDataGridCell;
							hasvisibilityComponent = GetVisibility(validComponent);
							cellComponent = validComponent as DataGridCell;
						}
					}

					/// This case take care of the first violation component . Because all validated controls contains theirs violations , 
					/// none of them will be last sorted and so compared to next new components inspected 
					if (componentRestoreFocus == null)
					{
						// The first candidate that reaches this point becomes the choice, and
						// later candidates are compared against it.
						componentRestoreFocus = validComponent;
					}
					else
					{
						//If not got focus and component not visible (Inside a tab | stack panel | expander), drop component
						if (!hasVisibilityRestoreFocus && hasvisibilityComponent)
						{
							if (!IsEditableComponent(componentRestoreFocus) || !IsReadOnlyComponent(validComponent))
							{
								componentRestoreFocus = validComponent;
							}
						}
						//Drop componentRestoreFocus already set if component is not a ReadOnly field and componentRestoreFocus is not editable...
						else if (IsReadOnlyComponent(componentRestoreFocus) && IsEditableComponent(validComponent))
						{
							componentRestoreFocus = validComponent;
						}
						else if ((hasVisibilityRestoreFocus && hasvisibilityComponent) || (!hasVisibilityRestoreFocus && !hasvisibilityComponent))
						{
							if (!IsEditableComponent(componentRestoreFocus) || !IsReadOnlyComponent(validComponent))
							{
								//The form is not necessarly in its default size with position well-arranged... 
								//So we can't use Compare PosInDesign, we need a manual way to find which component seems to be the first one to be shown 
								//by taking case of controls relative position ; like bellow...
								//Controls relative possitions depends on theirs Actual Parent without having the notion of state (like hidden or whatever )...


								bool manageTabIndex = true;

								System.Windows.Controls.Control componentControl = componentRestoreFocus as System.Windows.Controls.Control;
								System.Windows.Controls.Control componentControlComp = validComponent as System.Windows.Controls.Control;

								//Both components are focusable
								if (componentControl != null)
								{
									if (componentControlComp != null)
									{
										// Look for the first dataGridCell in the entire grid if all the same
										if (cellComponent != null)
										{
											if (cellRestoreFocus == null)
											{
												if (cellComponent.DataGridOwner != null && cellComponent.DataGridOwner.IsTabStop)
												{
													componentControlComp = cellComponent.DataGridOwner;
												}
												else
												{
													continue;
												}
											}
											else
											{
												if (cellComponent.DataGridOwner != null && cellRestoreFocus.DataGridOwner != null && !Equals(cellComponent.DataGridOwner, cellRestoreFocus.DataGridOwner))
												{
													componentControlComp = cellComponent.DataGridOwner;
													componentControl = cellRestoreFocus.DataGridOwner;
												}
											}
										}
										else if (cellRestoreFocus != null)
										{
											if (cellRestoreFocus.DataGridOwner != null && cellRestoreFocus.DataGridOwner.IsTabStop)
											{
												componentControl = cellRestoreFocus.DataGridOwner;
											}
											else
											{
												continue;
											}

										}

										// A lower TabIndex on the candidate wins. Only equal
										// TabIndex values go on to the position comparison.
										manageTabIndex = componentControlComp.TabIndex == componentControl.TabIndex;

										if (componentControlComp.TabIndex < componentControl.TabIndex)
										{
											componentRestoreFocus = validComponent;
										}

									}
									else
									{
										// Means componentControl.TabIndex refers to the specification default value
										// componentControlComp is not restoreFocus Component and TabIndex is already set in design mode at least once...
										if (componentControl.TabIndex < int.MaxValue)
										{
											manageTabIndex = false;
										}
									}
								}
								else if (componentControlComp != null)
								{
									// A Control candidate with an explicit TabIndex replaces a
									// choice that is not a Control.
									if (componentControlComp.TabIndex < int.MaxValue)
									{
										componentRestoreFocus = componentControlComp;
										manageTabIndex = false;
									}
								}

								if (manageTabIndex)
								{
									// Positions are taken relative to the active form: a smaller Y
									// wins, and on equal Y a smaller X. Example: choice at (200,
									// 40), candidate at (10, 40): same Y, 10 < 200, so the
									// candidate wins.
									Point pos = componentRestoreFocus.TranslatePoint(new Point(0, 0), ValidationScopeManager.Instance.ActiveForm);

									Point posComponent = validComponent.TranslatePoint(new Point(0, 0), ValidationScopeManager.Instance.ActiveForm);

									if (posComponent.Y < pos.Y)
									{
										componentRestoreFocus = validComponent;
									}
									else if (posComponent.Y == pos.Y && posComponent.X < pos.X)
									{
										componentRestoreFocus = validComponent;
									}
								}
							}
						}
					}
				}
			}

			return componentRestoreFocus;
		}

		/// <summary>
		/// Only a cell that has lost its DataGridOwner while its column is still attached is
		/// swapped for the cell currently shown for the same row and column.
		/// </summary>
		private static UIElement GetValidComponent(UIElement component)
		{
			UIElement validComponent = component;

			DataGridCell cellComponent = validComponent as DataGridCell;
			if (cellComponent != null && cellComponent.DataGridOwner == null && cellComponent.Column.DataGridOwner != null)
			{
				//Safe method to find a cell in all case
				cellComponent = cellComponent.Column.DataGridOwner.TryFindCell(cellComponent.RowDataItem, cellComponent.Column);
				if (cellComponent == null)
				{
					//Means the grid is empty,  we can't do restore focus...
					//Do not take into account this component in violation...
					return null;
				}

				validComponent = cellComponent;
			}

			return validComponent;
		}

		/// <summary>
		/// The binding paths of the visible columns are applied to every item view: its matching
		/// violations are marked as managed visually, since the grid shows them in its cells.
		/// </summary>
		private static void MarkViolationsManagedVisuallyInDataGrid(ExtendedDataGrid dataGrid)
		{
			if (dataGrid != null)
			{
				IEnumerable<string> propertyNames = dataGrid.Columns.Cast<Microsoft.Windows.Controls.DataGridColumn>().Where(column => column.Visibility == Visibility.Visible).Select(column => column.GetBindingPath());
				foreach (object item in dataGrid.Items)
				{
					IViewBaseInternal view = item as IViewBaseInternal;
					if (view != null)
					{
						AnalyzeViewAndChildren(view, propertyNames);
					}
				}
			}
		}

		/// <summary>
		/// Views without property violations at Error or Warning level are left untouched.
		/// </summary>
		private static void AnalyzeViewAndChildren(IViewBaseInternal view, IEnumerable<string> propertyNames)
		{
			if (view != null)
			{
				if (view.HasPropertiesViolation(BusinessViolationLevel.Error) || view.HasPropertiesViolation(BusinessViolationLevel.Warning))
				{
					foreach (string propertyName in propertyNames)
					{
						if (propertyName.Contains('.'))
						{
							// Dotted paths go through child views; the cast assumes the view is an
							// OwnedEditableObjectBase.
							MarkChildFromViewAsManaged((OwnedEditableObjectBase)view, propertyName);
						}
						else
						{
							BusinessViolationCollection errorviolation = view.PropertiesViolations.Keys.FirstOrDefault(error => error.PropertyName == propertyName);
							if (errorviolation != null)
							{
								view.PropertiesViolations.MarkViolationManagedVisually(errorviolation);
							}
						}

					}
				}
			}
		}

		/// <summary>
		/// Strips one path segment at each level. Example: "Address.City" gets child "Address",
		/// then marks the "City" violation on that child.
		/// </summary>
		private static void MarkChildFromViewAsManaged(OwnedEditableObjectBase view, string propertyName)
		{
			if (view != null)
			{
				int index = propertyName.IndexOf('.');
				if (index != -1)
				{
					OwnedEditableObjectBase childView = view.GetChildren(propertyName.Substring(0, index));
					if (childView != null)
					{
						MarkChildFromViewAsManaged(childView, propertyName.Remove(0, index + 1));
					}
				}
				else if (view is IViewBaseInternal childViewBaseInternal)
				{
					BusinessViolationCollection violationErrorForPropertyChild = childViewBaseInternal.PropertiesViolations.Keys.FirstOrDefault(error => error.PropertyName == propertyName);
					if (violationErrorForPropertyChild != null)
					{
						childViewBaseInternal.PropertiesViolations.MarkViolationManagedVisually(violationErrorForPropertyChild);
					}
				}
			}
		}

		/// <summary>
		/// Null gives false; a cell counts as visible only inside its grid's viewport; any other
		/// element uses IsVisible.
		/// </summary>
		private static bool GetVisibility(UIElement component)
		{
			DataGridCell cellComponent;
			if (component != null)
			{
				cellComponent = component as DataGridCell;
				if (cellComponent != null)
				{
					//the grid row is first focused....
					return CellIsVisibleInsideDataGridScrollHost(cellComponent);
				}

				return component.IsVisible;
			}

			return false;
		}

		/// <summary>
		/// Returns the cell of the first error property violation, or of the first warning one if
		/// no error is found. An item with a violation at Error level on the object itself is
		/// scrolled into view and ends the search with whatever was found before.
		/// </summary>
		private static UIElement GetFirstDataGridCellToFocus(ExtendedDataGrid dataGrid)
		{
			UIElement componentToFocus = null;
			foreach (object item in dataGrid.Items)
			{
				IViewBaseInternal view = item as IViewBaseInternal;
				if (view != null)
				{
					if (view.HasViolation(BusinessViolationLevel.Error))
					{
						dataGrid.ScrollIntoView(item);
						break;
					}

					if (componentToFocus == null && view.HasPropertiesViolation(BusinessViolationLevel.Warning))
					{
						// FirstOrDefault returns the default pair on an empty collection; that
						// case is detected and skipped.
						var warning = view.PropertiesViolations.FirstOrDefault();
						if (!warning.Equals(default(KeyValuePair<BusinessViolationCollection, bool>)))
						{
							string propertyName = warning.Key.PropertyName;
							componentToFocus = ExtendedDataGridUtils.GetCell(dataGrid, item, propertyName);
						}
					}
					else if (view.HasPropertiesViolation(BusinessViolationLevel.Error))
					{
						var error = view.PropertiesViolations.FirstOrDefault();
						if (!error.Equals(default(KeyValuePair<BusinessViolationCollection, bool>)))
						{
							string propertyName = error.Key.PropertyName;
							componentToFocus = ExtendedDataGridUtils.GetCell(dataGrid, item, propertyName);
							break;
						}
					}
				}
			}

			return componentToFocus;
		}

		/// <summary>
		/// True when any candidate key is a cell owned by the given grid.
		/// </summary>
		private static bool CellOfDataGridIsContainedWithinErrorCollection(Dictionary<UIElement, ValidationError> componentsInViolation, ExtendedDataGrid dataGrid)
		{
			return componentsInViolation.Any(comp =>
			{
				DataGridCell cell = comp.Key as DataGridCell;
				if (cell != null && cell.DataGridOwner != null && cell.DataGridOwner.Equals(dataGrid))
				{
					return true;
				}
				return false;
			});
		}

		/// <summary>
		/// Projects the cell's bounds into the grid's scroll content presenter and intersects them
		/// with the presenter's own area. Example: presenter 300×200, cell at (0,190,100,20)
		/// overlaps, so true; cell at (0,220,100,20) does not, so false. An invisible grid or a
		/// missing presenter gives false.
		/// </summary>
		private static bool CellIsVisibleInsideDataGridScrollHost(DataGridCell cell)
		{
			if (cell != null && cell.DataGridOwner != null)
			{
				//Means the DataGrid's component participate in the visual tree
				if (cell.DataGridOwner.IsVisible)
				{
					if (cell.DataGridOwner.InternalScrollContentPresenter != null)
					{
						//Do the intersection between the position of of the dataGridCell relative to datagridScrollHost
						//and the viewpor/bounds of the DataGridSrollHost

						ScrollContentPresenter layoutSaf = cell.DataGridOwner.InternalScrollContentPresenter;
						GeneralTransform transformTo = cell.TransformToAncestor(layoutSaf);

						Rect posDataGridCell = transformTo.TransformBounds(new Rect(new Point(0, 0), cell.RenderSize));
						Rect intersection = Rect.Intersect(new Rect(new Point(0, 0), layoutSaf.RenderSize), posDataGridCell);
						return !intersection.IsEmpty;
					}
				}
			}

			return false;
		}

		private static bool IsEditableComponent(UIElement component)
		{
			return !IsReadOnlyComponent(component);
		}

		/// <summary>
		/// Inside a cell, the read-only state of the cell decides; otherwise UIElementUtils
		/// provides the element's read-only state.
		/// </summary>
		private static bool IsReadOnlyComponent(UIElement component)
		{
			DataGridCell dataGridCell = ExtendedVisualTreeHelper.GetParentByType(typeof(DataGridCell), component) as DataGridCell;
			if (dataGridCell != null)
			{
				return ExtendedDataGridHelper.GetIsCellReadOnly(dataGridCell);
			}

			return UIElementUtils.GetReadOnlyState(component);
		}

		/// <summary>
		/// Queues the focusing at Loaded priority, after pending layout and loading. The queued
		/// action sets the flag and subscribes to the form's GotFocus to clear it, then restores
		/// the focus context with the behavior chosen for the element's runtime type.
		/// </summary>
		private static UIElement SetFocus(UIElement componentRestoreFocus)
		{
			_restoreContextDispatherOperation = Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() =>
			{
				UserControl activeForm = ValidationScopeManager.Instance.ActiveForm;
				if (activeForm != null)
				{
					_isAlreadyFocusingAnElement = true;
					activeForm.GotFocus += new RoutedEventHandler(UiFormBase_GotFocus);
				}
				FocusManagerBehavior focusManagerBehavior = Lanlavik.Windows.Controls.Internal.FocusManagerBehaviorFactory.GetBehavior(componentRestoreFocus.GetType());
				FocusManagerContext managerData = focusManagerBehavior.GetContext(componentRestoreFocus);

				focusManagerBehavior.RestoreContext(managerData, out componentRestoreFocus);

				_restoreContextDispatherOperation = null;
			}), DispatcherPriority.Loaded);

			return componentRestoreFocus;
		}

		/// <summary>
		/// Collects the grids among the keys of both lists; a grid present in both is processed
		/// twice.
		/// </summary>
		private static void MarkViolationsInGridsIfManagedVisually()
		{
			List<UIElement> gridsInViolation = ComponentsInError.Keys.Where(component => component is ExtendedDataGrid).ToList();
			gridsInViolation.AddRange(ComponentsInWarning.Keys.Where(component => component is ExtendedDataGrid));

			foreach (var grid in gridsInViolation)
			{
				MarkViolationsManagedVisuallyInDataGrid((ExtendedDataGrid)grid);
			}
		}

		/// <summary>
		/// One-shot handler: clears the flag and unsubscribes itself. The cast assumes the active
		/// form is a UIFormBase.
		/// </summary>
		private static void UiFormBase_GotFocus(object sender, RoutedEventArgs e)
		{
			_isAlreadyFocusingAnElement = false;

			UIFormBase form = (UIFormBase)sender;
			form.GotFocus -= new RoutedEventHandler(UiFormBase_GotFocus);
		}

		/// <summary>
		/// Null when the component is null or not a warning candidate.
		/// </summary>
		private static ValidationError GetValidationWarning(UIElement componentRestoreFocus)
		{
			ValidationError error = null;
			if (componentRestoreFocus != null && ComponentsInWarning.Keys.Contains(componentRestoreFocus))
			{
				error = ComponentsInWarning[componentRestoreFocus];
			}

			return error;
		}

		/// <summary>
		/// Null when the component is null or not an error candidate.
		/// </summary>
		private static ValidationError GetValidationError(UIElement componentRestoreFocus)
		{
			ValidationError error = null;
			if (componentRestoreFocus != null && ComponentsInError.Keys.Contains(componentRestoreFocus))
			{
				error = ComponentsInError[componentRestoreFocus];
			}

			return error;
		}

		/// <summary>
		/// Loaded priority lets a hidden container become visible and lay out before focusing is
		/// tried again.
		/// </summary>
		private static void DeferSetFocusOnComponentInViolation()
		{
			Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() =>
			{
				SetFocusOnComponentInViolation(true);
			}), DispatcherPriority.Loaded);
		}

		private static void BeginCaptureFirstComponentInViolation()
		{
			_countCaptureFirstComponentInViolation++;
		}

		private static void EndCaptureFirstComponentInViolation()
		{
			_countCaptureFirstComponentInViolation--;
		}

		/// <summary>
		/// Shared by MouseEnter and MouseLeave. Does nothing while keyboard focus is inside the
		/// element; otherwise opens its tooltip on hover. On leave it closes the tooltip and opens
		/// it again on the focused component, or on that component's parent cell.
		/// </summary>
		private static void Source_MouseOver(object sender, System.Windows.Input.MouseEventArgs e)
		{
			UIElement element = (UIElement)sender;

			if (!element.IsKeyboardFocusWithin)
			{
				if (element.IsMouseOver)
				{
					ErrorToolTip.OpenToolTip(element);
				}
				else
				{
					ErrorToolTip.CloseToolTip();

					FrameworkElement focusComponent = BindingHelper.GetFocusComponent();
					if (focusComponent != null)
					{
						DataGridCell dataGridCell = focusComponent.Parent as DataGridCell;

						if (dataGridCell != null)
						{
							ErrorToolTip.OpenToolTip(dataGridCell);
						}
						else
						{
							ErrorToolTip.OpenToolTip(focusComponent);
						}
					}
				}
			}
		}

		/// <summary>
		/// Markers are shown only on visible elements. When the element becomes visible and still
		/// has recorded errors, the template is applied again by its stored name; otherwise the
		/// element is forgotten and this handler removed.
		/// </summary>
		private static void Source_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			UIElement element = (UIElement)sender;
			if (element.IsVisible)
			{
				SetErrorTemplate(element, null);//Postpone the setting of the error template until the content of the container is loaded.

				LatestViolationErrors.TryGetValue(element, out var errors);

				if (errors != null && errors.Any())
				{
					// The template was just cleared, so the element ends with a template only when
					// a stored template name is present.
					ControlTemplate errorTemplate = Validation.GetErrorTemplate(element);
					string templateName = element.GetValue(ErrorTemplateNameProperty) as string;
					if (!string.IsNullOrEmpty(templateName))
					{
						errorTemplate = (ControlTemplate)Application.Current.Resources[templateName];
					}

					SetErrorTemplate(element, errorTemplate);
				}
				else
				{
					LatestViolationErrors.Remove(element);
					element.IsVisibleChanged -= new DependencyPropertyChangedEventHandler(Source_IsVisibleChanged);
				}
			}
			else
			{
				// A hidden element loses its marker; it comes back when the element is visible
				// again.
				SetErrorTemplate(element, null);
			}
		}
	}
}
