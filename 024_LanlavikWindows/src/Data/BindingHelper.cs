/*
 * Wraps WPF binding expressions so that callers can push a focused control's edited value into its
 * source, cancel that edit, or begin an edit session, while keeping the source view's business
 * violations and warning dialogs in step. Several private members of BindingExpression and its
 * worker (source item, target element, NeedsUpdate, IsReflective, IsInTransfer, CanUpdate) are
 * read through fast accessors and cached in static fields on first use. Updating flows from
 * UpdateSourceFromFocusedElement to the control's binding behavior or to
 * UpdateSourceOfBindingExpression, then NeedUpdateSource, then UpdateSource for each expression.
 * Cancelling flows from CancelOfBindingExpression to CanCancelUpdateTarget and then
 * CancelUpdateTarget, which restores the violations saved by SaveDataOnBindingExpression.
 * Initialize must run before any of the NeedsUpdate or worker accessors are used.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.Exceptions;
using Lanlavik.Reflection;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Controls.Lookups.Internal;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Media;
using Lanlavik.Windows.Rights;
using Microsoft.Windows.Controls;
using IEditableObject = Lanlavik.Data.IEditableObject;
using DataGridCell = Microsoft.Windows.Controls.DataGridCell;

namespace Lanlavik.Windows.Data
{
	/// <summary>
	/// Methods about bindings.
	/// </summary>
    public class BindingHelper
	{
		// static field
		#region ExceptionQualifier
		private static readonly ExceptionQualifier _exceptionQualifier = new ExceptionQualifier();

        /// <summary> 
        /// Expose a Qualifier of exceptions. 
        /// </summary>
        public static ExceptionQualifier ExceptionQualifier
        {
            // Returns one shared qualifier instance, created once with the class, which
            // UpdateSource uses to decide which caught exceptions must be rethrown.
            get
            {
                return _exceptionQualifier;
            }
        }
		#endregion // ExceptionQualifier

		#region Private fields
		/// <summary>
		/// Accessor for the non-public SourceItem property of BindingExpression. It is created
		/// lazily by GetSourceItem and then reused for every expression.
		/// </summary>
		private static IFastPropertyAccessor _piSourceItem;
		/// <summary>
		/// Reflection handle for the private static NullDataItem field that WPF uses as a
		/// placeholder when a binding has no data item.
		/// </summary>
		private static FieldInfo _fiNullDataItem;
		/// <summary>
		/// Cached placeholder value read once from the field above. SourceItemIsNull compares
		/// against it by reference.
		/// </summary>
		private static object NullDataItem;
		/// <summary>
		/// Accessor for the non-public TargetElement of a BindingExpression, created on the first
		/// call to GetTargetElement.
		/// </summary>
		private static IFastPropertyAccessor _piTargetElement;
		/// <summary>
		/// These accessors are filled together by Initialize. The two worker accessors are bound to
		/// the runtime type of the worker found on the first expression passed to Initialize.
		/// </summary>
		private static IFastPropertyAccessor _piNeedsUpdate;
		private static IFastPropertyAccessor _piIsReflective;
		private static IFastPropertyAccessor _piIsInTransfer;
		private static IFastPropertyAccessor _piWorker;
		private static IFastPropertyAccessor _piWorkerCanUpdate;
		private static IFastPropertyAccessor _piWorkerSourceItem;

        /// <summary>
        /// Check if Binding Expressions are already initaliazed.
        /// </summary>
		private static bool _initialized = false;
		#endregion // Private fields

		#region Constructor
		/// <summary>
		/// The constructor is private and every member is static, so the class is only used through
		/// its static methods.
		/// </summary>
		private BindingHelper()
		{
		}
		#endregion // Constructor

		#region Internal methods
		/// <summary>
		/// Returns the error message of a binding expression which is invalid.
		/// </summary>
		/// <param name="bindingExpression">Binding which must be invalid.</param>
		/// <returns>A string which is the error message if binding expression is marked as invalid and satisfies the specified condition; otherwise returns the default error message which be <see langword="null" /> or an empty string.</returns>
		internal static string GetErrorMessage(BindingExpression bindingExpression)
		{
			// Picks the message in priority order: a FormatException gives a fixed resource text,
			// an exception with an inner exception gives the inner message, any other exception
			// gives its own message, and with no exception the ErrorContent text is used.
			// ValidationError is dereferenced without a check, so the expression must already
			// carry a validation error.
			string message = string.Empty;
			// The root error of binding exception can not be null. Because 
			// the original error must not be a HasException = false.
			if (bindingExpression.ValidationError.Exception != null)
			{
				if (bindingExpression.ValidationError.Exception is FormatException)
				{
					// In all cases it is a format exception.
					message = FrameworkResources.Instance.GetString("//Errors.InvalidTextEntered");
				}
				else if (bindingExpression.ValidationError.Exception.InnerException != null)
				{
					message = bindingExpression.ValidationError.Exception.InnerException.Message;
				}
				else
				{
					message = bindingExpression.ValidationError.Exception.Message;
				}
			}
			else if (bindingExpression.ValidationError.ErrorContent != null)
			{
				message = bindingExpression.ValidationError.ErrorContent.ToString(); 
			}

            // No binding message was found. The view's general violation text is used only when
            // this property has no property-level violations of its own and the view still has an
            // error-level violation.
            if (string.IsNullOrEmpty(message))
            {
                IViewBaseInternal view;
                string propertyName;
                GetViewAndPropertyNameOnBindingExpression(bindingExpression, out view, out propertyName);
                if (view != null
                    && !view.PropertiesViolations.Contains(propertyName)
                    && view.HasViolation(BusinessViolationLevel.Error))
                {
                    message = view.ViolationsErrorMessage;
                }
            }
			return message;
		}

		/// <summary>
		/// Determines if one of the Accessibility property is linked.
		/// </summary>
		/// <param name="dependencyObject">Control to check.</param>
		/// <returns>true if Accessibility property is linked; otherwise false.</returns>
		internal static bool IsAccessibilityPropertyIsLinked(DependencyObject dependencyObject)
		{
			// Returns true as soon as any one of the three FunctionManager attached properties or
			// Visibility is bound on the control. A local value that is not a binding does not
			// count.
			bool isAccessibilityPropertyIsLinked = false;
			// OverrideVisibilityProperty is a attached property.
			if (BindingOperations.GetBinding(dependencyObject, FunctionManager.OverrideVisibilityProperty) != null ||
				BindingOperations.GetBinding(dependencyObject, FunctionManager.OverrideRightTypeProperty) != null ||
					BindingOperations.GetBinding(dependencyObject, FunctionManager.FunctionProperty) != null ||
					BindingOperations.GetBinding(dependencyObject, UIElement.VisibilityProperty) != null)
			{
				isAccessibilityPropertyIsLinked = true;
			}

			return isAccessibilityPropertyIsLinked;
		}
		#endregion // Internal methods

		#region Public methods
		/// <summary>
		/// <para>Indique si le contrôle est en erreur relativement à ses liaisons. Il suffit que l'une d'entre elles soit en erreur.</para>
		/// </summary>
		/// <param name="target">Control that we want to know if it has an error.</param>
		/// <returns><see langword="true"/> if the control has an error; otherwise <see langword="false"/>.</returns>
		internal static bool GetHasError(DependencyObject target)
		{
			// Returns true on the first expression that GetHasError reports, so one failing
			// binding marks the whole control as in error. A null array returns false.
			BindingExpression[] bindingExpressions = BindingBehavior.GetBindingExpressions(target);
			if (bindingExpressions != null)
			{
				foreach (BindingExpression bindingExpression in bindingExpressions)
				{
					if (GetHasError(bindingExpression))
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// <para>Indique si la liaison est en erreur.</para>
		/// </summary>
		/// <param name="bindingExpression">Binding expression that we want to know if it has an error.</param>
		/// <returns><see langword="true"/> if the binding expression has an error; otherwise <see langword="false"/>.</returns>
		internal static bool GetHasError(BindingExpression bindingExpression)
		{
			if (bindingExpression == null)
			{
				throw new ArgumentNullException("bindingExpression");
			}

			// WPF's HasError is only the starting point. When the source is a view that holds
			// violations, the result is recomputed from those violations.
			bool hasError = bindingExpression.HasError;
			if (hasError)
			{
				IViewBaseInternal view = GetSourceItem(bindingExpression) as IViewBaseInternal;

                if (view != null)
                {
                    // If the view holds no violations at all, the WPF flag is kept as it is.
                    if (view.Violations.Count != 0 || view.PropertiesViolations.Count != 0)
                    {
                        // Importance of test because it avoids to found the error because when the filed is empty and has an error, 
                        // sometime the binding expression has an error.
                        hasError = view.HasViolation(BusinessViolationLevel.Error)
                            || view.HasPropertiesViolation(BusinessViolationLevel.Error);
                        if (!hasError)
                        {
                            // With only non-error violations, the binding still counts as in error
                            // if its exception comes from the framework. See GetHasErrorSystem.
                            hasError = GetHasErrorSystem(bindingExpression.ValidationError.Exception);
                        }
                    }
                }
			}
			return hasError;
		}

        /// <summary>
        /// Follows InnerException down to the innermost exception and checks whether its type's
        /// full name starts with "System." (ignoring case). For example, a FormatException wrapped
        /// in an exception from another namespace gives true, while a lone exception from the
        /// application's own namespace gives false. A null exception gives false.
        /// </summary>
        private static bool GetHasErrorSystem(Exception exception)
        {
            bool hasError = false;
            if (exception != null)
            {
                if (exception.InnerException != null)
                {
                    hasError = GetHasErrorSystem(exception.InnerException);
                }
                else
                {
                    hasError = exception.GetType().FullName.StartsWith("System.", StringComparison.OrdinalIgnoreCase);
                }
            }
            return hasError;
        }

		/// <summary>
		/// Builds a fresh Binding from the listed settings. A null binding gives null. Any setting
		/// not assigned here, such as FallbackValue or TargetNullValue, keeps its default on the
		/// copy.
		/// </summary>
		internal static Binding GetCopyBinding(Binding binding)
		{
			if (binding == null)
			{
				return null;
			}

			Binding bindingCopy = new Binding();
			bindingCopy.Path = binding.Path;
			bindingCopy.Mode = binding.Mode;
			bindingCopy.Converter = binding.Converter;
			bindingCopy.ConverterCulture = binding.ConverterCulture;
			bindingCopy.ConverterParameter = binding.ConverterParameter;
			bindingCopy.NotifyOnSourceUpdated = binding.NotifyOnSourceUpdated;
			bindingCopy.NotifyOnTargetUpdated = binding.NotifyOnTargetUpdated;
			bindingCopy.NotifyOnValidationError = binding.NotifyOnValidationError;
			bindingCopy.StringFormat = binding.StringFormat;
			bindingCopy.UpdateSourceTrigger = binding.UpdateSourceTrigger;
			bindingCopy.ValidatesOnExceptions = binding.ValidatesOnExceptions;
			// Copy ValidationRules
			foreach (ValidationRule validationRule in binding.ValidationRules)
			{
				// The same ValidationRule instances are added to the copy, so both bindings share
				// the rule objects.
				bindingCopy.ValidationRules.Add(validationRule);
			}
			// WPF allows only one of Source, RelativeSource and ElementName on a binding. The
			// chain keeps exactly one, with Source taking priority over RelativeSource and
			// RelativeSource over ElementName.
			if (binding.Source != null)
			{
				bindingCopy.Source = binding.Source;
			}
			else if (binding.RelativeSource != null)
			{
				bindingCopy.RelativeSource = binding.RelativeSource;
			}
			else if (!string.IsNullOrEmpty(binding.ElementName))
			{
				bindingCopy.ElementName = binding.ElementName;
			}
	
			return bindingCopy;
		}

		/// <summary>
		/// Gets the element that has the focus in the current binding context.
		/// </summary>
		/// <returns>Element that has keyboard focus.</returns>
		[SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
		public static FrameworkElement GetFocusComponent()
		{
			// The keyboard-focused element is passed through
			// ExtendedVisualTreeHelper.GetRealComponent before it is returned. A focused element
			// that is not a FrameworkElement is passed on as null.
			return ExtendedVisualTreeHelper.GetRealComponent(Keyboard.FocusedElement as FrameworkElement);
		}

        /// <summary>
        /// Gets an enumberable of the Binding Expressions from a UI compoment in focus.
        /// </summary>
        /// <returns>An enumerable of BindingExpression corresponding to the element in focus.</returns>
		internal static BindingExpression[] GetBindingExpressionsOfFocusComponent()
		{
			// Gives null when nothing usable has focus, because GetBindingExpressions returns null
			// for a null element.
			FrameworkElement focusComponent = GetFocusComponent();
			return GetBindingExpressions(focusComponent);
		}
		
        /// <summary>
        /// Gets the Binding Expressions of an element.
        /// </summary>
        /// <param name="element">Element for which we want to get the binding expression.</param>
        /// <returns>An enumerable of BindingExpression corresponding to the element.</returns>
		internal static BindingExpression[] GetBindingExpressions(FrameworkElement element)
		{
			// Stays null for a null element, so callers must handle a null array as well as an
			// empty one.
			BindingExpression[] bindingExpressions = null;
			if (element != null)
			{
				bindingExpressions = BindingBehavior.GetBindingExpressions(element);
			}

			return bindingExpressions;
		}

		/// <summary>
		/// Updates the binding expression depending on the UI component in focus.
		/// </summary>
		/// <returns><see langword="false"/> if one of the binding expression cant be updated, there is a throw exception; otherwise, if every thing went fine, <see langword="true"/>.</returns>
        public static bool UpdateSourceFromFocusedElement()
        {
            // Updates every binding on the focused element with no ownership filter. Validation
            // failures are not cancelled.
            return UpdateSourceFromFocusedElement(null);
        }

        public static bool UpdateSourceFromFocusedElementOrCancelIfError()
        {
            // Same as the parameterless overload, except that a failed validation cancels the edit
            // and the method then returns true.
            return UpdateSourceFromFocusedElement(null, false, true);
        }

        internal static bool UpdateSourceFromFocusedElement(bool disablePropertyChangingError)
        {
            // Lets internal callers suppress the view's property-changing error reporting while
            // the update runs.
            return UpdateSourceFromFocusedElement(null, disablePropertyChangingError, false);
        }

        internal static bool UpdateSourceFromFocusedElement(object sourceItemForBindingExpression, bool disablePropertyChangingError, bool cancelIfNotValidatedUpdating)
        {
            BindingExpression[] bindingExpressions = null;
            // With no focused component, or a component without bindings, the method falls through
            // to return true.
            DependencyObject focusComponent = GetFocusComponent();
            if (focusComponent != null)
            {
                bindingExpressions = BindingBehavior.GetBindingExpressions(focusComponent);
            }
            if (bindingExpressions != null)
            {
                // Each behavior call receives the whole array. The loop therefore returns on the
                // first expression that passes the ownership check, and later expressions are only
                // reached when earlier ones are filtered out.
                IInputElement inputElement = focusComponent as IInputElement;
                foreach (BindingExpression bindingExpression in bindingExpressions)
                {
                    IViewBaseInternal view = GetSourceItem(bindingExpression) as IViewBaseInternal;
                    bool disablePropertyChangingErrorOldValue = false;
                    if (view != null)
                    {
                        // The view's current flag is saved before being replaced, and the finally
                        // block puts it back, even when the method returns from inside the try.
                        disablePropertyChangingErrorOldValue = view.DisablePropertyChangingError;
                        view.DisablePropertyChangingError = disablePropertyChangingError;
                    }
                    try
                    {
                        // With no item given, every expression qualifies. Otherwise the
                        // expression's source must belong to the item; see
                        // BindingExpressionSourceIsOwnerOf.
                        if (sourceItemForBindingExpression == null || BindingExpressionSourceIsOwnerOf(bindingExpression, sourceItemForBindingExpression))
                        {
                            IUpdatableBindingBehavior bindingBehavior = BindingBehavior.GetBindingBehavior(focusComponent);

                            if (bindingBehavior != null)
                            {
                                UpdateSourceValidation validationResult = bindingBehavior.UpdateSourceOfBindingExpression(bindingExpressions, inputElement);
                                // A failed validation with cancellation requested rolls the target
                                // back and reports success, because the edit was discarded rather
                                // than left invalid.
                                if (!validationResult.IsValidated && cancelIfNotValidatedUpdating)
                                {
                                    bindingBehavior.CancelOnBindingExpression(bindingExpressions, inputElement);
                                    return true;
                                }
                                else
                                {
                                    // Success requires validation to pass and the error not to sit
                                    // on the property being changed.
                                    return validationResult.IsValidated && !validationResult.IsLocalError;
                                }
                            }
                            else
                            {
                                // Case where there is no binding behavior.
                                UpdateSourceValidation updateSourceValidation = new UpdateSourceValidation(bindingExpressions);
                                // IsValidated starts at true because
                                // UpdateSourceOfBindingExpression leaves it unchanged when nothing
                                // is pending, and "nothing to update" counts as success.
                                updateSourceValidation.IsValidated = true;
                                UpdateSourceOfBindingExpression(updateSourceValidation);
                                if (updateSourceValidation.IsCanceled)
                                {
                                    CancelOfBindingExpression(bindingExpressions);
                                }
                                bool isValidated = updateSourceValidation.IsValidated;
                                if (!isValidated && cancelIfNotValidatedUpdating)
                                {
                                    CancelOfBindingExpression(bindingExpressions);
                                    return true;
                                }
                                else
                                {
                                    return isValidated;
                                }
                            }
                        }
                        
                    }
                    finally
                    {
                        if (view != null)
                        {
                            view.DisablePropertyChangingError = disablePropertyChangingErrorOldValue;
                        }
                    }
                }
            }

            // Reached when nothing had focus, there were no bindings, or no expression passed the
            // ownership filter.
            return true;
        }

        /// <summary>
        /// Updates the binding expression depending on the UI component in focus, if the physically ownership is ok with the sourceItemForBindingExpression.
        /// </summary>
        /// <param name="sourceItemForBindingExpression">Item with which we want to know if the ownership must be assert to update.</param>
        /// <returns><see langword="false"/> if one of the binding expression cant be updated, there is a throw exception; otherwise, if every thing went fine, <see langword="true"/>.</returns>
		public static bool UpdateSourceFromFocusedElement(object sourceItemForBindingExpression)
		{
            // Only bindings whose source belongs to the given item are updated. Errors are neither
            // suppressed nor cancelled.
            return UpdateSourceFromFocusedElement(sourceItemForBindingExpression, false, false);
		}

        private static bool BindingExpressionSourceIsOwnerOf(BindingExpression bindingExpression, object item)
		{
			// An item that does not implement IOwnedBindableObjectBaseInternal places no
			// restriction, so the expression counts as owned.
			object bindingSourceItem = GetSourceItem(bindingExpression);
			IOwnedBindableObjectBaseInternal owner = item as IOwnedBindableObjectBaseInternal;
			return owner == null || owner.IsOwnerOf(bindingSourceItem);
		}

		private static bool IsOwnerOf(object ownerItem, object item)
		{
			if (ownerItem == null)
			{
				throw new ArgumentNullException("ownerItem");
			}

			Type ownerType = ownerItem.GetType();
			PropertyInfo[] pis = ownerType.GetProperties();
			if (pis != null)
			{
				List<object> listToExplore = new List<object>();
				foreach (PropertyInfo prop in pis)
				{
					Type propType = prop.PropertyType;
					// Test propType != typeof(string) pour éviter les types string assimilés à un Enumerable de char.
					// Test prop.PropertyType.IsValueType pour éviter les types résultats de structure.
					if (propType.IsClass && propType != typeof(string) && !propType.IsValueType)
					{
						object value = prop.GetValue(ownerItem, null);
						if (value != null)
						{
							if (value.Equals(item))
							{
								return true;
							}
							else
							{
								listToExplore.Add(prop);
							}
						}
					}
				}

				foreach (object value in listToExplore)
				{
					return IsOwnerOf(value, item);
				}
			}

			return false;
		}
		
		/// <summary>
		/// Reads the expression's non-public SourceItem, which can be the NullDataItem placeholder
		/// instead of null. Use SourceItemIsNull to test it. The accessor is built once and cached.
		/// </summary>
		internal static object GetSourceItem(BindingExpression be)
		{
			if (_piSourceItem == null)
			{
				_piSourceItem = PropertyAccessorHelper.GetFastAccessor(typeof(BindingExpression), "SourceItem", BindingFlags.NonPublic | BindingFlags.Instance);
			}
			return _piSourceItem.GetValue(be);
		}

		internal static bool SourceItemIsNull(object source)
		{
			if (_fiNullDataItem == null)
			{
				// The placeholder object is read from the static field once. Later calls only
				// compare references.
				_fiNullDataItem = typeof(BindingExpression).GetField("NullDataItem", BindingFlags.NonPublic | BindingFlags.Static);
				NullDataItem = _fiNullDataItem.GetValue(null);
			}
			// Treats both a real null and WPF's placeholder as "no source".
			return source == null || source == NullDataItem;
		}

        /// <summary>
        /// Retourne le type de la source du binding si elle n'est pas nulle.
        /// </summary>
        /// <param name="bindingExpression">BindingExpression dont on veut savoir ses containts.</param>
        /// <returns>Un System.Type.</returns>
		internal static Type GetSourceType(BindingExpression bindingExpression)
		{
			Type type = null;
			// Resolution order: a dynamic cell (directly or looked up from a DynamicRow), a CLR
			// property, a TypeDescriptor property, a property on the object's UpdatedEntity, and
			// finally the element type of a generic list bound by indexer. A missing source gives
			// null.
			object source = GetSourceItem(bindingExpression);
			if (!SourceItemIsNull(source))
			{
				// Only the last path segment is used, so for the path "Order.Customer.Name" the
				// name looked up on the source item is "Name".
				string sourcePropertyName = GetSourcePropertyName(bindingExpression);
                IDynamicCellBase dynamicCell = source as IDynamicCellBase;
                if (dynamicCell == null)
                {
                    DynamicRow dynamicRow = source as DynamicRow;
                    if (dynamicRow != null)
                    {
                        dynamicCell = dynamicRow.GetCell(sourcePropertyName);
                    }
                }
                if(dynamicCell!=null)
                {
                    type=dynamicCell.Property.PropertyType;
                }
                else
                {
                    PropertyInfo pi = source.GetType().GetProperty(sourcePropertyName);
                    if (pi == null)
                    {
                        // Covers properties that exist only through type descriptors, which
                        // GetProperty on the CLR type cannot find.
                        PropertyDescriptorCollection propertyDescriptorCollection = TypeDescriptor.GetProperties(source);
                        if (propertyDescriptorCollection != null)
                        {
                            PropertyDescriptor propertyDescriptor = propertyDescriptorCollection.Find(sourcePropertyName, false);
                            if (propertyDescriptor != null)
                            {
                                return propertyDescriptor.PropertyType;
                            }
                        }
                    }
                    if (pi == null)
                    {
                        // Objects exposing UpdatedEntity are unwrapped, and the property is then
                        // looked up on the wrapped entity. A null entity leaves the type null.
                        PropertyInfo valuePropertyInfo = source.GetType().GetProperty("UpdatedEntity");
                        if (valuePropertyInfo != null)
                        {
                            source = valuePropertyInfo.GetValue(source, null);
                            if (source != null)
                            {
                                pi = source.GetType().GetProperty(sourcePropertyName);
                            }
                        }
                        else
                        {
                            // An indexer path such as "[2]" on a List<string> returns its first
                            // generic argument, string.
                            if (source.GetType().IsGenericType && source is IList && sourcePropertyName.EndsWith("]", StringComparison.Ordinal))
                            {
                                Type[] genericArguments = source.GetType().GetGenericArguments();
                                Type genericArgument = genericArguments[0];
                                return genericArgument;
                            }
                        }
                    }
                    if (pi != null)
                    {
                        type = pi.PropertyType;
                    }
                }
			}
			// Stays null if no step above found the property.
			return type;
		}


		/// <summary>
		/// Récupère le contrôle contenu dans l'expression de la liaison.
		/// </summary>
		/// <param name="be">Expresion de la liaison.</param>
		/// <returns>Le contrôle associé à l'expression de la liaison.</returns>
		internal static DependencyObject GetTargetElement(BindingExpression be)
		{
			if (_piTargetElement == null)
			{
				_piTargetElement = PropertyAccessorHelper.GetFastAccessor(typeof(BindingExpression), "TargetElement", BindingFlags.NonPublic | BindingFlags.Instance);
			}

			// Returns null when the stored target is not a DependencyObject.
			return _piTargetElement.GetValue(be) as DependencyObject;
		}

		/// <summary>
		/// Recherche le nom de la propriété de la source.
		/// </summary>
		/// <param name="be">Expression de liaison.</param>
		/// <returns>Le nom de la propriété de la source depuis l'expression de liaison.</returns>
		internal static string GetSourcePropertyName(BindingExpression be)
		{
            // A dynamic cell supplies its own binding property name instead of the path.
            IDynamicCellBase dynamicCell = GetSourceItem(be) as IDynamicCellBase;
            if (dynamicCell != null)
            {
                return dynamicCell.BindingPropertyName;
            }

			// Splitting on '.' and taking the last part turns "Address.City" into "City". A path
			// with no dots is returned unchanged, and an empty path gives an empty string.
			string[] path = be.ParentBinding.Path.Path.Split(new char[] { '.' });
			return path[path.Length - 1];
		}

		/// <summary>
		/// Runs only once. The expression given on that first call must have a non-null Worker,
		/// because the CanUpdate and SourceItem accessors are built from that worker's runtime
		/// type. _initialized is set last, so if a lookup throws, the next call tries again.
		/// </summary>
		private static void Initialize(BindingExpression be)
		{
			if (!_initialized)
			{
				_piNeedsUpdate = PropertyAccessorHelper.GetFastAccessor(typeof(BindingExpressionBase), "NeedsUpdate", BindingFlags.NonPublic | BindingFlags.Instance);
				_piIsReflective = PropertyAccessorHelper.GetFastAccessor(typeof(BindingExpressionBase), "IsReflective", BindingFlags.NonPublic | BindingFlags.Instance);
				_piIsInTransfer = PropertyAccessorHelper.GetFastAccessor(typeof(BindingExpressionBase), "IsInTransfer", BindingFlags.NonPublic | BindingFlags.Instance);
				_piWorker = PropertyAccessorHelper.GetFastAccessor(typeof(BindingExpression), "Worker", BindingFlags.NonPublic | BindingFlags.Instance);
				_piWorkerCanUpdate = PropertyAccessorHelper.GetFastAccessor(_piWorker.GetValue(be).GetType(), "CanUpdate", BindingFlags.NonPublic | BindingFlags.Instance);
				_piWorkerSourceItem = PropertyAccessorHelper.GetFastAccessor(_piWorker.GetValue(be).GetType(), "SourceItem", BindingFlags.NonPublic | BindingFlags.Instance);
				_initialized = true;
			}
		}

		/// <summary>
		/// Teste si la liaison a besoin d'être mise à jour.
		/// </summary>
		/// <param name="be">Expression de liaison.</param>
		/// <returns><see langword="true"/> si la liaison a besoin d'être mise à jour, sinon <see langword="false"/>.</returns>
		internal static bool NeedUpdate(BindingExpression be)
		{
			Initialize(be);

			// The expression counts as pending only when WPF marks it as needing an update, it
			// writes back to its source, it is not in the middle of a transfer, and its worker
			// exists and can update. The worker null check comes before the CanUpdate read, so an
			// expression without a worker returns false instead of failing.
			if (!(bool)_piNeedsUpdate.GetValue(be) || !(bool)_piIsReflective.GetValue(be) || (bool)_piIsInTransfer.GetValue(be) || _piWorker.GetValue(be) == null || !(bool)_piWorkerCanUpdate.GetValue(_piWorker.GetValue(be)))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Décoche le fait que la liaison a besoin d'être mise à jour.
		/// </summary>
		/// <param name="be">Expression de liaison.</param>
		/// <param name="source">La source sur laquelle la liaison doit porter pour être décochée.</param>
		internal static void SetNeedUpdateFalse(BindingExpression be, object source)
		{
			Initialize(be);
			// The flag is cleared only when the expression is bound to the given source, so a
			// source that has since changed leaves it pending.
			if (IsBindingExpressionOn(be, source))
			{
				_piNeedsUpdate.SetValue(be, false);
			}
		}

		/// <summary>
		/// Force la mise à jour de la liaison. Elle ne doit pas avoir été
		/// "cachée" par le système, auquel cas cette méthode n'aura aucun effet.
		/// </summary>
		/// <param name="be">Expression de liaison.</param>
		internal static void SetNeedUpdateTrue(BindingExpression be)
		{
			Initialize(be);
			// Sets the flag unconditionally, so NeedUpdate will report the expression again
			// provided its other conditions still hold.
			_piNeedsUpdate.SetValue(be, true);
		}

		internal static bool IsBindingExpressionOn(BindingExpression be, object source)
        {
			Initialize(be);
			object worker = _piWorker.GetValue(be);
			// Compares by reference against either the expression's DataItem or its worker's
			// current source item.
			return be.DataItem == source || (worker != null && _piWorkerSourceItem.GetValue(worker) == source);
		}

		/// <summary>
		/// Recherche la BindingExpression si la component de la BindingExpression passée en paramètre
		/// est ce que l'on appelle un DataContextExtender.
		/// </summary>
		/// <param name="bindingExpression">BindingExpression à tester.</param>
		/// <returns>Si c'est un DataContextExtender et qu'il arrive à aller chercher son parent alors il le retourne
		/// et sinon il retourne la même instance que celle passée en paramètre.</returns>
		internal static BindingExpression FindBindingExpressionView(BindingExpression bindingExpression)
		{
			if (bindingExpression == null)
			{
				throw new ArgumentNullException("bindingExpression");
			}

			// Uses the resolved source and its property name when WPF has both. Otherwise it uses
			// the DataItem with the full binding path.
			bool hasResolvedSource = bindingExpression.ResolvedSource != null && !string.IsNullOrEmpty(bindingExpression.ResolvedSourcePropertyName);
			DependencyObject dependencyObjectSource = (hasResolvedSource ? bindingExpression.ResolvedSource : bindingExpression.DataItem) as DependencyObject;
			if (dependencyObjectSource != null)
			{
                BindingExpression bindingExpressionOfParent = bindingExpression;
                PropertyDescriptorCollection propertyDescriptorCollection = TypeDescriptor.GetProperties(dependencyObjectSource);
				// Looks up the descriptor on the source object by resolved property name, or else
				// by the whole path string, so a dotted path such as "A.B" is looked up as one
				// name.
				PropertyDescriptor pd = hasResolvedSource ? propertyDescriptorCollection.Find(bindingExpressionOfParent.ResolvedSourcePropertyName, false) : propertyDescriptorCollection.Find(bindingExpressionOfParent.ParentBinding.Path.Path, false);
				if (pd != null)
				{
					// A descriptor that is not backed by a dependency property ends the search
					// with null.
					DependencyPropertyDescriptor dpd = DependencyPropertyDescriptor.FromProperty(pd);
					if (dpd == null)
					{
						return null;
					}

					// The source control's own property may itself be bound. If it is, the search
					// moves one level up to that binding and repeats, until it reaches an
					// expression whose source is an editable object.
					bindingExpressionOfParent = BindingOperations.GetBindingExpression(dependencyObjectSource, dpd.DependencyProperty);
					if (bindingExpressionOfParent != null)
					{
						return FindBindingExpressionView(bindingExpressionOfParent);
					}
				}
			}
			else if ((hasResolvedSource && bindingExpression.ResolvedSource is IEditableObject) || (!hasResolvedSource && bindingExpression.DataItem is IEditableObject))
			{
				// The chain ends at an expression whose source is editable and is not a
				// DependencyObject, and that expression is returned.
				return bindingExpression;
			}

			// Callers treat null as "no outer binding" and fall back to the original expression.
			return null;
		}

        internal static IViewBaseInternal FindViewSourceFromBindingExpression(BindingExpression bindingExpression)
        {
            if (bindingExpression == null)
            {
                return null;
            }

            object item = GetSourceItem(bindingExpression);
            // A source that is a view, or a dynamic cell or row whose reference object is a view,
            // gives that view directly.
            IViewBaseInternal viewBase = GetSourceItemView(bindingExpression);
            if (viewBase != null)
            {
                return viewBase;
            }

            UIControl uiControl = item as UIControl;
            if (uiControl != null)
            {
                // When the source is a UIControl, the search climbs through its binding chain and
                // returns the source of the outer expression if that source is a view.
                BindingExpression parentBindingExpression = FindBindingExpressionView(bindingExpression);
                if (parentBindingExpression == null)
                {
                    return null;
                }
                return GetSourceItem(parentBindingExpression) as IViewBaseInternal;
            }

            return null;
        }

        /// <summary>
        /// Update the Source Item.
        /// </summary>
        /// <param name="bindingExpressions">Binding Expressions to update.</param>
        /// <param name="isLocalError">Output. Returns if there is an error on a property view in validation.</param>
        /// <returns>Returns true if the source item has been validated, otherwise false.</returns>
        internal static bool UpdateSource(BindingExpression[] bindingExpressions, out bool isLocalError)
        {
            // Stops at the first expression that fails validation. An empty array returns true.
            // isLocalError is overwritten on each call, so it reflects only the last expression
            // that was processed.
            isLocalError = false;

            foreach (BindingExpression bindingExpression in bindingExpressions)
            {
                if (!UpdateSource(bindingExpression, out isLocalError))
                {
                    return false;
                }
            }
            return true;
        }

        #region Cancel target
        internal static bool CancelUpdateTarget(BindingExpression[] bindingExpressions)
        {
            // Only expressions with a pending change are rolled back. Null entries and unchanged
            // bindings are skipped.
            foreach (BindingExpression eachBindingExpression in bindingExpressions)
            {
                if (eachBindingExpression != null && NeedUpdate(eachBindingExpression))
                {
                    IViewBaseInternal view;
                    string propertyName;
                    GetViewAndPropertyNameOnBindingExpression(eachBindingExpression, out view, out propertyName);
                    if (view != null)
                    {
                        // The violations raised for this property during the edit are cleared, and
                        // a property change is raised so that bound error displays refresh.
                        BusinessViolationCollection businessViolationCollection = view.PropertiesViolations[propertyName];
                        if (businessViolationCollection != null)
                        {
                            businessViolationCollection.Clear();
                            view.RaisePropertyChanged(propertyName);
                        }
                        // Violations saved by SaveDataOnBindingExpression before the edit are
                        // added back, so the property returns to its pre-edit error state.
                        if (view.OldCurrentPropertyViolation != null)
                        {
                            if (businessViolationCollection == null)
                            {
                                businessViolationCollection = new BusinessViolationCollection();
                            }
                            foreach (BusinessViolation currentBusinessViolation in view.OldCurrentPropertyViolation)
                            {
                                businessViolationCollection.Add(currentBusinessViolation);
                            }
                        }
                        // A property left with no violations is removed from the view's collection
                        // entirely.
                        if (businessViolationCollection != null && businessViolationCollection.Count == 0)
                        {
                            view.PropertiesViolations.Remove(businessViolationCollection);
                        }
                    }
                    else
                    {
                        // Sources that are not views can still react to the rollback through
                        // IDispatchContentError.
                        IDispatchContentError dispatchContentError = GetSourceItem(eachBindingExpression) as IDispatchContentError;
                        if (dispatchContentError != null)
                        {
                            dispatchContentError.CancelUpdateTarget(propertyName);
                        }
                    }
                    // The control is reloaded from the source value, and the pending flag is then
                    // cleared for the current data item, so NeedUpdate no longer reports this
                    // expression.
                    eachBindingExpression.UpdateTarget();
                    SetNeedUpdateFalse(eachBindingExpression, eachBindingExpression.DataItem);
                }
            }

            // Always returns true. Whether a cancel is allowed is decided beforehand by
            // CanCancelUpdateTarget.
            return true;
        }

        internal static void CancelBindingExpressionFromObject(string propertyName, DependencyObject target)
        {
            // Cancels every binding on the target whose last source path segment equals the given
            // name by ordinal comparison. The target must implement IInputElement, because it is
            // cast directly when a behavior is present.
            BindingExpression[] bindingExpressions = BindingBehavior.GetBindingExpressions(target);
            if (bindingExpressions != null
                && bindingExpressions.Length > 0)
            {
                foreach (BindingExpression eachBindingExpression in bindingExpressions)
                {
                    if (GetSourcePropertyName(eachBindingExpression).Equals(propertyName))
                    {
                        IUpdatableBindingBehavior bindingBehavior = BindingBehavior.GetBindingBehavior(target);
                        if (bindingBehavior != null)
                        {
                            bindingBehavior.CancelOnBindingExpression(new BindingExpression[] { eachBindingExpression }, (IInputElement)target);
                        }
                    }
                }
            }
        }
        #endregion

        internal static bool NeedUpdateSource(BindingExpression[] bindingExpressions)
        {
            // Lets the target's binding behavior synchronize the component first.
            return NeedUpdateSource(bindingExpressions, true);
        }

        internal static bool NeedUpdateSource(BindingExpression[] bindingExpressions, bool synchronizeComponent)
        {
            // Null or empty input means nothing to update.
            if (bindingExpressions == null || bindingExpressions.Length == 0)
            {
                return false;
            }

            if (synchronizeComponent)
            {
                // The first expression's target element is taken as the component for all of them.
                // If its behavior reports a pending change after synchronizing, the scan of the
                // expressions is skipped.
                DependencyObject dependencyObject = GetTargetElement(bindingExpressions[0]);
                if (dependencyObject != null)
                {
                    BindingBehavior behavior = BindingBehavior.GetBindingBehavior(dependencyObject);
                    if (behavior != null && ((IUpdatableBindingBehavior)behavior).SynchronizeComponentAndNeedUpdate(bindingExpressions, (IInputElement)dependencyObject))
                    {
                        return true;
                    }
                }
            }

            // Otherwise the result is true if any single expression is still pending.
            foreach (BindingExpression bindingExpression in bindingExpressions)
            {
                if (NeedUpdate(bindingExpression))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
		/// Update the source item and check if there is an error.
		/// </summary>
		/// <param name="bindingExpression">Binding Expression on which make the update.</param>
        /// <param name="isLocalError">Return information to know if the error is on the property being changed.</param>
		/// <returns><see langword="true"/> if there is no error; otherwise, <see langword="false"/>.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		internal static bool UpdateSource(BindingExpression bindingExpression, out bool isLocalError)
		{
            // A value that a converter cannot write back is skipped and counted as success; see
            // MustAvoidUpdateSource.
            isLocalError = false;
            if (MustAvoidUpdateSource(bindingExpression))
            {
                return true;
            }

			// Violations are read from the outermost view binding, while the value itself is
			// pushed through the original expression.
			BindingExpression target = FindBindingExpressionView(bindingExpression);
			if (target == null)
			{
				target = bindingExpression;
			}

            IViewBaseInternal view;
            string propertyName;

            GetViewAndPropertyNameOnBindingExpression(target, out view, out propertyName);
			if (view != null)
			{
                // This is a unic string instance.
				view.PropertyChangingByVisual = propertyName;
			}
			// Stale validation errors are removed before the push, so HasError afterwards reflects
			// only this update.
			Validation.ClearInvalid(bindingExpression);
            try
            {
                // Exceptions that are not critical are swallowed, and the outcome is judged from
                // HasError below. Critical ones are rethrown. The finally block always clears
                // PropertyChangingByVisual, which is set only for the duration of the push.
                bindingExpression.UpdateSource();
            }
            catch (Exception exception)
            {
                if (ExceptionQualifier.IsCriticalException(exception))
                    throw;
            }
            finally
            {
                if (view != null)
                {
                    view.PropertyChangingByVisual = null;
                }
            }
			if (bindingExpression.HasError)
			{
				// A confirmed error keeps the expression pending, so it can be retried or
				// cancelled later.
				if (GetHasError(bindingExpression))
				{
					SetNeedUpdateTrue(bindingExpression);
				}
				if (view != null)
				{
					try
					{
						bool isViolationError = false;
						BusinessViolationCollection businessViolationCollection = view.PropertiesViolations[propertyName];
						if (businessViolationCollection != null)
						{
							StringBuilder sb = new StringBuilder();
							// Messages of Visual violations are gathered into a single warning.
							// Any Error-level violation makes the update fail.
							foreach (BusinessViolation bindingViolation in businessViolationCollection)
							{
								if (bindingViolation.ShowType == ShowTypes.Visual)
								{
									sb.AppendMessage(bindingViolation.Message);
								}
								if (bindingViolation.Level == BusinessViolationLevel.Error && !isViolationError)
								{
									isViolationError = true;
								}
							}
							string message = sb.ToString();
							if (!string.IsNullOrEmpty(message))
							{
								if (DialogBox.DialogBoxService != null)
								{
									DialogBox.WarningDispatched(message);
								}
							}
						}

						// With no violation collection for the property, the binding's own error
						// message is used.
						if (!isViolationError && businessViolationCollection == null)
						{
							FrameworkElement fe = GetTargetElement(bindingExpression) as FrameworkElement;
							// There is some context for update property descriptor item like lookup.
							bool hasErrorTemplate = Validation.GetErrorTemplate(fe) == null;
							if (hasErrorTemplate)
							{
								DataGridCell dataGridCell = fe.Parent as DataGridCell;
								if (dataGridCell != null)
								{
									hasErrorTemplate = Validation.GetErrorTemplate(dataGridCell) == null;
								}
							}
							if (hasErrorTemplate)
							{
								string message = GetErrorMessage(bindingExpression);
								if (!string.IsNullOrEmpty(message))
								{
									if (DialogBox.DialogBoxService != null)
									{
										DialogBox.WarningDispatched(message);
									}
								}
							}
							// The update fails unless the view holds an error-level violation
							// elsewhere. In that case the code continues and succeeds, since
							// isViolationError is still false.
							if (!view.HasViolation(BusinessViolationLevel.Error))
							{
								return false;
							}
						}
						// Reports whether the view's last erroring property is the one just
						// changed. The finally block resets that marker to empty for the next
						// update.
						isLocalError = view.LastPropertyChangingInError.Equals(propertyName);
						return !isViolationError;
					}
					finally
					{
						// Remise à zéro.
						view.LastPropertyChangingInError = string.Empty;
					}
				}
				else
				{
					// An error with no view to inspect always fails.
					return false;
				}
			}
			else
			{
				return true;
			}
		}

        internal static IViewBaseInternal GetSourceItemView(BindingExpression bindingExpression)
        {
            // Checks the source item first, then a dynamic cell (or the cell of a DynamicRow for
            // this property), and returns that cell's reference object when it is a view.
            object sourceItem = GetSourceItem(bindingExpression);
            IViewBaseInternal view = sourceItem as IViewBaseInternal;
            if (view == null)
            {
                IDynamicCellBase dynamicCell = sourceItem as IDynamicCellBase;
                if (dynamicCell == null)
                {
                    DynamicRow dynamicRow = sourceItem as DynamicRow;
                    if (dynamicRow != null)
                    {
                        dynamicCell = dynamicRow.GetCell(GetSourcePropertyName(bindingExpression));
                    }
                }
                if (dynamicCell != null)
                {
                    view = dynamicCell.ReferenceObject as IViewBaseInternal;
                }
            }
            return view;
        }

        internal static void SaveDataOnBindingExpression(BindingExpression[] bindingExpressions)
        {
            // Takes a snapshot of each property's current violations before editing, for
            // CancelUpdateTarget to restore. Items are copied into a new collection, so later
            // clearing of the live collection does not empty the snapshot.
            foreach (BindingExpression bindingExpression in bindingExpressions)
            {
                if (bindingExpression == null)
                {
                    continue;
                }
                IViewBaseInternal view = GetSourceItem(bindingExpression) as IViewBaseInternal;
                if (view != null)
                {
                    BusinessViolationCollection businessViolationCollection = view.PropertiesViolations[GetSourcePropertyName(bindingExpression)];
                    if (businessViolationCollection != null && businessViolationCollection.Count > 0)
                    {
                        view.OldCurrentPropertyViolation = new BusinessViolationCollection();
                        foreach (BusinessViolation item in businessViolationCollection)
                        {
                            view.OldCurrentPropertyViolation.Add(item);
                        }
                    }
                    else
                    {
                        // A property with no violations clears any earlier snapshot.
                        view.OldCurrentPropertyViolation = null;
                    }
                }
            }
        }


        internal static bool HasPropertyEditingOfInputFramework(BindingExpression[] bindingExpressions)
        {
            // With no module manager, no module filter is applied.
            return HasPropertyEditingOfInputFramework(null, bindingExpressions);
        }

        internal static bool HasPropertyEditingOfInputFramework(UIModuleManager uiModuleManager, BindingExpression[]  bindingExpressions)
        {
            if (bindingExpressions == null)
            {
                return false;
            }

            // Returns true as soon as any one expression edits a framework input property. A null
            // array gives false.
            foreach (BindingExpression bindingExpression in bindingExpressions)
            {
                if (IsPropertyEditingOfInputFramework(uiModuleManager, bindingExpression))
                {
                    return true;
                }
            }

            return false;
        }

        internal static bool IsPropertyEditingOfInputFramework(BindingExpression bindingExpression)
        {
            return IsPropertyEditingOfInputFramework(null, bindingExpression);
        }

        private static bool IsPropertyEditingOfInputFramework(UIModuleManager uiModuleManager, BindingExpression bindingExpression)
        {
            BindingExpression be = FindBindingExpressionView(bindingExpression);
            be = be ?? bindingExpression;
            IEntityViewBase view = GetSourceItem(be) as IEntityViewBase;
            // The descriptor check runs when no module is given, or when the view belongs to that
            // module. Otherwise the code goes straight to the fallbacks below.
            if (uiModuleManager == null || (view != null && uiModuleManager.UIModule.Equals(view.Module)))
            {
                InputPropertyDescriptor inputPropertyDescriptor;
                InputPropertyDescriptor.TryGetPropertyDescriptorFromBindingExpression(bindingExpression, out inputPropertyDescriptor);
                IValuePropertyDescriptor valueProperty = inputPropertyDescriptor as IValuePropertyDescriptor;
                if (valueProperty != null)
                {
                    // Pas d'information sur la propriété donc on ne peut pas savoir si c'est une propriété sur laquelle on édite.
                    IViewValueProperty viewProperty = inputPropertyDescriptor as IViewValueProperty;
                    // A property is editable when the descriptor carries no view metadata or its
                    // options are exactly NeedEdit. Combined flags do not match this equality
                    // test.
                    return viewProperty == null || viewProperty.ViewPropertyOptions == ViewPropertyOptions.NeedEdit;
                }
            }
            // Any DynamicRow source counts as editable.
            DynamicRow dyncell = GetSourceItem(be) as DynamicRow;
            if (dyncell != null)
            {
                return true;
            }
            // This test is used to determine if the entity can be edited.
            if (view != null && view.GetType().IsGenericType)
            {
                // Only a view whose exact type is EntityViewBase<T>, closed over its own first
                // generic argument, qualifies. Derived view types fail this comparison.
                Type entityType = view.GetType().GetGenericArguments()[0];
                Type viewType = typeof(EntityViewBase<>).MakeGenericType(entityType);
                if (view.GetType() == viewType)
                {
                    return true;
                }
            }
            return false;
        }
		#endregion // Public methods

        internal static void GetViewAndPropertyNameOnBindingExpression(BindingExpression bindingExpression, out IViewBaseInternal view, out string propertyName)
        {
            // For a DynamicRow source, the view comes from the cell's reference object and the
            // name from the cell's value property, so violations are looked up where the cell's
            // data really lives.
            view = GetSourceItem(bindingExpression) as IViewBaseInternal;
            propertyName = GetSourcePropertyName(bindingExpression);
            if (view == null)
            {
                DynamicRow row = GetSourceItem(bindingExpression) as DynamicRow;
                if (row != null)
                {
                    view = GetSourceItemView(bindingExpression);
                    IDynamicCellBase dynamicCell = row.GetCell(propertyName);
                    propertyName = dynamicCell.GetValuePropertyName();
                }
            }
        }

        /// <summary>
        /// Cancel changes made to the target UI element and restores it so that the value returned from the source object is displayed.
        /// </summary>
        /// <returns><see langword="false"/> if one of the binding expression cant be canceled, there is a throw exception; otherwise, if every thing went fine, <see langword="true"/>.</returns>
        public static bool CancelOfBindingExpression(BindingExpression[] bindingExpressions)
        {
            // Cancellation is all-or-nothing. The && ensures nothing is rolled back unless every
            // expression may be cancelled. A null array gives false.
            if (bindingExpressions == null)
            {
                return false;
            }

            return CanCancelUpdateTarget(bindingExpressions) && CancelUpdateTarget(bindingExpressions);
        }

        internal static bool CanCancelUpdateTarget(BindingExpression[] bindingExpressions)
        {
            // An empty or null array gives false, so there must be something to cancel.
            if (bindingExpressions != null && bindingExpressions.Length > 0)
            {
                foreach (BindingExpression bindingExpression in bindingExpressions)
                {
                    if (!CanCancelUpdateTarget(bindingExpression))
                    {
                        return false;
                    }
                }
                return true;
            }

            return false;
        }

        private static bool CanCancelUpdateTarget(BindingExpression bindingExpression)
        {

            // An unchanged binding cannot be cancelled.
            if (!NeedUpdate(bindingExpression))
            {
                return false;
            }
            BindingExpression be = FindBindingExpressionView(bindingExpression);
            be = be ?? bindingExpression;
            // The owned bindable object from the resolved binding is used when there is one.
            // Otherwise the expression's DataItem is used.
            object view = GetSourceItem(be);
            if (!(view is OwnedBindableObjectBase))
            {
                view = be.DataItem;
            }
            // A source that is not an editable object places no restriction.
            IEditableObject editableObject = view as IEditableObject;
            if (editableObject != null)
            {
                // Peut passer si c'est le cas d'une undo, afin de pouvoir arracher les grilles etc...
                if (editableObject.IsEditing)
                {
                    return true;
                }

                // Outside an edit session, a cancel is allowed only when the property has view
                // metadata and its options lack the NeedEdit flag. For example, options of
                // NeedEdit block the cancel, and a property with no metadata also blocks it.
                string[] path = be.ParentBinding.Path.Path.Split(new char[] { '.' });
                InputPropertyDescriptor inputPropertyDescriptor;
                InputPropertyDescriptor.TryGetPropertyDescriptor(view, path[path.Length - 1], out inputPropertyDescriptor);
                IViewValueProperty viewProperty = inputPropertyDescriptor as IViewValueProperty;
                return viewProperty != null && (viewProperty.ViewPropertyOptions & ViewPropertyOptions.NeedEdit) != ViewPropertyOptions.NeedEdit;
            }

            return true;
        }

        public static bool EditOnBindingExpression(BindingExpression[] bindingExpressions)
        {
            // Null or empty input gives false. Otherwise the loop stops at the first expression
            // whose edit cannot be started.
            bool canExecute = false;
            if (bindingExpressions != null && bindingExpressions.Length > 0)
            {
                canExecute = true;

                foreach (BindingExpression eachBindingExpression in bindingExpressions)
                {
                    if (!CommandBinding_EditOnBindingExpression_CanExecute(eachBindingExpression))
                    {
                        canExecute = false;
                        break;
                    }
                }
            }
            return canExecute;
        }

        private static bool CommandBinding_EditOnBindingExpression_CanExecute(BindingExpression bindingExpression)
        {
            // The source is chosen the same way as in CanCancelUpdateTarget.
            BindingExpression be = FindBindingExpressionView(bindingExpression);
            be = be ?? bindingExpression;
            object view = GetSourceItem(be);
            if (!(view is OwnedBindableObjectBase))
            {
                view = be.DataItem;
            }
            InputPropertyDescriptor inputPropertyDescriptor;
            InputPropertyDescriptor.TryGetPropertyDescriptor(view, GetSourcePropertyName(be), out inputPropertyDescriptor);
            IViewValueProperty viewProperty = inputPropertyDescriptor as IViewValueProperty;
            // An edit session is needed only for properties without view metadata or with options
            // exactly NeedEdit.
            if (viewProperty == null || viewProperty.ViewPropertyOptions == ViewPropertyOptions.NeedEdit)
            {
                IEditableObject editableObject = UIModuleManager.GetEditableObject(view);
                if (editableObject != null)
                {
                    // BeginEdit is called through the System.ComponentModel interface when the
                    // object is not editing or not recordable. ShowExceptionOnAction reports any
                    // failure, and a false result stops the edit.
                    if (!editableObject.IsEditing || !editableObject.IsRecordable)
                    {
                        if (!UIModuleManager.ShowExceptionOnAction(() => { ((System.ComponentModel.IEditableObject)editableObject).BeginEdit(); return true; }))
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        internal static bool UpdateSourceOfBindingExpression(UpdateSourceValidation validationResult)
        {
            // Passing false skips the behavior synchronization step and checks only the
            // expressions' own pending state.
            if (NeedUpdateSource(validationResult.BindingExpressions, false))
            {
                TraceLookup.StepBegin(null, "UpdateSourceOfBindingExpression_Executed_Begin");
                try
                {
                    bool isLocalError;
                    // Validation results are stored on the shared result object, which the caller
                    // reads after this returns.
                    validationResult.IsValidated = UpdateSource(validationResult.BindingExpressions, out isLocalError);
                    validationResult.IsLocalError = isLocalError;
                    List<InputPropertyDescriptor> inputPropertyDescriptors = new List<InputPropertyDescriptor>();
                    InputPropertyDescriptor inputPropertyDescriptor;
                    foreach (BindingExpression bindingExpression in validationResult.BindingExpressions)
                    {
                        if (InputPropertyDescriptor.TryGetPropertyDescriptorFromBindingExpression(bindingExpression, out inputPropertyDescriptor))
                        {
                            inputPropertyDescriptors.Add(inputPropertyDescriptor);
                        }
                    }

                    foreach (InputPropertyDescriptor currentInputPropertyDescriptor in inputPropertyDescriptors)
                    {
                        ICancelablePropertyDescriptor cancelableProperty = currentInputPropertyDescriptor as ICancelablePropertyDescriptor;
                        if (cancelableProperty != null)
                        {
                            // IsCanceled is a logical OR, so one descriptor whose last value was
                            // cancelled rolls back all the expressions.
                            validationResult.IsCanceled |= cancelableProperty.LastCancelValue;
                        }
                    }
                    if (validationResult.IsCanceled)
                    {
                        CancelOfBindingExpression(validationResult.BindingExpressions);
                    }
                }
                finally
                {
                    // The end trace step is written even if the update throws.
                    TraceLookup.StepEnd(null, "UpdateSourceOfBindingExpression_Executed_End");
                }
            }
            // When nothing was pending, the caller's preset IsValidated is returned unchanged.
            return validationResult.IsValidated;
        }

        /// <summary>
        /// Définit un Binding sur une FrameworkElement entre la propriété et la source en paramètre.
        /// </summary>
        /// <param name="frameworkElement">Element déclenchant le binding.</param>
        /// <param name="dp">DependencyProperty appartenant à <paramref name="frameworkElement"/>.</param>
        /// <param name="source">Source à binder avec <paramref name="dp"/>.</param>
        public static void BindProperty(FrameworkElement frameworkElement, DependencyProperty dp, object source)
        {
            // The path is built from the same dependency property, so the element's property
            // follows that property on the source. For example, binding Visibility on the element
            // to another element mirrors that element's Visibility.
            Binding binding = new Binding();
            binding.Path = new PropertyPath(dp);
            binding.Source = source;
            frameworkElement.SetBinding(dp, binding);
        }

        internal static InputPropertyDescriptor FindInputPropertyDescriptor(BindingExpression be, FrameworkElement fe)
        {
            // Permet de prendre la valeur de la propriété associée qu'il y ait un binding ou pas
            // puisque l'on nous donne un élément que l'on a rajouté sinon on renverrait la valeur de
            // la liaison c'est à dire null dans le cas d'un Binding actuel.
            InputPropertyDescriptor propertyDescriptor = null;
            // Il ya un DynamicControl lorsque l'on utilise un DynamicRow et un IDynamicCell.
            DynamicControl dynctrl = fe.TemplatedParent as DynamicControl;
            // Inside a DynamicControl template, the descriptor comes from the dynamic cell's
            // reference object and value property, not from the binding, so it is found even where
            // the binding itself would give no value.
            if (dynctrl != null)
            {
                InputPropertyDescriptor.TryGetPropertyDescriptor(dynctrl.DynamicCell.ReferenceObject, dynctrl.DynamicCell.GetValuePropertyName(), out propertyDescriptor);
            }
            else
            {
                InputPropertyDescriptor.TryGetPropertyDescriptorFromBindingExpression(be, out propertyDescriptor);
                
            }
            return propertyDescriptor;
        }

        private static bool MustAvoidUpdateSource(BindingExpression bindingExpression)
        {
            bool mustAvoidUpdateSource = false;
            // Only the binding's own converter is checked. A binding without a converter always
            // updates.
            IValueConverter converter = ExtractConverter(bindingExpression);
            if (converter != null)
            {
                MultiValueConverter multiValueConverter = converter as MultiValueConverter;
                if (multiValueConverter == null)
                {
                    mustAvoidUpdateSource = !IsConverterAbleToUpdateBindingExpressionSource(converter, bindingExpression);
                }
                else
                {
                    // For a composite converter, one child that cannot write back is enough to
                    // skip the update.
                    foreach (IValueConverter current in multiValueConverter.ValueConverterList)
                    {
                        if (!IsConverterAbleToUpdateBindingExpressionSource(current, bindingExpression))
                        {
                            mustAvoidUpdateSource = true;
                            break;
                        }
                    }
                }
            }
            return mustAvoidUpdateSource;
        }

        private static bool IsConverterAbleToUpdateBindingExpressionSource(IValueConverter converter, BindingExpression bindingExpression)
        {
            // Only a BooleanTrueValueConverter with a BooleanTrueValue set can block the
            // write-back. Every other converter allows it.
            bool isConverterAbleToUpdateBindingExpressionSource = true;
            BooleanTrueValueConverter booleanTrueValueConverter = converter as BooleanTrueValueConverter;
            if ((booleanTrueValueConverter != null) &&(booleanTrueValueConverter.BooleanTrueValue != null))
            {
                // negation is true only when the target property currently holds false.
                bool? transferredValue = GetTargetElement(bindingExpression).GetValue(bindingExpression.TargetProperty) as bool?;
                bool negation = transferredValue.HasValue && transferredValue.HasValue && !transferredValue.Value;
                Type sourceType = GetSourceType(bindingExpression);
                // A false value is written back only if the source property accepts a bool. For
                // example, a target showing false over an int source skips the update, while a
                // bool or object source allows it.
                isConverterAbleToUpdateBindingExpressionSource = !negation || sourceType.IsAssignableFrom(typeof(bool));
            }
            return isConverterAbleToUpdateBindingExpressionSource;
        }

        internal static IValueConverter ExtractConverter(BindingExpression bindingExpression)
        {
            // Returns the converter of the expression's parent binding, or null when there is no
            // binding or no converter.
            IValueConverter converter = null;
            Binding bind = bindingExpression.ParentBinding;
            if (bind != null)
            {
                converter = bind.Converter;
            }
            return converter;
        }
	}
}
