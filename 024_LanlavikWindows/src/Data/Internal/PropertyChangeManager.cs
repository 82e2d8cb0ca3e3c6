/*
 * Keeps a shared, static record of property changes that are in progress, keyed by the view object
 * being edited. BeforePropertyChange runs before a value is stored. It rejects null for
 * non-nullable value properties, clears the property's stale violations and reads the old value.
 * It then asks the descriptor's OnChanging whether to accept the change, feeds the resulting
 * violations into the view, and finally registers a PropertyChangeInfo. When it returns true, the
 * caller is expected to store the value and then call AfterPropertyChange, which removes the entry
 * again. Between those two calls, GetPropertyChangeInfo exposes the old and new values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Windows.Data.Internal
{
    internal static class PropertyChangeManager
    {
        /// <summary>
        /// Each view key maps to pending changes with at most one entry per property name, because
        /// of the Exists check before adding. Keys are matched with the view's own Equals and
        /// GetHashCode.
        /// </summary>
        private static readonly Dictionary<object, List<PropertyChangeInfo>> _propertiesChanging = new Dictionary<object, List<PropertyChangeInfo>>();

        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        public static bool BeforePropertyChange<TValue>(object view, IUpdatablePropertyDescriptorInternal<TValue> property, TValue value)
        {
            // If the view does not implement IViewBaseInternal, viewBase stays null. Only the null
            // check and the registration then run, and oldValue stays default(TValue).
            IViewBaseInternal viewBase = view as IViewBaseInternal;
            string propertyName = property.Name;
            // Only descriptors that are IValuePropertyDescriptor are checked for nullability; any
            // other descriptor lets null through here.
            if (Equals(value, null))
            {
                var valueProperty = property as IValuePropertyDescriptor;
                if (valueProperty != null)
                {
                    if (!valueProperty.IsNullable)
                    {
                        // The name in the message is built as type name plus property name, for
                        // example "Order.Quantity".
                        throw new NotSupportedException(string.Format(CultureInfo.CurrentCulture, "The property '{0}' does not accept null. Check the type of your property.", view.GetType().Name + '.' + propertyName));
                    }
                }
            }

            PropertyChangingResult changingResult = null;
            TValue oldValue = default(TValue);
            bool propertyErrorRemoved = false;

            // The old violation is cleared before the new value is judged. propertyErrorRemoved
            // remembers this so the same-value path below can still refresh the bound error
            // display.
            if (viewBase != null)
            {
                var propertyViolation = viewBase.PropertiesViolations[property.Name];
                if (propertyViolation != null)
                {
                    propertyViolation.Clear();
                    propertyErrorRemoved = viewBase.PropertiesViolations.Remove(propertyViolation);
                    ValidationManager.CleanTechnicalViolationIfNecesssary(viewBase, true);
                }
            }

            // Before the view is initialized, no old value is read and OnChanging is never called,
            // so changingResult stays null and the change counts as accepted.
            if (viewBase != null && viewBase.IsInitialized)
            {
                // A public CLR property with this name is read by reflection first. The
                // descriptor's own GetValue is used only when no such property exists.
                var propertyInfo = view.GetType().GetProperty(propertyName);
                if (propertyInfo != null)
                {
                    oldValue = (TValue)propertyInfo.GetValue(view, null);
                }
                else
                {
                    oldValue = property.GetValue(view);
                }

                // An unchanged value only reaches OnChanging when the descriptor asks for
                // notifications on the same value.
                if (!Equals(oldValue, value) || property.ChangeNotificationOnSameValueIsSupported)
                {
                    changingResult = property.OnChanging(view, oldValue, value);
                }
                else
                {
                    if (propertyErrorRemoved)
                    {
                        // The forced raise makes bindings query the error state again after a
                        // violation was removed, even though the value did not change. The finally
                        // block resets the flag if a handler throws.
                        viewBase.ForceCanRaiseProperty = true;
                        try
                        {
                            viewBase.RaisePropertyChanged(property.Name);
                        }
                        finally
                        {
                            viewBase.ForceCanRaiseProperty = false;
                        }
                    }

                    return false;
                }
            }

            // A null result, from an uninitialized view or one without IViewBaseInternal, counts
            // as accepted.
            bool operationAccepted = changingResult == null || !changingResult.Cancel;
            if (operationAccepted)
            {
                if (changingResult != null)
                {

                    // changingResult is only set inside the viewBase branch above, so viewBase is
                    // not null anywhere in this block.
                    ValidationViewResult validationResult = changingResult.ValidationViewResult;
                    bool throwUIViolationError = false;

                    BusinessResult businessResult = new BusinessResult();
                    // The validation violations are placed under the view's entity and this
                    // property name, so ThrowBusinessResultInternal can attach them to the right
                    // property.
                    businessResult.EntitiesRef[((IEditableAdapterBase)viewBase).Entity].PropertiesRef[propertyName].Violations.Merge(validationResult.BusinessResult.AllViolations());

                    viewBase.ThrowBusinessResultInternal(businessResult);

                    // Any level of violation, warnings included, marks this property as the last
                    // one whose change ended in error.
                    if (businessResult.HasViolations())
                    {
                        viewBase.LastPropertyChangingInError = propertyName;
                    }

                    if (businessResult.HasViolations(BusinessViolationLevel.Error))
                    {
                        // If error violations now sit on this property itself, the change is
                        // rejected with an exception whose message comes from the view's
                        // IDataErrorInfo indexer.
                        throwUIViolationError = viewBase.PropertiesViolations[propertyName] != null && viewBase.PropertiesViolations[propertyName].Count > 0;
                        if (throwUIViolationError)
                        {
                            throw new ValidationViewException(((IDataErrorInfo)view)[property.Name]);
                        }
                        else
                        {
                            if (viewBase.PropertiesViolations != null)
                            {
                                // Otherwise every other property that has violations raises
                                // PropertyChanged, so its error display refreshes, and this
                                // property is skipped.
                                var propertiesToRefresh = new List<String>();
                                foreach (BusinessViolationCollection propertyViolation in viewBase.PropertiesViolations.Keys)
                                {
                                    if (propertyViolation.PropertyName != propertyName)
                                    {
                                        propertiesToRefresh.Add(propertyViolation.PropertyName);
                                    }
                                }

                                foreach (String propertyViolation in propertiesToRefresh)
                                {
                                    viewBase.RaisePropertyChanged(propertyViolation);
                                }
                            }

                            if (!viewBase.DisablePropertyChangingError)
                            {
                                viewBase.DisplayViolationNotManagedVisuallyOnly();
                            }
                        }
                    }

                    if (throwUIViolationError && businessResult.HasViolations(BusinessViolationLevel.Error))
                    {
                        return false;
                    }
                }

                // An unchanged value with same-value notification reports OnChanged at once and is
                // never registered. Returning false tells the caller not to store it.
                if (Equals(oldValue, value) && property.ChangeNotificationOnSameValueIsSupported)
                {
                    property.OnChanged(view, new PropertyChangeInfo(property, oldValue, value));
                    return false;
                }

                if (!_propertiesChanging.ContainsKey(view))
                {
                    _propertiesChanging.Add(view, new List<PropertyChangeInfo>());
                }

                // If a change to the same property is already pending, for example from a nested
                // set, the first entry is kept, so OldValue stays the value from before the
                // outermost change.
                if (!_propertiesChanging[view].Exists((pci) => { return pci.PropertyName.Equals(propertyName); }))
                {
                    _propertiesChanging[view].Add(new PropertyChangeInfo(property, oldValue, value));
                }
            }
            else
            {
                // A rejected change always has a non-null changingResult. Only the first warning
                // message, if any, is shown.
                var warning = changingResult.ValidationViewResult.BusinessResult;
                if (warning.HasViolations(BusinessViolationLevel.Warning))
                {
                    DialogBox.WarningDispatched(warning.AllWarnings().First().Message);
                }
            }

            return operationAccepted;

        }

        /// <summary>
        /// Removes this property's pending entry. The view key is dropped when its list becomes
        /// empty, so AreThereAnyChangingProperties only counts views that are still mid-change. An
        /// unknown view is a no-op.
        /// </summary>
        public static void AfterPropertyChange<TValue>(object view, IUpdatablePropertyDescriptorInternal<TValue> property)
        {
            if (_propertiesChanging.ContainsKey(view))
            {
                var currentNotificationInfo = _propertiesChanging[view].Find(propChangedInfo => propChangedInfo.PropertyName.Equals(property.Name));
                if (currentNotificationInfo != null)
                {
                    _propertiesChanging[view].Remove(currentNotificationInfo);
                }

                if (_propertiesChanging[view].Count == 0)
                {
                    _propertiesChanging.Remove(view);
                }
            }
        }

        /// <summary>
        /// Returns null when the view has no pending change for this property name.
        /// </summary>
        public static PropertyChangeInfo GetPropertyChangeInfo(object view, string propertyName)
        {
            if (_propertiesChanging.ContainsKey(view))
            {
                return _propertiesChanging[view].Find(propChangeInfo => propChangeInfo.PropertyName.Equals(propertyName));
            }
            return null;
        }

        /// <summary>
        /// True while any view in the process is between BeforePropertyChange and
        /// AfterPropertyChange.
        /// </summary>
        public static bool AreThereAnyChangingProperties()
        {
            bool result = false;
            if (_propertiesChanging.Count > 0)
            {
                result = true;
            }
            return result;
        }
    }
}
