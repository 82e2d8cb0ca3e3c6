using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.Data.MetaData;
using Lanlavik.Reflection;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;

namespace Lanlavik.Windows.Data.Internal
{
    /// <summary>
    /// View bound with entity.
    /// </summary>
    /// <remarks>
    /// To take into account a change of states, the controls are only bound with entity views.
    /// </remarks>
    public abstract class ViewBase<TEntity> : EditableAdapterBase<TEntity>, IViewBaseInternal, IBusinessResultContext, IViewBase<TEntity>,
        IBeginEditController, IPreviewEditForAddingObject, IRaisePropertyChangedObject, IDataErrorInfo, Lanlavik.ComponentModel.IIsAliveProvider
        where TEntity : class
    {
        #region Non publics

        /// <summary>
        /// Cap on the number of violation lines in the not-visual dialog and in the error message.
        /// Counts beyond it are still totaled.
        /// </summary>
        private const int MaxNumberViolationsToDisplay = 10;

        /// <summary>
        /// Get this property
        /// </summary>
        IEntityInstanceProperty ThisProperty
        {
            get
            {
                // The lookup runs once. A null result is cached too, through the separate flag, so
                // views without a "this" descriptor do not repeat the search.
                if (!_thisPropertyInitialized)
                {
                    InputPropertyDescriptor.TryGetPropertyDescriptor(this, "this", out InputPropertyDescriptor thisProperty);
                    _thisProperty = thisProperty as IEntityInstanceProperty;
                    _thisPropertyInitialized = true;
                }

                return _thisProperty;
            }
        }

        private IEntityInstanceProperty _thisProperty;
        private bool _thisPropertyInitialized;

        #endregion Non publics

        /// <summary>
        /// <see cref="EditableAdapterBase{TEntity}.AfterEntityTypeInitialized"/>
        /// </summary>
        protected sealed override void AfterEntityTypeInitialized()
        {
            base.AfterEntityTypeInitialized();
        }

        /// <summary>
        /// <see cref="BindableObjectBase.GetMetaDataComplementary"/>
        /// </summary>
        /// <returns></returns>
        internal override Lanlavik.Data.MetaData.TypeMetaDataRepositoryComplementary GetMetaDataComplementary()
        {
            return new MetaData.WindowsTypeMetaDataRepositoryComplementary();
        }

        /// <summary>
        /// <see cref="EntryView.RefreshProperty"/>
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected sealed override void RefreshProperty(System.Reflection.PropertyInfo propertyInfo)
        {
            // Command properties are refreshed through the command, and only when it allows
            // refreshing. All other properties use the base refresh.
            if (typeof(IDescriptorCommand).IsAssignableFrom(propertyInfo.PropertyType))
            {
                IDescriptorCommand command = (IDescriptorCommand)propertyInfo.GetValue(this, null);
                if (command.CanRefreshable) command.Refresh();
            }
            else
            {
                base.RefreshProperty(propertyInfo);
            }
        }

        #region BeginEdit Feature

        /// <summary>
        /// Set editing state.
        /// If already in editing, this method has no effect.
        /// </summary>
        /// <seealso cref="EntryView.EndEdit()"/>
        /// <seealso cref="EntryView.CancelEdit()"/>
        /// <seealso cref="EntryView{TEntityView}.CommonPropertiesView"/>
        /// <seealso cref="EntryView{TEntityView}.ItemPropertiesView"/>
        public sealed override void BeginEdit()
        {
            // Re-entrant calls during an ongoing BeginEdit are ignored. A view that is already
            // editing and recordable is left as is, so a second BeginEdit does not restart
            // editing.
            if (!this.InBeginEdit)
            {
                if (!this.IsEditing || !this.IsRecordable)
                {
                    // DisableBeginEdit and EnableBeginEdit nest as a counter. While the counter is
                    // above 0, BeginEdit does nothing and raises no error.
                    if (_acceptBeginEdit == 0)
                    {
                        // Starting an edit drops the stored business result, so results from the
                        // previous edit are not reported again.
                        _currentBusinessResult = null;

                        // Open modifications to implement the following feature:
                        // Example : " list . add(a) " where "Add" method implies via an event a modification to the this.
                        IEntityInstanceProperty thisProperty = this.ThisProperty;
                        // The preview handler may refuse the edit. When a routed preview has been
                        // disabled (the counter is above 0, as when adding to a list), both the
                        // preview and the OnEdit notification are skipped, and the edit always
                        // proceeds.
                        if (thisProperty == null || _acceptRoutedEventPreviewEdit != 0 || thisProperty.OnPreviewEdit(this))
                        {
                            base.BeginEdit();

                            if (thisProperty != null && _acceptRoutedEventPreviewEdit == 0)
                            {
                                thisProperty.OnEdit(this);
                            }
                        }
                        else
                        {
                            // A refused edit raises a warning exception with an empty message. The
                            // caller sees that the edit was blocked and no text is displayed.
                            throw new IWWarningException(string.Empty);
                        }
                    }
                }
            }
        }

        #endregion BeginEdit Feature

        /// <summary>
        /// <see cref="OwnedEditableObjectBase.EndEdit()"/>.
        /// </summary>
        internal override bool CanEndEdit
        {
            // DisableEndEdit and EnableEndEdit nest. Any outstanding Disable blocks EndEdit
            // whatever the base class decides.
            get { return _acceptEndEdit == 0 && base.CanEndEdit; }
        }

        /// <summary>
        /// Disable the end edit.
        /// </summary>
        internal void DisableEndEdit()
        {
            _acceptEndEdit++;
        }

        /// <summary>
        /// Enable the end edit.
        /// </summary>
        internal void EnableEndEdit()
        {
            _acceptEndEdit--;
        }

        void IViewBaseInternal.DisableEndEdit()
        {
            this.DisableEndEdit();
        }

        void IViewBaseInternal.EnableEndEdit()
        {
            this.EnableEndEdit();
        }

        private int _acceptEndEdit;

        /// <summary>
        /// <see cref="OwnedEditableObjectBase.EndEditInternal"/>
        /// </summary>
        protected override void EndEditInternal()
        {
            // Must use the assignment of values ​​without recording
            base.EndEditInternal();

            // Assign the properties no longer using WriteInEntity
            if (this._changedViewProperties != null)
            {
                // Values held only on the screen and changed during the edit are moved to the
                // validated store when editing ends. ReadInView then keeps returning them after
                // the pending changes are cleared.
                foreach (var keyValue in _changedViewProperties)
                {
                    WriteValidatedValue(keyValue.Key, keyValue.Value);
                }
                this._changedViewProperties.Clear();
            }
            IValidatableObject validatableObject = this;
            // A warning message produced during validation is shown only after the commit. The
            // edit still ends.
            if (!string.IsNullOrEmpty(validatableObject.EndEditWarningMessage))
            {
                DialogBox.WarningDispatched(validatableObject.EndEditWarningMessage);
            }
        }

        #region Binding Management

        private static BindingExpression[] BindingExpressions
        {
            get { return BindingHelper.GetBindingExpressionsOfFocusComponent(); }
        }

        #endregion Binding Management

        #region SetDefaultValues management feature

        /// <summary>
        /// Call after creation of an entity.
        /// </summary>
        /// <param name="entity">Entity will be created.</param>
        /// <param name="viewIsRecordable">If value of <paramref name="viewIsRecordable"/> is true, viewIsRecordable is recordable. Otherwise, the value of <paramref name="viewIsRecordable"/> is determined by <see cref="CheckedStates"/> and <see cref="TryCheckedStatesToDefineRecordable(out bool?)"/> of parent object.</param>
        internal sealed override void SetDefaultValues(object entity, out bool viewIsRecordable)
        {
            viewIsRecordable = false;
            // Without a "this" descriptor, no default values are set and the view is reported as
            // not recordable.
            if (this.ThisProperty != null)
            {
                // Re-entering SetDefaultValues, for example by reading the entity view from a
                // default value handler, is rejected. In that state the entity is not ready to be
                // used.
                if (_inSetDefaultValues)
                {
                    // This kind of exception called shouldn't be seen earlier
                    throw new MethodAccessException("SetDefaultValues Exception : You mustn't use e.EntityView property in this Event => use NewEntity please !");
                }

                _inSetDefaultValues = true;

                try
                {
                    ThisProperty.SetDefaultValues(this, entity, out viewIsRecordable);
                    bool viewIsRecordableFromBase;
                    base.SetDefaultValues(entity, out viewIsRecordableFromBase);
                    // The view is recordable if either the instance handler or the base class
                    // marks it so.
                    viewIsRecordable = viewIsRecordable || viewIsRecordableFromBase;
                }
                finally
                {
                    // The flag is reset in finally, so a failing default value handler does not
                    // leave CheckLoadEntity skipped and later SetDefaultValues calls rejected.
                    _inSetDefaultValues = false;
                }
            }
        }

        private bool _inSetDefaultValues;

        #endregion SetDefaultValues management feature

        #region Initialize Feature

        /// <summary>
        /// This method will be call when the object has parent and <see cref="IsInitialized"/> false.
        /// </summary>
        /// <remarks>
        /// If <see cref="IsInitialized"/> is false after the method was called, the method will be recalled when the method
        /// is called in order to trigger <see cref="IsInitialized"/>.
        /// If <see cref="IsInitialized"/> is true, the method will be not called anymore
        /// </remarks>
        protected override void LaunchInitialisation()
        {
            // A view without a "this" descriptor has no initialization handler and is marked
            // initialized at once.
            if (this.ThisProperty != null)
            {
                // Initialization may be launched only once until ClearCancelEditInternal or a
                // reset clears the flag. A second launch is treated as a bug.
                if (_isInitializionLaunched)
                {
                    throw new NotSupportedException("The initialization has already been launched.");
                }

                _isInitializionLaunched = true;
                base.LaunchInitialisation();
                this.Initialize();
            }
            else
            {
                this.IsInitialized = true;
            }
        }

        private bool _isInitializionLaunched;

        private EntityInstancePropertyInitializedTrigger _triggerForInitializedEvent;

        internal EntityInstancePropertyInitializedTrigger TriggerForInitializedEvent
        {
            get { return _triggerForInitializedEvent; }
        }

        /// <summary>
        /// State indicating that the object has been fully initialized.
        /// </summary>
        [NotifyPropertyChangedOptions(false, true)]
        public bool IsInitialized
        {
            get { return _isInitialized; }

            private set
            {
                // Setting the same value again does nothing. Each real change sets the initialized
                // trigger to Cancel and raises a notification.
                if (_isInitialized != value)
                {
                    _triggerForInitializedEvent = EntityInstancePropertyInitializedTrigger.Cancel;
                    _isInitialized = value;
                    base.RaisePropertyChanged(nameof(this.IsInitialized));
                }
            }
        }

        private bool _isInitialized;

        private void Initialize()
        {
            // Deleted views and added views without an owner must never reach OnInitialized. Their
            // entity has no valid context.
            if (this.IsDeleted || (this.IsAdding && this.Owner == null))
            {
                throw new NotSupportedException("A Deleted object or Adding object without a parent should not trigger Initialized");
            }

            ThisProperty.OnInitialized(this);
            this.IsInitialized = true;
        }

        #endregion Initialize Feature

        /// <summary>
        /// <see cref="OwnedEditableObjectBase.EnableValidation"/>
        /// </summary>
        /// <param name="isValidated"></param>
        /// <returns></returns>
        protected sealed override bool EnableValidation(ref bool isValidated)
        {
            // If the focused control's value cannot be pushed to its source, validation is
            // reported as not passed and the base is not called.
            if (!BindingHelper.UpdateSourceFromFocusedElement())
            {
                isValidated = false;
                return false;
            }

            return base.EnableValidation(ref isValidated);
        }

        private int _aggregateBRCounting;

        /// <summary>
        /// The local counter has priority. Otherwise the owner decides. When the direct owner is
        /// not a view, such as a list, the owner's owner is asked, so list items share their parent
        /// view's aggregate.
        /// </summary>
        private bool IsInAggregateBusinessResultMode()
        {
            // Priority to local IsInAggregateBusinessResultMode mode
            if (_aggregateBRCounting > 0)
            {
                return true;
            }

            // If there is an owner ...
            if (this.Owner != null)
            {
                // ... if the owner is a view
                IViewBaseInternal ownerView = this.Owner as IViewBaseInternal;
                if (ownerView == null)
                {
                    ownerView = this.Owner.Owner as IViewBaseInternal;
                }

                // ... check the global IsInAggregateBusinessResultMode state of the owner
                if (ownerView != null)
                {
                    return ownerView.IsInAggregateBusinessResultMode();
                }
            }

            return false;
        }

        void IViewBaseInternal.BeginAggregateBusinessResult()
        {
            this.BeginAggregateBusinessResult();
        }

        private BusinessViolationCollection _oldCurrentPropertyViolation;

        BusinessViolationCollection IViewBaseInternal.OldCurrentPropertyViolation
        {
            get { return _oldCurrentPropertyViolation; }
            set { _oldCurrentPropertyViolation = value; }
        }

        void IViewBaseInternal.EndAggregateBusinessResult()
        {
            this.EndAggregateBusinessResult();
        }

        /// <summary>
        /// Start the aggregate business result session.
        /// </summary>
        public void BeginAggregateBusinessResult()
        {
            this.BeginAggregateBusinessResult(AggregateBusinessResultMode.NotIncludeEndCall);
        }

        /// <summary>
        /// Start the aggregate business result session.
        /// </summary>
        /// <param name="mode">Define if the end call of session must be managed.</param>
        public void BeginAggregateBusinessResult(AggregateBusinessResultMode mode)
        {
            // Only the outermost Begin clears the previous results. A nested Begin, here or under
            // an owner view, adds to the open aggregate instead of wiping it.
            if (!this.IsInAggregateBusinessResultMode())
            {
                this.ClearBusinessResult();
            }

            // Each Begin must be matched by one End. The counter and the ValidationManager bracket
            // are both balanced by EndAggregateBusinessResult.
            _aggregateBRCounting++;
            ValidationManager.BeginApplyViolations();

            // In IncludeAsynchroneEndCall mode the caller must not call End itself. The End is
            // queued on the application dispatcher at ApplicationIdle, so it runs after the
            // pending UI work has finished.
            if (mode == AggregateBusinessResultMode.IncludeAsynchroneEndCall)
            {
                ApplicationBase.Current.Dispatcher.BeginInvoke(
                    (Action<IViewBaseInternal>)
                    (vb => { ((IViewBaseInternal)vb).EndAggregateBusinessResult(); }), DispatcherPriority.ApplicationIdle, this);
            }
        }

        /// <summary>
        /// Finish the aggregate business result session.
        /// </summary>
        public void EndAggregateBusinessResult()
        {
            // The counter is decremented before the check, so only the End that closes the last
            // nesting level (local and owner) shows the collected violations.
            ValidationManager.EndApplyViolations();
            _aggregateBRCounting--;

            if (!this.IsInAggregateBusinessResultMode())
            {
                this.DisplayViolationNotManagedVisually();
            }
        }

        /// <summary>
        /// <see cref="Validatable{TEntity}.BeforeValidate"/>
        /// </summary>
        protected override void BeforeValidate()
        {
            this.BeginAggregateBusinessResult();
        }

        /// <summary>
        /// <see cref="Validatable{TEntity}.AfterValidate"/>
        /// </summary>
        protected override void AfterValidate()
        {
            this.EndAggregateBusinessResult();
        }

        /// <summary>
        /// Validate.
        /// </summary>
        /// <param name="cultureInfo"> Culture Info  </param>
        /// <returns>True : no error, False.. </returns>
        /// <seealso cref="Error" />
        /// <seealso cref="ThisProperty"/>
        protected override bool ValidateInternal(CultureInfo cultureInfo)
        {
            _isInValidate = true;
            bool validationSucceed;

            try
            {
                // The focused control is pushed to the source first. If that fails, the checks
                // below are skipped, but base validation and the instance handler still run.
                validationSucceed = BindingHelper.UpdateSourceFromFocusedElement();

                // ReSharper disable once ConditionIsAlwaysTrueOrFalse
                if (validationSucceed && this.Violations != null)
                {
                    for (int i = 0; validationSucceed && i < this.Violations.Count; i++)
                    {
                        // Only warnings allow success. The first error-level violation stops the
                        // loop with failure.
                        validationSucceed = this.Violations[i].Level == BusinessViolationLevel.Warning;
                    }
                }

                // ReSharper disable once ConditionIsAlwaysTrueOrFalse
                if (validationSucceed && this.PropertiesViolations != null)
                {
                    foreach (KeyValuePair<BusinessViolationCollection, bool> keyValue in this.PropertiesViolations)
                    {
                        if (validationSucceed)
                        {
                            for (int i = 0; validationSucceed && i < keyValue.Key.Count; i++)
                            {
                                BusinessViolation businessViolation = keyValue.Key[i];
                                // Technical violations on properties are ignored here. Only
                                // business violations on properties decide success.
                                if (!(businessViolation is TechnicalViolation))
                                {
                                    validationSucceed = businessViolation.Level == BusinessViolationLevel.Warning;
                                }
                            }
                        }
                    }
                }

                bool validationResult = base.ValidateInternal(cultureInfo);
                validationSucceed = validationSucceed && validationResult;

                if (this.ThisProperty != null)
                {
                    // The instance handler is told whether base validation failed, and its result
                    // is applied even when validation failed, so its messages are always shown.
                    ValidationViewResult validationInstanceResult = (ValidationViewResult)this.ThisProperty.OnValidating(this, validationResult == false, cultureInfo);

                    if (validationInstanceResult.BusinessResult.HasViolations(BusinessViolationLevel.Error))
                    {
                        validationSucceed = false;
                    }

                    this.ThrowBusinessResultInternal(validationInstanceResult.BusinessResult);

                    // OnValidated runs only when every check passed, including the handler's own
                    // result.
                    if (validationSucceed)
                    {
                        this.ThisProperty.OnValidated(this);
                    }
                }
            }
            finally
            {
                _isInValidate = false;
            }

            return validationSucceed;
        }

        /// <summary>
        /// Cancel changes present in the view, for all elements linked to the entity.
        /// </summary>
        protected override void CancelEditInternal()
        {
            base.CancelEditInternal();

            // Detects if some bindings are managed
            BindingExpression[] bindingExpressions = ViewBase<TEntity>.BindingExpressions;
            // The focused control may have bindings that are not yet pushed to the source. Its
            // binding behavior reverts them so the control shows the restored values.
            if (bindingExpressions != null && bindingExpressions.Length > 0)
            {
                // ... and get data source if any.
                DependencyObject focusedElement = BindingHelper.GetFocusComponent();
                IUpdatableBindingBehavior updatableBindingBehavior = BindingBehavior.GetBindingBehavior(focusedElement);
                if (updatableBindingBehavior != null)
                {
                    updatableBindingBehavior.CancelOnBindingExpression(bindingExpressions, (IInputElement)focusedElement);
                }
            }

            // Reset all the properties of the view with the latest properties of the entity.
            this.CleanChangedViewProperties();

            _currentBusinessResult = null;
        }

        /// <summary>
        /// <see cref="OwnedEditableObjectBase.ClearCancelEditInternal"/>
        /// </summary>
        void IViewBaseInternal.ClearCancelEdit()
        {
            this.ClearCancelEditInternal();
        }

        /// <summary>
        /// <see cref="OwnedEditableObjectBase.ClearCancelEditInternal"/>
        /// </summary>
        protected override void ClearCancelEditInternal()
        {
            // A cancel that comes from EndEdit keeps the initialized state and the violations. A
            // real cancel resets both, so the next use reinitializes the view and starts with no
            // errors shown.
            if (!this.IsCancelingFromEndEdit)
            {
                this.IsInitialized = false;
                _isInitializionLaunched = false;

                this.ClearBusinessResultInternal(false);
            }

            base.ClearCancelEditInternal();
        }

        private void CleanChangedViewProperties()
        {
            if (_changedViewProperties != null)
            {
                List<string> toRemove = new List<string>();
                foreach (string propertyName in _changedViewProperties.Keys)
                {
                    // ReSharper disable once SuspiciousTypeConversion.Global
                    InputPropertyDescriptor.TryGetPropertyDescriptor(this, propertyName, out InputPropertyDescriptor property);
                    IViewValueProperty viewValueProperty = property as IViewValueProperty;
                    // Only NeedEdit values, or names with no view value descriptor, are dropped on
                    // cancel. Other view values keep their pending value after a cancel.
                    if (viewValueProperty == null || (viewValueProperty.ViewPropertyOptions & ViewPropertyOptions.NeedEdit) == ViewPropertyOptions.NeedEdit)
                    {
                        toRemove.Add(propertyName);
                    }
                }

                // The names are removed in a second pass, because a Dictionary cannot be changed
                // while its keys are being enumerated.
                foreach (string property in toRemove)
                {
                    _changedViewProperties.Remove(property);
                }

                toRemove.Clear();
            }
        }

        #region OnRaisePropertyChanged

        /// <summary>
        /// <see cref="ViewBase{TEntity}.RaisesForPropertiesChangedAndDependOnRealized"/>
        /// </summary>
        internal sealed override void AllRaisesForPropertiesChangedAndDependOnRealizedForRootProperty()
        {
            _shouldRaiseRaisedPropertiesChangedEvent = true;
        }

        /// <summary>
        /// Converts Boolean value into visibility value.
        /// </summary>
        /// <param name="value"> Boolean value. </param>
        /// <returns><code><see cref="Visibility.Visible" /></code> si true, otherwise, <code><see cref="Visibility.Collapsed" /></code></returns>
        // ReSharper disable once InconsistentNaming
        public Visibility BoolToVisibility(bool value)
        {
            if (!value)
            {
                return Visibility.Collapsed;
            }

            return Visibility.Visible;
        }

        #endregion OnRaisePropertyChanged

        /// <summary>
        /// Get the value of Ownproperty's children or <see langword="null" /> if not exist.
        /// </summary>
        /// <param name="propertyName">Own property name.</param>
        /// <returns>Value of Ownproperty</returns>
        protected override object GetOwnedEditableObjectBaseInternal(string propertyName)
        {
            // ReSharper disable once SuspiciousTypeConversion.Global
            InputPropertyDescriptor.TryGetPropertyDescriptor(this, propertyName, out InputPropertyDescriptor property);
            IInputPropertyDescriptorValueInternal inputDescriptor = property as IInputPropertyDescriptorValueInternal;

            if (inputDescriptor != null)
            {
                object result = inputDescriptor.GetValue(this);
                OwnedEditableObjectBase view = result as OwnedEditableObjectBase;
                if (view == null)
                {
                    IListPrimitiveViewAdapterInternal listPrimitiveViewAdapter = result as IListPrimitiveViewAdapterInternal;
                    if (listPrimitiveViewAdapter != null)
                    {
                        view = listPrimitiveViewAdapter.PrimitiveViews;
                    }
                }

                if (view != null)
                {
                    return view;
                }
            }

            object value = base.GetOwnedEditableObjectBaseInternal(propertyName);
            if (value != null)
            {
                OwnedEditableObjectBase view = value as OwnedEditableObjectBase;
                if (view == null)
                {
                    IListPrimitiveViewAdapterInternal listPrimitiveViewAdapter = value as IListPrimitiveViewAdapterInternal;
                    if (listPrimitiveViewAdapter != null)
                    {
                        view = listPrimitiveViewAdapter.PrimitiveViews;
                    }
                }

                if (view != null)
                {
                    return view;
                }
            }

            return null;
        }

        #region Access to the subproperties

        #region GetValue / SetValue

        /// <summary>
        /// Get the value of an input property.
        /// </summary>
        /// <typeparam name="TValue">Type of value.</typeparam>
        /// <param name="property">Input property's description.</param>
        /// <returns>Value of an input property.</returns>
        /// <remarks>Example of use :
        /// Instead of BusinessEntity.Person.Firstname, you have to use this.GetValue(Person.Firstname).
        /// </remarks>
        protected TValue GetValue<TValue>(IInputPropertyDescriptor<TValue> property)
        {
            return property.GetValue(this);
        }

        /// <summary>
        /// Set the value of an input property.
        /// </summary>
        /// <typeparam name="TValue">Type of value.</typeparam>
        /// <param name="property">Input property's description.</param>
        /// <param name="value">Value to write</param>
        /// <remarks>Example of use :
        /// Instead of BusinessEntity.Person.Firstname = value, you have to use this.SetValue(Person.Firstname, value)
        /// </remarks>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
        protected void SetValue<TValue>(IInputPropertyDescriptor<TValue> property, TValue value)
        {
            property.SetValue(this, value);
        }

        /// <summary>
        /// Set the value of an input property without triggering state change.
        /// </summary>
        /// <typeparam name="TEntityView">Type of View of a Business entity</typeparam>
        /// <typeparam name="TPropertyValue">Property type</typeparam>
        /// <param name="property">Input property's description.</param>
        /// <param name="value">Value to write in the business entity</param>
        /// <remarks>Example of use :
        /// Instead of BusinessEntity.Person.Firstname = value, you have to use this.SetValueWithoutEdit(Person.Firstname, value)
        /// </remarks>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
        public void SetValueWithoutEdit<TEntityView, TPropertyValue>(
            EntityValueProperty<TEntity, TEntityView, TPropertyValue> property, TPropertyValue value)
            where TEntityView : ViewBase<TEntity>
        {
            this.WritePropertyEntity(property.Name, value);
        }

        /// <summary>
        /// Set the value of an input property without triggering state change.
        /// </summary>
        /// <typeparam name="TEntityView">Type of View of a Business entity</typeparam>
        /// <typeparam name="TPropertyValue">Property type</typeparam>
        /// <typeparam name="TPropertyValueView">Type of View of Thr PropertyValue</typeparam>
        /// <param name="property">Input property's description.</param>
        /// <param name="value">Value to write in the business entity</param>
        /// <remarks>Example of use :
        /// Instead of BusinessEntity.Person.Firstname = value, you have to use this.SetValueWithoutEdit(Person.Firstname, value)
        /// </remarks>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
        public void SetValueWithoutEdit<TEntityView, TPropertyValue, TPropertyValueView>(
            ReferencePropertyDescriptor<TEntity, TEntityView, TPropertyValue, TPropertyValueView> property, TPropertyValue value)
            where TEntityView : ViewBase<TEntity>
            where TPropertyValue : class
            where TPropertyValueView : ViewBase<TPropertyValue>
        {
            this.WritePropertyEntity(property.Name, value);
        }

        /// <summary>
        /// Set the value of an input property without triggering state change.
        /// </summary>
        /// <typeparam name="TEntityView">Type of View of a Business entity</typeparam>
        /// <typeparam name="TPropertyListEntity">Property List type</typeparam>
        /// <typeparam name="TPropertyListEntityView">Type of View of Thr Property List value</typeparam>
        /// <typeparam name="TListEntityView">Type of List View</typeparam>
        /// <param name="property">Input property's description.</param>
        /// <param name="value">Value to write in the business entity</param>
        /// <remarks>Example of use :
        /// Instead of BusinessEntity.Person.Firstname = value, you have to use this.SetValueWithoutEdit(Person.Firstname, value)
        /// </remarks>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
        public void SetValueWithoutEdit<TEntityView, TPropertyListEntity, TPropertyListEntityView, TListEntityView>(
            ListPropertyDescriptor<TEntity, TEntityView, TPropertyListEntity, TPropertyListEntityView, TListEntityView> property, IList<TPropertyListEntity> value)
            where TEntityView : ViewBase<TEntity>
        {
            this.WritePropertyEntity(property.Name, value);
        }

        #endregion GetValue / SetValue

        #region Treat properties being modified

        [Conditional("DEBUG")]
        private void CheckPropertyModified<TEntityView, TValue>(
            EntityValueProperty<TEntity, TEntityView, TValue> property)
            where TEntityView : ViewBase<TEntity>
        {
            // In debug builds only, a value property may not be replaced while it has a pending
            // change.
            if (base.IsPropertyChanged(property.Name))
            {
                throw new InvalidOperationException("The change in value is not allowed on view modified.");
            }
        }

        /// <summary>
        /// Check if a property can be changed.
        /// </summary>
        /// <typeparam name="TEntityView">Type of View</typeparam>
        /// <typeparam name="TPropertyValue">Property Type</typeparam>
        /// <param name="property">The property that has to be verified</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [Conditional("DEBUG")]
        internal void CheckPropertyModified<TEntityView, TPropertyValue>(
            ReadOnlyPropertyDescriptor<TEntity, TEntityView, TPropertyValue> property)
            where TEntityView : ViewBase<TEntity>
        {
            // Without a child view for the property, there is nothing to check.
            OwnedEditableObjectBase viewSource = this.GetChildren(property.Name);
            if (viewSource == null)
            {
                return;
            }

            // Accessor for testing the state of the collection, may modify the state (cleaning of an new neighboring empty view modified)
            TPropertyValue referenceValue = this.GetValue(property);
            Lanlavik.Data.IEditableObject reference = referenceValue as Lanlavik.Data.IEditableObject;
            if (reference == null)
            {
                IListPrimitiveViewAdapterInternal listPrimitiveViewAdapter = referenceValue as IListPrimitiveViewAdapterInternal;
                if (listPrimitiveViewAdapter != null)
                {
                    reference = listPrimitiveViewAdapter.PrimitiveViews;
                }
            }

            if (reference != null)
            {
                // Replacing a reference or list is blocked while its view is editing, has pending
                // updates, or is a modified list. An unknown kind of reference throws
                // NotSupportedException.
                if (reference.EditState != EditState.None)
                {
                    throw new InvalidOperationException(
                        string.Format(CultureInfo.InvariantCulture, "The change of the property '{0}.{1}' is not allowed on View in editing.", reference.GetType(),
                            property.Name));
                }

                //L' Liste n'a pas d'état d'enregistrement
                IUpdatableObject updatableObject = reference as IUpdatableObject;
                if (updatableObject != null)
                {
                    if (updatableObject.EditState != EditState.None && updatableObject.UpdatesPendingState != UpdatesPendingState.None)
                    {
                        throw new InvalidOperationException(
                            string.Format(CultureInfo.InvariantCulture, "The change of the property '{0}.{1}' is not allowed on View modified.",
                                reference.GetType(), property.Name));
                    }
                }
                else
                {
                    IListViewInternal listView = reference as IListViewInternal;
                    if (listView != null)
                    {
                        if (listView.IsModified)
                        {
                            throw new InvalidOperationException(
                                string.Format(CultureInfo.InvariantCulture, "The change of the property '{0}.{1}' is not allowed on ListView modified.", reference.GetType(),
                                    property.Name));
                        }
                    }
                    else
                    {
                        throw new NotSupportedException(reference.GetType().FullName);
                    }
                }

                // For all relations, manage requests of change delayed.
                // Not necessary for listViews, the commutation of states does not involve a change, since requests are on "Standby"
                // Items of the list perform their own changes.
                BindableObjectBase vob = reference as BindableObjectBase;
                if (vob != null)
                {
                    vob.IsThereAnyPropertyChangedNotificationsOnStandby();
                }
            }
        }

        #endregion Treat properties being modified

        #region Refresh

        /// <summary>
        /// Refreshes the view to the current state of the entity (uses the latest saved data).
        /// </summary>
        /// <remarks>
        /// Raise <see cref="NotifyPropertyChangedOptionsAttribute.ImpactedProperties"/> properties.
        /// </remarks>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
        public void Refresh<TEntityView, TPropertyValue>(
            ValuePropertyDescriptor<TEntity, TEntityView, TPropertyValue> property) where TEntityView : ViewBase<TEntity>
        {
            // Refreshing during an edit throws, because the pending value would be overwritten on
            // screen.
            if (this.IsEditing)
            {
                throw new InvalidOperationException("Refresh not allowed during edit");
            }

            this.RaisePropertyChanged(property.Name);
        }

        /// <summary>
        /// Refreshes the view to the current state of the entity (uses the latest saved data).
        /// </summary>
        /// <remarks>
        /// Raise <see cref="NotifyPropertyChangedOptionsAttribute.ImpactedProperties"/> properties.
        /// </remarks>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
        public void Refresh<TEntityView, TPropertyValue>(
            ReadOnlyPropertyDescriptor<TEntity, TEntityView, TPropertyValue> property) where TEntityView : ViewBase<TEntity>
        {
            // The child view or list is refreshed first, then the property change is raised, so
            // bindings read the refreshed child.
            OwnedEditableObjectBase views = this.TryGetView(property.Name);
            if (views != null)
            {
                views.Refresh();
            }

            this.RaisePropertyChanged(property.Name);
        }

        /// <summary>
        /// <see cref="BindableObjectBase.Refresh"/>.
        /// </summary>
        /// <remarks>
        /// Raise <see cref="NotifyPropertyChangedOptionsAttribute.ImpactedProperties"/> properties.
        /// </remarks>
        public void Refresh()
        {
            base.Refresh();
        }

        #endregion Refresh

        #region BeforeRaisePropertyChanged

        /// <summary>
        /// Before raisePropertyChanged event ...
        /// </summary>
        /// <remarks>
        /// returns true if the event can be raised
        /// </remarks>
        protected override bool BeforeRaisePropertyChanged(string propertyName)
        {
            // Execute the treatment is associated with this property
            if (IsInitialized)
            {
                // Change handlers run only after initialization, so values assigned while
                // initializing do not trigger dependent logic.
                PropertyChangeInfo propertyInfo = PropertyChangeManager.GetPropertyChangeInfo(this, propertyName);
                if (propertyInfo != null)
                {
                    propertyInfo.PropertyDescriptor.OnChanged(this, propertyInfo);
                }
            }

            return base.BeforeRaisePropertyChanged(propertyName);
        }

        #endregion BeforeRaisePropertyChanged

        #region Cache IsBuildView

        /// <summary>
        /// <see cref="BindableObjectBase.IsBuildView"/>
        /// </summary>
        protected override bool IsBuildView(System.Reflection.PropertyInfo propertyInfo, object realItem)
        {
            bool isBuildView;
            // The cache is static, so it is shared by every view built on the same TEntity.
            // Entries are keyed only by property name.
            if (!TryIsBuildViewInCache(propertyInfo, out isBuildView))
            {
                InputPropertyDescriptor.TryGetPropertyDescriptor(this, propertyInfo.Name, out InputPropertyDescriptor property);
                IValuePropertyDescriptor valueDescriptor = property as IValuePropertyDescriptor;
                // When the property has a value descriptor, isBuildView stays false, because that
                // value is held by the view rather than built as a child view.
                if (valueDescriptor == null)
                {
                    isBuildView = base.IsBuildView(propertyInfo, realItem);
                }

                // Not cache OwnerPropertyName if no view stay null for optimize for reflection
                if (propertyInfo.PropertyType != typeof(object) || realItem != null)
                {
                    ExtendedIsBuildViewInCache(propertyInfo, isBuildView);
                }
            }

            return isBuildView;
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual bool TryIsBuildViewInCache(System.Reflection.PropertyInfo propertyInfo, out bool isBuildView)
        {
            return _propertiesWithBuildView.TryGetValue(propertyInfo.Name, out isBuildView);
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual void ExtendedIsBuildViewInCache(System.Reflection.PropertyInfo propertyInfo, bool isBuildView)
        {
            _propertiesWithBuildView.Add(propertyInfo.Name, isBuildView);
        }

        private static readonly Dictionary<string, bool> _propertiesWithBuildView = new Dictionary<string, bool>();

        #endregion Cache IsBuildView

        private void WriteChangingValue<TValue>(string propertyName, TValue value)
        {
            if (this._changedViewProperties == null)
            {
                this._changedViewProperties = new Dictionary<string, object>();
            }

            if (!this._changedViewProperties.ContainsKey(propertyName))
            {
                this._changedViewProperties.Add(propertyName, value);
                return;
            }

            this._changedViewProperties[propertyName] = value;
        }

        internal void WriteValidatedValue<TValue>(string propertyName, TValue value)
        {
            if (this._validatedViewProperties == null)
            {
                this._validatedViewProperties = new Dictionary<string, object>();
            }

            if (!this._validatedViewProperties.ContainsKey(propertyName))
            {
                this._validatedViewProperties.Add(propertyName, value);
                return;
            }

            this._validatedViewProperties[propertyName] = value;
        }

        /// <summary>
        /// Informs about the current value of a property in the view.
        /// </summary>
        /// <typeparam name="TValue">Value type of property.</typeparam>
        /// <param name="propertyName">Name of property.</param>
        /// <returns>Value of property.</returns>
        /// <remarks>
        /// In order to get property validation's result (taken into account <see cref="BindingBehavior"/>),
        /// this method must be used instead of <see cref="ViewBase{TEntity}.ReadInView{TValue}"/>
        /// </remarks>
        internal TValue ReadInEntity<TValue>(string propertyName)
        {
            return (TValue)ReadUncommitted(propertyName);
        }

        /// <summary>
        /// Informs about the current value of a property in the view.
        /// </summary>
        /// <typeparam name="TValue">Value type of property.</typeparam>
        /// <param name="property">Input property's description.</param>
        /// <returns>Value of property.</returns>
        internal TValue ReadInView<TValue>(IInputPropertyDescriptor<TValue> property)
        {
            // If property in received state, get into memory values ​​from DB.
            CheckLoadEntity();

            // Take into account changes work-in-progress mode (parcial confirmation of view)
            bool found = false;
            TValue value = default(TValue);
            object valueSource;
            // Lookup order: pending changes made during the edit, then values already validated,
            // then the property's default. The first hit wins. When none is found, the result is
            // default(TValue).
            if (_changedViewProperties != null && _changedViewProperties.TryGetValue(property.Name, out valueSource))
            {
                value = (TValue)valueSource;
                found = true;
            }

            // Take into account changes already validated assigned by "SetValueWithoutEdit"
            object  validValue;
            if (!found && _validatedViewProperties != null && _validatedViewProperties.TryGetValue(property.Name, out validValue))
            {
                value = (TValue)validValue;
                found = true;
            }

            if (!found)
            {
                IPropertyDefaultValueProvider<TValue> propertyDefaultValueProvider = property as IPropertyDefaultValueProvider<TValue>;
                if (propertyDefaultValueProvider != null)
                {
                    value = propertyDefaultValueProvider.GetDefaultValue(this);

                    // A default marked immutable for one view is computed once and stored as
                    // validated. Later reads return the same value, even if the provider would
                    // compute a different one.
                    if (propertyDefaultValueProvider.DefaultValueIsImmutableForOneView)
                    {
                        WriteValidatedValue(propertyDefaultValueProvider.Name, value);
                    }
                }
            }

            return value;
        }

        // Dictionnary witch stock the values modified for the current View.
        private Dictionary<string /* Name Of Property */, object /* value */> _changedViewProperties;

        // Dictionnary witch stock the values validated for the current View.
        private Dictionary<string /* Name Of Property */, object /* value */> _validatedViewProperties;

        // ReSharper disable once UnusedParameter.Local
        [SuppressMessage("Microsoft.Performance", "CA1804:RemoveUnusedLocals", MessageId = "dummy")]
        private void CheckLoadEntity()
        {
            // In fact we placed the reading in order to trigger the loading in memory the entity resulting from DB.
            // Warning : If _inSetDefaultValues is true, it's meaning that entity.PropertyChanged are deathing or deamed Dead.
            // then no need to lock Entity !
            if (!_inSetDefaultValues && !_isInitialized)
            {
                // ReSharper disable once UnusedVariable
                TEntity dummy = this.Entity; // Mandatory value
            }
        }

        /// <summary>
        /// Return true if the business entity is in process of updating of some of his properties.
        /// If this property is false, the business entity is initialized as well as contained sub-entities
        /// </summary>
        protected bool InSetDefaultValues
        {
            get { return this._inSetDefaultValues; }
        }

        /// <summary>
        /// Write the value of the Entity's property.
        /// </summary>
        /// <typeparam name="TValue">Propery Type</typeparam>
        /// <param name="property">The changed property</param>
        /// <param name="value">The New value</param>
        internal void WriteInEntity<TValue>(IUpdatablePropertyDescriptorInternal<TValue> property, TValue value)
        {
            // Between LaunchInitialisation and the end of Initialize, entity properties must not
            // be written. Initialization handlers should use view properties instead.
            if (_isInitializionLaunched && !this._isInitialized)
            {
                throw new IWWarningException(string.Format(CultureInfo.CurrentCulture, "The property '{0}.{1}' supported by the business entity should not be changed before the end of the initialization of the view.", this.GetType().FullName, property.Name));
            }

            // BeforePropertyChange may veto the write, in which case nothing runs. When it allows
            // the write, AfterPropertyChange always runs in finally, so each Before is paired with
            // an After.
            if (PropertyChangeManager.BeforePropertyChange(this, property, value))
            {
                try
                {
                    GetValue(property);

                    this.WriteUncommitted(property.Name, value);
                    // The flag is set by
                    // AllRaisesForPropertiesChangedAndDependOnRealizedForRootProperty during the
                    // write. When set, the instance handler is notified once. It is reset in
                    // finally either way.
                    if (_shouldRaiseRaisedPropertiesChangedEvent)
                    {
                        _shouldRaiseRaisedPropertiesChangedEvent = false;

                        IEntityInstanceProperty thisProperty = this.ThisProperty;
                        if (thisProperty != null)
                        {
                            thisProperty.OnRaisePropertiesChanged(this);
                        }
                    }
                }
                finally
                {
                    _shouldRaiseRaisedPropertiesChangedEvent = false;
                    PropertyChangeManager.AfterPropertyChange(this, property);
                }
            }
        }

        bool _shouldRaiseRaisedPropertiesChangedEvent;

        /// <summary>
        /// Write the value of the view properties.
        /// </summary>
        /// <typeparam name="TValue">Propery Type</typeparam>
        /// <param name="property">The changed property</param>
        /// <param name="value">The New value</param>
        internal void WriteInView<TValue>(IUpdatablePropertyDescriptorInternal<TValue> property, TValue value)
        {
            CheckLoadEntity();

            if (PropertyChangeManager.BeforePropertyChange(this, property, value))
            {
                try
                {
                    // Before initialization, a value written to the view becomes its baseline. It
                    // goes straight to the validated store and any pending change is dropped, so
                    // it does not mark the view as changed.
                    if (!this.IsInitialized)
                    {
                        WriteValidatedValue(property.Name, value);

                        if (this._changedViewProperties != null)
                        {
                            this._changedViewProperties.Remove(property.Name);
                        }

                        IViewValueProperty<TValue> viewValueProperty = property as IViewValueProperty<TValue>;
                        if (viewValueProperty == null || viewValueProperty.NeedRaisePropertyChanged)
                        {
                            RaisePropertyChanged(property.Name);
                        }
                    }
                    else
                    {

                        TValue existing = this.GetValue(property);
                        // An equal value is ignored, so no change is recorded and no edit is
                        // started. A null existing value always counts as a change.
                        if (existing == null || !existing.Equals(value))
                        {
                            WriteChangingValue(property.Name, value);

                            IViewValueProperty<TValue> viewValueProperty = property as IViewValueProperty<TValue>;
                            if (viewValueProperty != null)
                            {
                                // Only properties whose options are exactly NeedEdit move the view
                                // into editing when they change. Other view values change without
                                // starting an edit.
                                if (viewValueProperty.ViewPropertyOptions == ViewPropertyOptions.NeedEdit)
                                {
                                    this.WriteProperty(property.Name);
                                }

                                if (viewValueProperty.NeedRaisePropertyChanged)
                                {
                                    RaisePropertyChanged(property.Name);
                                }
                            }
                        }
                    }
                }
                finally
                {
                    PropertyChangeManager.AfterPropertyChange(this, property);
                }
            }
        }

        /// <summary>
        /// <see cref="OwnedEditableObjectBase.WriteProperty"/>.
        /// </summary>
        protected sealed override void WriteProperty(string propertyName)
        {
            if (this.IsEditing)
            {
                // ReSharper disable once SuspiciousTypeConversion.Global
                InputPropertyDescriptor.TryGetPropertyDescriptor(this, propertyName, out InputPropertyDescriptor property);
                IViewValueProperty viewValueProperty = property as IViewValueProperty;
                // Only NeedEdit view properties on an initialized, editing view go through the
                // base write. All other names are ignored here, so writes done during
                // initialization never start an edit.
                if (viewValueProperty != null && viewValueProperty.ViewPropertyOptions == ViewPropertyOptions.NeedEdit && _isInitialized)
                {
                    // We can pass entity to modified state independently of the change of value (for example if we go away the current value by default)
                    base.WriteProperty(propertyName);
                }
            }
        }

        [Conditional("DEBUG")]
        private void CheckWriteInView(string propertyName)
        {
            if (IsInitialized)
            {
                // ReSharper disable once SuspiciousTypeConversion.Global
                InputPropertyDescriptor.TryGetPropertyDescriptor(this, propertyName, out InputPropertyDescriptor property);
                IViewValueProperty viewValueProperty = property as IViewValueProperty;
                if (viewValueProperty != null && viewValueProperty.ViewPropertyOptions == ViewPropertyOptions.NeedEdit)
                {
                    // ReSharper disable once ConditionIsAlwaysTrueOrFalse
                    Debug.Assert(!_isInitialized);
                }
            }
        }

        #endregion Access to the subproperties

        void IPreviewEditForAddingObject.DisableRoutedEventPreviewEdit()
        {
            this.DisableRoutedEventPreviewEdit();
        }

        private void DisableRoutedEventPreviewEdit()
        {
            _acceptRoutedEventPreviewEdit++;
        }

        void IPreviewEditForAddingObject.EnableRoutedEventPreviewEdit()
        {
            this.EnableRoutedEventPreviewEdit();
        }

        private void EnableRoutedEventPreviewEdit()
        {
            // Enable without a matching Disable throws instead of letting the counter go below
            // zero, which would leave preview handling off.
            if (_acceptRoutedEventPreviewEdit == 0)
            {
                throw new InvalidOperationException("Each call of EnableRoutedEventPreviewEdit() must be preceded by DisableRoutedEventPreviewEdit()");
            }

            _acceptRoutedEventPreviewEdit--;
        }

 
        void IBeginEditController.DisableBeginEdit()
        {
            this.DisableBeginEdit();
        }

        /// <summary>
        /// Disable the begin edit.
        /// </summary>
        internal void DisableBeginEdit()
        {
            _acceptBeginEdit++;
        }

        void IBeginEditController.EnableBeginEdit()
        {
            this.EnableBeginEdit();
        }

        /// <summary>
        /// Enable the begin edit.
        /// </summary>
        internal void EnableBeginEdit()
        {
            // Enable without a matching Disable throws, so the counter never goes below zero.
            if (_acceptBeginEdit == 0)
            {
                throw new InvalidOperationException("Each call of EnableBeginEdit() must be preceded by DisableBeginEdit()");
            }

            _acceptBeginEdit--;
        }

        private int _acceptRoutedEventPreviewEdit;
        private int _acceptBeginEdit;
        /// <summary>
        /// The empty string means no property is in error at the moment.
        /// </summary>
        private string _lastPropertyChangingInError = string.Empty;

        void IRaisePropertyChangedObject.RaisePropertyChanged(string propertyName)
        {
            this.RaisePropertyChanged(propertyName);
        }

        void IRaisePropertyChangedObject.RaisePropertiesChanged()
        {
            this.RaisePropertiesChanged();
        }

        void IRaisePropertyChangedObject.RaiseAllDependOnUICulture()
        {
            this.RaiseAllDependOnUICulture();
        }

        #region Implementation of IViewBaseInternal

        #region Implementation of IBeforeOrAfterDeleteController

        bool IViewBaseInternal.BeforeDelete()
        {
            return this.BeforeDelete();
        }

        internal bool BeforeDelete()
        {
            bool result = true;
            if (this.ThisProperty != null)
            {
                result = this.ThisProperty.OnPreviewDelete(this);
            }

            // Items of a list view are deleted without the confirmation dialog. The list handles
            // that. Only the answer Yes confirms the delete.
            if (result && !(this.Owner is IListViewInternal))
            {
                string deleteMessage = this.DeleteRequestMessage;
                MessageBoxResult messageBoxResult = DialogBox.ShowDeletingWarning(deleteMessage);

                result = messageBoxResult == MessageBoxResult.Yes;
            }

            return result;
        }

        void IViewBaseInternal.AfterDelete()
        {
            this.AfterDelete();
        }

        internal void AfterDelete()
        {
            if (this.ThisProperty != null)
            {
                this.ThisProperty.OnDelete(this);
            }

            // Object Deleted is not initialized (if it's possible for return)
            this.IsInitialized = false;
        }

        #endregion Implementation of IBeforeOrAfterDeleteController

        internal override void AfterSetOwner()
        {
            base.AfterSetOwner();
            // A view that loses its owner is marked uninitialized, so it is initialized again when
            // it is attached to a new owner.
            if (this.Owner == null)
            {
                this.IsInitialized = false;
            }
        }

        bool IViewBaseInternal.IsInitialized
        {
            get { return this.IsInitialized; }
        }

        bool IViewBaseInternal.IsInAggregateBusinessResultMode()
        {
            return this.IsInAggregateBusinessResultMode();
        }

        string IViewBaseInternal.LastPropertyChangingInError
        {
            get { return _lastPropertyChangingInError; }
            set { _lastPropertyChangingInError = value; }
        }

        bool IViewBaseInternal.DisablePropertyChangingError
        {
            get { return _disablePropertyChangingError; }
            set { _disablePropertyChangingError = value; }
        }

        private bool _disablePropertyChangingError;

        /// <summary>
        /// List of violations that exist in the view.
        /// </summary>
        [NotifyPropertyChangedOptions(false)]
        public BusinessViolationCollectionBase Violations
        {
            get
            {
                if (this._violations == null)
                {
                    this._violations = new BusinessViolationCollectionBase();
                }

                return this._violations;
            }
        }

        private BusinessViolationCollectionBase _violations;

        /// <summary>
        /// List of violations per property.
        /// </summary>
        [NotifyPropertyChangedOptions(false)]
        public PropertiesViolationCollection PropertiesViolations
        {
            get { return _propertiesViolations ?? (_propertiesViolations = new PropertiesViolationCollection()); }
        }

        private PropertiesViolationCollection _propertiesViolations;

        void IViewBaseInternal.ThrowBusinessResultInternal(BusinessResult br)
        {
            this.ThrowBusinessResultInternal(br);
        }

        /// <summary>
        /// Applies business violations that it wraps (this business violations will be displayed on the screen).
        /// </summary>
        /// <param name="br">The business violations to appy</param>
        /// <remarks>
        /// The call of 'CheckBusinessResult(...)' method is prefferable in place of that one for managed some specifics aspects (deffered display, business result session...)
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ThrowBusinessResult(BusinessResult br)
        {
            // A null or empty result changes nothing. Earlier violations stay visible.
            if (br != null && br.HasViolations())
            {
                bool isInAggregateBusinessResultMode = this.IsInAggregateBusinessResultMode();
                // Outside an aggregate, each result replaces the previous one and is shown at
                // once. Inside an aggregate, results add up and are shown at the last End.
                if (!isInAggregateBusinessResultMode)
                {
                    this.ClearBusinessResult();
                }

                this.ThrowBusinessResultInternal(br);

                if (!isInAggregateBusinessResultMode)
                {
                    this.DisplayViolationNotManagedVisually();
                }
            }
        }

        private BusinessResult _currentBusinessResult;

        /// <summary>
        /// Replace the reference from business result by reference from the view.
        /// </summary>
        public BusinessResult GetCurrentBusinessResult()
        {
            // The business results of child views and list items are moved into this view's
            // result, under this entity, keyed by the child's owner property. Each child result is
            // then cleared, so it is collected only once.
            for (int i = 0; i < this.ChildrenCount; i++)
            {
                OwnedBindableObjectBase child = this.GetChildren(i);
                if (child != null)
                {
                    IViewBaseInternal childView = child as IViewBaseInternal;
                    if (childView != null)
                    {
                        BusinessResult childBusinessResult = childView.CurrentBusinessResult;
                        if (childBusinessResult != null)
                        {
                            var fixedBusinessResult = new BusinessResult();

                            // For a UI module, the child's entity result is placed at the top
                            // level and replaces the current result rather than merging into it.
                            if (this is IUIModule)
                            {
                                fixedBusinessResult.EntitiesRef[childView.Entity] =
                                    childBusinessResult.EntitiesRef[childView.Entity];

                                if (fixedBusinessResult.HasViolations())
                                {
                                    _currentBusinessResult = fixedBusinessResult;
                                }
                            }
                            else
                            {
                                fixedBusinessResult.EntitiesRef[this.Entity].PropertiesRef[child.OwnerPropertyName].EntityChildRef[childView.Entity] =
                                    childBusinessResult.EntitiesRef[childView.Entity];

                                // An empty result is created even when the merged part has no
                                // violations, so after any child result has been collected, the
                                // return value is never null.
                                if (_currentBusinessResult == null)
                                {
                                    _currentBusinessResult = new BusinessResult();
                                }

                                if (fixedBusinessResult.HasViolations())
                                {
                                    _currentBusinessResult.Merge(fixedBusinessResult);
                                }
                            }

                            childView.CurrentBusinessResult = null;
                        }
                    }
                    else
                    {
                        // List case
                        for (int j = 0; j < child.ChildrenCount; j++)
                        {
                            OwnedBindableObjectBase listChild = child.GetChildren(j);
                            IViewBaseInternal listChildView = listChild as IViewBaseInternal;
                            if (listChildView != null)
                            {
                                BusinessResult listChildBusinessResult = listChildView.CurrentBusinessResult;
                                if (listChildBusinessResult != null)
                                {
                                    var fixedBusinessResult = new BusinessResult();

                                    fixedBusinessResult.EntitiesRef[this.Entity].PropertiesRef[
                                        listChild.Owner.OwnerPropertyName].
                                        EntityChildRef[listChildView.Entity] =
                                        listChildBusinessResult.EntitiesRef[listChildView.Entity];

                                    if (_currentBusinessResult == null)
                                    {
                                        _currentBusinessResult = new BusinessResult();
                                    }

                                    if (fixedBusinessResult.HasViolations())
                                    {
                                        _currentBusinessResult.Merge(fixedBusinessResult);
                                    }

                                    listChildView.CurrentBusinessResult = null;
                                }
                            }
                        }
                    }
                }
            }

            return _currentBusinessResult;
        }

        BusinessResult IViewBaseInternal.CurrentBusinessResult
        {
            get
            {
                return GetCurrentBusinessResult();
            }
            set
            {
                _currentBusinessResult = value;
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static bool TestEntityKey
        {
            get { return _testEntityKey; }
            set { _testEntityKey = value; }
        }

        /// <summary>
        /// Shared by every view of the same TEntity, because static fields are per closed generic
        /// type.
        /// </summary>
        private static bool _testEntityKey = true;

        #region Friendly interface for business result session and behavior

        /// <summary>
        /// Check whether the the business result is valid and throw business violation ( display them).
        /// </summary>
        /// <param name="businessResult">The business result to check.</param>
        /// <returns><see langword="true" />, if the system succeed (no violation to show). Otherwise, <see langword="false" />.</returns>
        /// <remarks>
        /// In a session of business result mode, it's the last business result validation that is displayed.
        /// </remarks>
        public bool CheckBusinessResult(BusinessResult businessResult)
        {
            // Display is deferred only when no deferral is pending yet, the view is not
            // initialized, the override allows it, and the result has violations.
            if (this.CanDeferDisplayViolations(businessResult))
            {
                BusinessResultSession.LockDeferDisplayViolations(this);
            }

            // Within a session, the session records the result. It is shown when the last
            // EndBusinessResultSession runs.
            if (this.IsBusinessResultSession)
            {
                // ReSharper disable once TailRecursiveCall
                return BusinessResultSession.CheckBusinessResult(businessResult);
            }

            // Throw the violations if exist.
            this.ThrowBusinessResult(businessResult);
            // A null result reaches this line and throws, because ThrowBusinessResult accepts null
            // but IsSuccess is then read.
            return businessResult.IsSuccess;
        }

        private bool CanDeferDisplayViolations(BusinessResult businessResult)
        {
            return !BusinessResultSession.NeedDeferDisplayViolations && !this.IsInitialized && this.AuthorizedDeferDisplayViolations() && businessResult.HasViolations();
        }

        /// <summary>
        /// Gets a value indicating whether managed deferred display of violations.
        /// </summary>
        public virtual bool AuthorizedDeferDisplayViolations()
        {
            // Default value
            return true;
        }

        /// <summary>
        /// Check whether the specfied path in this view is valid. Otherwise an <see cref="BusinessResult">expressive business error</see> is thrown (aggregate internal business results).
        /// </summary>
        /// <typeparam name="TPropertyType"></typeparam>
        /// <param name="path">Property's path to check.</param>
        /// <param name="errorKind">Kind of predefined violation.</param>
        /// <param name="messageId">Violation message's unique identifier.</param>
        /// <param name="messageArgs">List of messages'parameters</param>
        public void CheckBusinessError<TPropertyType>(System.Linq.Expressions.Expression<Func<TPropertyType>> path, int errorKind, string messageId, params object[] messageArgs)
        {
            BusinessResult br = new BusinessResult();
            br.AddError(path, errorKind, messageId, messageArgs);
            this.CheckBusinessResult(br);
        }

        /// <summary>
        /// Check whether the specfied path in this view is valid. Otherwise an <see cref="BusinessResult">expressive business error</see> is thrown (aggregate internal business results).
        /// </summary>
        /// <typeparam name="TPropertyType"></typeparam>
        /// <param name="path">Property's path to check.</param>
        /// <param name="errorKind">Kind of predefined violation.</param>
        /// <param name="rt">Resource type of business error (dynamic or static).</param>
        /// <param name="messageId">Violation message's unique identifier.</param>
        /// <param name="messageArgs">List of messages'parameters</param>
        public void CheckBusinessError<TPropertyType>(System.Linq.Expressions.Expression<Func<TPropertyType>> path, int errorKind, ResourceTypes rt, string messageId, params object[] messageArgs)
        {
            BusinessResult br = new BusinessResult();
            br.AddError(path, errorKind, rt, messageId, messageArgs);
            this.CheckBusinessResult(br);
        }

        /// <summary>
        /// <see cref="CheckBusinessError{TPropertyType}(System.Linq.Expressions.Expression{Func{TPropertyType}},int,string,object[])">See extensive documentation</see>
        /// </summary>
        /// <param name="errorKind">Kind of predefined violation.</param>
        /// <param name="messageId">Violation message's unique identifier.</param>
        /// <param name="messageArgs">List of messages'parameters</param>
        public void CheckBusinessError(int errorKind, string messageId, params object[] messageArgs)
        {
            BusinessResult br = new BusinessResult();
            br.AddError(errorKind, messageId, messageArgs);
            this.CheckBusinessResult(br);
        }

        /// <summary>
        /// <see cref="CheckBusinessError{TPropertyType}(System.Linq.Expressions.Expression{Func{TPropertyType}},int,Lanlavik.Data.Internal.ResourceTypes,string,object[])">See extensive documentation</see>
        /// </summary>
        /// <param name="errorKind">Kind of predefined violation.</param>
        /// <param name="messageId">Violation message's unique identifier.</param>
        /// <param name="messageArgs">List of messages'parameters</param>
        /// <param name="rt">Resource type of business error (dynamic or static).</param>
        public void CheckBusinessError(int errorKind, ResourceTypes rt, string messageId, params object[] messageArgs)
        {
            BusinessResult br = new BusinessResult();
            br.AddError(errorKind, rt, messageId, messageArgs);
            this.CheckBusinessResult(br);
        }

        /// <summary>
        /// Check whether the specfied path in this view is valid. Otherwise an <see cref="BusinessResult">expressive business warning</see> is thrown (aggregate internal business results).
        /// </summary>
        /// <typeparam name="TPropertyType"></typeparam>
        /// <param name="path">Property's path to check.</param>
        /// <param name="errorKind">Kind of predefined violation.</param>
        /// <param name="messageId">Violation message's unique identifier.</param>
        /// <param name="messageArgs">List of messages'parameters</param>
        public void CheckBusinessWarning<TPropertyType>(System.Linq.Expressions.Expression<Func<TPropertyType>> path, int errorKind, string messageId, params object[] messageArgs)
        {
            BusinessResult br = new BusinessResult();
            br.AddWarning(path, errorKind, messageId, messageArgs);
            this.CheckBusinessResult(br);
        }

        /// <summary>
        /// Check whether the specfied path in this view is valid. Otherwise an <see cref="BusinessResult">expressive business warning</see> is thrown (aggregate internal business results).
        /// </summary>
        /// <typeparam name="TPropertyType"></typeparam>
        /// <param name="path">Property's path to check.</param>
        /// <param name="errorKind">Kind of predefined violation.</param>
        /// <param name="rt">Resource type of business error (dynamic or static).</param>
        /// <param name="messageId">Violation message's unique identifier.</param>
        /// <param name="messageArgs">List of messages'parameters</param>
        public void CheckBusinessWarning<TPropertyType>(System.Linq.Expressions.Expression<Func<TPropertyType>> path, int errorKind, ResourceTypes rt, string messageId, params object[] messageArgs)
        {
            BusinessResult br = new BusinessResult();
            br.AddWarning(path, errorKind, rt, messageId, messageArgs);
            this.CheckBusinessResult(br);
        }

        /// <summary>
        /// <see cref="CheckBusinessWarning{TPropertyType}(System.Linq.Expressions.Expression{Func{TPropertyType}},int,string,object[])">See extensive documentation</see>
        /// </summary>
        /// <param name="errorKind">Kind of predefined violation.</param>
        /// <param name="messageId">Violation message's unique identifier.</param>
        /// <param name="messageArgs">List of messages'parameters</param>
        public void CheckBusinessWarning(int errorKind, string messageId, params object[] messageArgs)
        {
            BusinessResult br = new BusinessResult();
            br.AddWarning(errorKind, messageId, messageArgs);
            this.CheckBusinessResult(br);
        }

        /// <summary>
        /// <see cref="CheckBusinessWarning{TPropertyType}(System.Linq.Expressions.Expression{Func{TPropertyType}},int,Lanlavik.Data.Internal.ResourceTypes,string,object[])">See extensive documentation</see>
        /// </summary>
        /// <param name="errorKind">Kind of predefined violation.</param>
        /// <param name="messageId">Violation message's unique identifier.</param>
        /// <param name="messageArgs">List of messages'parameters</param>
        /// <param name="rt">Resource type of business error (dynamic or static).</param>
        public void CheckBusinessWarning(int errorKind, ResourceTypes rt, string messageId, params object[] messageArgs)
        {
            BusinessResult br = new BusinessResult();
            br.AddWarning(errorKind, rt, messageId, messageArgs);
            this.CheckBusinessResult(br);
        }

        private bool _needDisplayViolationNotManagedVisually;

        /// <summary>
        /// Gets or sets a value indicating whether need to display the violations.
        /// </summary>
        internal bool NeedDisplayViolationNotManagedVisually
        {
            get { return _needDisplayViolationNotManagedVisually; }

            set
            {
                if (_needDisplayViolationNotManagedVisually != value)
                {
                    _needDisplayViolationNotManagedVisually = value;

                    // Only setting the flag to true is passed up to the highest parent, so the
                    // root knows a display is due. Resetting it to false stays local.
                    if (value && this.ParentHighest != null)
                    {
                        ((IViewBaseInternal) this.ParentHighest).NeedDisplayViolationNotManagedVisually = true;
                    }
                }
            }
        }

        bool IViewBaseInternal.NeedDisplayViolationNotManagedVisually
        {
            get { return this.NeedDisplayViolationNotManagedVisually; }
            set { this.NeedDisplayViolationNotManagedVisually = value; }
        }

        /// <summary>
        /// Check whether a business result is valid. Otherwise throw an exception about the business error.
        /// </summary>
        /// <param name="businessResult">The business result to validate.</param>
        /// <returns><see langword="true"/> if the business result has succeed (no violation found). Otherwise, <see langword="false"/>.</returns>
        bool IBusinessResultContext.CheckBusinessResultsPending(BusinessResult businessResult)
        {
            this.ThrowBusinessResult(businessResult);
            return businessResult.IsSuccess;
        }

        #endregion Friendly interface for business result session and behavior

        /// <summary>
        /// BeforeSetOwner.
        /// </summary>
        internal override void BeforeSetOwner(OwnedBindableObjectBase newOwner)
        {
            base.BeforeSetOwner(newOwner);

            if (newOwner == null)
            {
                for (int i = 0, count = this._brSessionCounting; i < count; i++)
                {
                    this.EndBusinessResultSession();
                }
            }
        }

        void IBusinessResultContext.BeginBusinessResultSession()
        {
            this.BeginBusinessResultSession();
        }

        /// <summary>
        /// Call at the beginning of the session business result mode (exposing mode only)
        /// </summary>
        internal virtual void BeginBusinessResultSession()
        {
            _brSessionCounting++;
        }

        void IBusinessResultContext.EndBusinessResultSession()
        {
            this.EndBusinessResultSession();
        }

        /// <summary>
        /// Call at the end of the business result session mode (exposing mode only). 
        /// </summary>
        internal virtual void EndBusinessResultSession()
        {
            _brSessionCounting--;
            // Only the End that matches the outermost Begin shows the collected violations and
            // clears the flag. The _inEndBusinessResultSession guard is reset in finally.
            if (_brSessionCounting == 0)
            {
                _inEndBusinessResultSession = true;
                try
                {
                    this.DisplayViolationNotManagedVisually();
                    this.NeedDisplayViolationNotManagedVisually = false;
                }
                finally
                {
                    _inEndBusinessResultSession = false;
                }
            }
        }

        internal virtual bool IsBusinessResultSession
        {
            get { return _brSessionCounting > 0; }
        }

        bool IBusinessResultContext.IsBusinessResultSession
        {
            get { return this.IsBusinessResultSession; }
        }

        private int _brSessionCounting;
        private bool _inEndBusinessResultSession;

        internal virtual void ThrowBusinessResultInternal(BusinessResult br)
        {
            this._currentBusinessResult = br;

            // A null result or one without violations is still stored as the current result, so it
            // replaces any earlier one, but nothing is added to Violations or dispatched to child
            // views.
            if (br != null && br.HasViolations())
            {
                // Applying violations is bracketed by Begin/EndApplyViolations. The finally block
                // closes the bracket even if dispatching throws, so the validation manager never
                // stays open.
                ValidationManager.BeginApplyViolations();

                try
                {
                    // If the BusinessResult is managed, test if the current entity and entity children accept Business validation of messages.
                    //  Request the display of messages that can not be managed visually (validation of the view or a session of hand off).
                    if (this.IsBusinessResultSession)
                    {
                        // Inside a business result session, display waits for the session to
                        // close. This flag records that something must be shown then. Its setter
                        // also raises the flag on the highest parent.
                        this.NeedDisplayViolationNotManagedVisually = true;
                    }

                    foreach (BusinessViolation v in br.Violations)
                    {
                        this.Violations.Add(v);
                    }

                    // Violations tied to the root entity ref go to this view. Entity refs found
                    // deeper are routed to the matching child views by walking the child tree.
                    this.DispatchViolationsFromEntityRef(br.EntitiesRef, this);
                }
                finally
                {
                    ValidationManager.EndApplyViolations();
                }
            }
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private void DispatchViolationsFromEntityRef(EntityRefCollection entityRefs, OwnedBindableObjectBase view)
        {
            // Each entity ref is matched to a view in the tree. If no view matches, only the
            // errors the entity ref reports are added to this view, so they can still be shown
            // globally.
            foreach (EntityRef entityRef in entityRefs)
            {
                OwnedBindableObjectBase childView = GetViewFromEntityRef(entityRef, view);

                IViewBaseInternal childViewInternal = childView as IViewBaseInternal;
                if (childViewInternal != null)
                {
                    // Complete the list with the violations of the other managed entities.
                    foreach (BusinessViolation violation in entityRef.Violations)
                    {
                        childViewInternal.Violations.Add(violation);
                    }

                    foreach (PropertyRef property in entityRef.PropertiesRef)
                    {
                        // A property ref with no child entity refs carries violations for a field
                        // of this view. Otherwise the refs under it are dispatched into the view
                        // reached through that property.
                        if (property.EntityChildRef.Count == 0)
                        {
                            // Indexing PropertiesViolations by a property ref gives that
                            // property's collection. Its count decides whether a refresh and list
                            // feedback are needed.
                            int nbViolation = childViewInternal.PropertiesViolations[property].Count;
                            // The property the user is currently editing by hand is skipped. Only
                            // properties that have at least one violation get a delayed change
                            // notification, so their bound controls refresh.
                            if (nbViolation > 0 && !Equals(childViewInternal.PropertyChangingByVisual, property.PropertyName))
                            {
                                Debug.Assert(property.PropertyName != string.Empty, @"Value can't be empty.");
                                DelayedPropertyChangedHelper.AddDelayedPropertyChanged(property.PropertyName, childViewInternal);
                                BusinessViolationCollection viewPropertyViolationCollection = childViewInternal.PropertiesViolations[property];

                                // To manage the feedback on the elements of the list
                                if (!childViewInternal.PropertiesViolations[viewPropertyViolationCollection] && childViewInternal.Owner is IListView)
                                {
                                    IViewBaseInternal viewTechnical;
                                    TechnicalViolationOnListViewChildren viewTechnicalViolationOnListViewChildren = ValidationManager.GetAssociatedTechnicalViolationOnListView(childView, out viewTechnical);
                                    // The first item in violation creates the technical violation
                                    // and throws it on the owning view. Later items are added to
                                    // the existing one, so the list gets only one.
                                    if (viewTechnicalViolationOnListViewChildren == null)
                                    {
                                        BusinessResult technicalBusinessResult = new BusinessResult();
                                        technicalBusinessResult.EntitiesRef[viewTechnical.Entity].PropertiesRef[childViewInternal.OwnerPropertyName].Violations.Add(new TechnicalViolationOnListViewChildren(childView, property.PropertyName));
                                        viewTechnical.ThrowBusinessResultInternal(technicalBusinessResult);
                                    }
                                    else
                                    {
                                        viewTechnicalViolationOnListViewChildren.AddChildrenInViolation(childView, property.PropertyName);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // GetViewFromPropertyRef may return null. GetViewFromEntityRef then
                            // returns null as well, and the nested refs fall back to the global
                            // error path.
                            OwnedBindableObjectBase childViewProperty = GetViewFromPropertyRef(property, childView);
                            DispatchViolationsFromEntityRef(property.EntityChildRef, childViewProperty);
                        }
                    }
                }
                else
                {
                    BusinessViolationCollection globalViolationsList = entityRef.Errors();
                    if (globalViolationsList != null)
                    {
                        foreach (BusinessViolation error in globalViolationsList)
                        {
                            this.Violations.Add(error);
                        }
                    }
                }
            }
        }

        internal override bool CanDeferRaisePropertyChanged
        {
            get { return base.CanDeferRaisePropertyChanged && !this.ForceCanRaiseProperty; }
        }

        /// <summary>
        /// This is a depth-first search. Containers that are not views, such as lists, are searched
        /// through. A child view is matched only when it is not deleted. A child view that does not
        /// match is not searched further down.
        /// </summary>
        private static OwnedBindableObjectBase GetViewFromEntityRef(EntityRef entityRef, OwnedBindableObjectBase parentView)
        {
            if (parentView == null)
            {
                return null;
            }

            IViewBaseInternal parentIViewBaseInternal = parentView as IViewBaseInternal;
            // The parent view itself is tested first, so a ref to the root entity resolves to the
            // root without walking its children.
            if (parentIViewBaseInternal != null && MatchToUpToDateEntity(entityRef, parentIViewBaseInternal))
            {
                return parentView;
            }

            for (int i = 0; i < parentView.ChildrenCount; i++)
            {
                OwnedBindableObjectBase childView = parentView.GetChildren(i);
                IViewBaseInternal childIViewBaseInternal = childView as IViewBaseInternal;
                if (childIViewBaseInternal == null)
                {
                    childView = GetViewFromEntityRef(entityRef, childView);
                    if (childView != null)
                    {
                        return childView;
                    }
                }
                else if (!childIViewBaseInternal.IsDeleted && MatchToUpToDateEntity(entityRef, childIViewBaseInternal))
                {
                    return childView;
                }
            }

            return null;
        }

        /// <summary>
        /// The entity being updated is also tried, so violations returned for an entity that is
        /// still being saved still reach the view that shows it.
        /// </summary>
        private static bool MatchToUpToDateEntity(EntityRef entityRef, IViewBaseInternal view)
        {
            if (entityRef.IdEntity.Match(view.Entity))
            {
                return true;
            }

            return entityRef.IdEntity.Match(view.UpdatingEntity);
        }

        private static OwnedBindableObjectBase GetViewFromPropertyRef(PropertyRef propertyRef, OwnedBindableObjectBase view)
        {
            if (view == null)
            {
                return null;
            }

            OwnedBindableObjectBase childView = PropertyUtils.GetSourceValue(view, propertyRef.PropertyName) as OwnedBindableObjectBase;
            return childView;
        }

        void IViewBaseInternal.DisplayViolationNotManagedVisually()
        {
            this.DisplayViolationNotManagedVisually();
        }

        void IViewBaseInternal.DisplayViolationNotManagedVisuallyOnly()
        {
            this.DisplayViolationNotManagedVisually();
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private void DisplayViolationNotManagedVisually()
        {
            // When a session is closing and nothing was flagged for display during it, the dialog
            // is skipped.
            if (_inEndBusinessResultSession && !this.NeedDisplayViolationNotManagedVisually)
            {
                return;
            }

            // While a session or an aggregate (counted here or on an owner view) is open, display
            // waits. The matching End call shows the dialog once all nesting has closed.
            if (this.IsBusinessResultSession || this.IsInAggregateBusinessResultMode())
            {
                return;
            }

            if (BusinessResultSession.NeedDeferDisplayViolations)
            {
                // Not show if there is a deferred
                return;
            }

            // Not recursive
            if (BusinessResultSession.DisplayViolationNotManagedVisuallyStateActive)
            {
                return;
            }

            BusinessResultSession.DisplayViolationNotManagedVisuallyStateActive = true;

            try
            {
                // Let a chance to override the behavior of the aggregated business results
                if (!this.BeforeDisplayViolationNotManagedVisually())
                {
                    return;
                }

                int countMessage = 0;

                int countViolationWarning = 0;
                int countViolationError = 0;
                bool hasManagedViolation = false;
                // Messages are capped at MaxNumberViolationsToDisplay, but the error and warning
                // counts keep counting every violation. For example, 14 violations give 10 lines
                // and a count of 14.
                string violationStr = ((IViewBaseInternal)this).GetViolationNotManagedVisually(ref countMessage, MaxNumberViolationsToDisplay, ref countViolationError, ref countViolationWarning, ref hasManagedViolation);

                StringBuilder stringBuilder = new StringBuilder();
                string messageNumberViolation = string.Empty;

                if (countMessage > 0)
                {
                    int countCumul = countViolationError + countViolationWarning;
                    // With exactly one violation, the leading "- " bullet (2 characters) is
                    // removed, so the dialog shows a plain sentence.
                    if (countCumul == 1)
                    {
                        // Delete tiret "- "
                        violationStr = violationStr.Remove(0, 2);
                    }
                    else if (countCumul > MaxNumberViolationsToDisplay)
                    {
                        messageNumberViolation = Lanlavik.FrameworkResources.Instance.GetString("InputDataFrameworkErrors.BusinessResultNumberViolation", countCumul);
                    }
                }

                if (!String.IsNullOrEmpty(messageNumberViolation))
                {
                    StringHelper.AppendMessage(stringBuilder, messageNumberViolation);
                    stringBuilder.AppendLine();
                }

                if (!String.IsNullOrEmpty(violationStr))
                {
                    StringHelper.AppendMessage(stringBuilder, violationStr);
                }

                string message = stringBuilder.ToString();
                if (!String.IsNullOrEmpty(message))
                {
                    // Display of business rules can not be managed visually
                    this.DisplayViolationNotManagedVisually(message, countViolationWarning, countViolationError);
                }
            }
            finally
            {
                BusinessResultSession.DisplayViolationNotManagedVisuallyStateActive = false;
            }
        }

        /// <summary>
        /// Errors take precedence: a single error among warnings shows the error dialog. When both
        /// counts are 0 nothing is shown, even when a message exists.
        /// </summary>
        internal virtual void DisplayViolationNotManagedVisually(string message, int countViolationWarning, int countViolationError)
        {
            if (countViolationError > 0)
            {
                DialogBox.ErrorDispatched(message);
            }
            else if (countViolationWarning > 0)
            {
                DialogBox.Warning(message);
            }
        }

        internal virtual bool BeforeDisplayViolationNotManagedVisually()
        {
            // Move the focus to associated control
            return ValidationManager.SetFocusOnComponentInViolation(false);
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        string IViewBaseInternal.GetViolationNotManagedVisually(ref int countMessage, int maxMessage, ref int countViolationError, ref int countViolationWarning, ref bool hasManagedViolation)
        {
            // This walks the whole tree: first the view's own violations, then property violations
            // not managed visually, then child views and the items of child lists. All levels
            // share countMessage, so the cap applies to the whole tree.
            StringBuilder sb = new StringBuilder();

            // Accumulate the messages of violating the entity.
            foreach (BusinessViolation violation in Violations)
            {
                StringBuilder messageBuilder = new StringBuilder();
                messageBuilder.Append("- ");
                // Only the Warning and Error levels are supported. Any other level throws
                // NotImplementedException, which stops the dialog from being built.
                switch (violation.Level)
                {
                    case BusinessViolationLevel.Warning:
                        countViolationWarning++;
                        break;

                    case BusinessViolationLevel.Error:
                        countViolationError++;
                        break;

                    default:
                        throw new NotImplementedException();
                }

                messageBuilder.Append(violation.Message);
                string message = messageBuilder.ToString();
                BuildMessageWithMaxMessage(ref sb, message, ref countMessage, maxMessage);
            }

            IList<BusinessViolation> violations = this.PropertiesViolations.GetViolationNotManagedVisually(ref hasManagedViolation);

            foreach (BusinessViolation violation in violations)
            {
                // Violations covered by a technical list violation, and technical violations
                // themselves, are left out of the text, because a control already shows them.
                if (!ValidationManager.IsManagedByTechnicalBusinessViolationNotManagedVisually(this, violation, ref hasManagedViolation))
                {
                    if (!(violation is TechnicalViolation))
                    {
                        StringBuilder messageBuilder = new StringBuilder();
                        messageBuilder.Append("- ");
                        switch (violation.Level)
                        {
                            case BusinessViolationLevel.Warning:
                                countViolationWarning++;
                                break;

                            case BusinessViolationLevel.Error:
                                countViolationError++;
                                break;

                            default:
                                throw new NotImplementedException();
                        }
                        messageBuilder.Append(violation.Message);
                        string message = messageBuilder.ToString();

                        BuildMessageWithMaxMessage(ref sb, message, ref countMessage, maxMessage);
                    }
                }
            }

            for (int i = 0; i < this.ChildrenCount; i++)
            {
                OwnedEditableObjectBase childOwned = this.GetChildren(i);
                IViewBaseInternal viewChild = childOwned as IViewBaseInternal;
                if (viewChild != null)
                {
                    string message = viewChild.GetViolationNotManagedVisually(ref countMessage, maxMessage, ref countViolationError, ref countViolationWarning, ref hasManagedViolation);
                    if (!String.IsNullOrEmpty(message))
                    {
                        StringHelper.AppendMessage(sb, message);
                    }
                }
                else if (childOwned != null)
                {
                    for (int j = 0; j < childOwned.ChildrenCount; j++)
                    {
                        IViewBaseInternal listChild = childOwned.GetChildren(j) as IViewBaseInternal;
                        if (listChild != null)
                        {
                            string message = listChild.GetViolationNotManagedVisually(ref countMessage, maxMessage, ref countViolationError, ref countViolationWarning, ref hasManagedViolation);
                            if (!String.IsNullOrEmpty(message))
                            {
                                StringHelper.AppendMessage(sb, message);
                            }
                        }
                    }
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Returns true only on the call that reaches the cap. Messages after the cap are dropped
        /// but still counted by the caller. With maxMessage 10 and countMessage 9, the message is
        /// appended and true is returned. With countMessage 10, nothing is appended and false is
        /// returned.
        /// </summary>
        private static bool BuildMessageWithMaxMessage(ref StringBuilder stringBuilder, string message, ref int countMessage, int maxMessage)
        {
            bool returnValue = false;

            if (countMessage < maxMessage)
            {
                StringHelper.AppendMessage(stringBuilder, message);
                countMessage = countMessage + 1;
                if (countMessage == maxMessage)
                {
                    returnValue = true;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Clear the business result.
        /// </summary>
        public void ClearBusinessResult()
        {
            this.ClearBusinessResultInternal(true);
        }

        void IViewBaseInternal.ClearBusinessResult(bool needRaisePropertiesChanged)
        {
            this.ClearBusinessResultInternal(needRaisePropertiesChanged);
        }

        /// <summary>
        /// Child views are cleared first. List items are cleared from last to first. Then this
        /// view's own violations are cleared, and finally change notifications are raised for every
        /// property that had a violation, so their error templates disappear.
        /// </summary>
        internal void ClearBusinessResultInternal(bool needRaisePropertiesChanged)
        {
            for (int i = 0; i < this.ChildrenCount; i++)
            {
                OwnedBindableObjectBase child = this.GetChildren(i);
                if (child != null)
                {
                    IViewBaseInternal childViewBaseInternal = child as IViewBaseInternal;
                    if (childViewBaseInternal != null)
                    {
                        childViewBaseInternal.ClearBusinessResult();
                    }
                    else
                    {
                        if (child.ChildrenCount > 0)
                        {
                            // List Case
                            for (int j = child.ChildrenCount - 1; j >= 0; j--)
                            {
                                IViewBaseInternal childViewBaseInternaln = child.GetChildren(j) as IViewBaseInternal;
                                Debug.Assert(childViewBaseInternaln != null, "childViewBaseInternaln != null");
                                childViewBaseInternaln.ClearBusinessResult(needRaisePropertiesChanged);
                            }
                        }
                    }
                }
            }

            if (this.Violations != null)
            {
                this.Violations.Clear();
            }

            // The full properties-changed notification is raised only when the caller asked for it
            // and there was at least one property violation. This avoids a needless refresh of
            // every binding.
            needRaisePropertiesChanged = needRaisePropertiesChanged && this.PropertiesViolations.Count > 0;
            // ForceCanRaiseProperty makes CanRaiseProperty true and CanDeferRaisePropertyChanged
            // false during the clear. The notifications below are therefore raised at once, never
            // deferred. The finally block resets the flag.
            this.ForceCanRaiseProperty = true;

            try
            {
                // ReSharper disable once ConditionIsAlwaysTrueOrFalse
                if (this.PropertiesViolations != null)
                {
                    // The property names are collected before Clear, because the violations hold
                    // the names. A property with several violations is notified several times.
                    List<string> propertyNameWithOnes = new List<string>();
                    foreach (KeyValuePair<BusinessViolationCollection, bool> keyValue in this.PropertiesViolations)
                    {
                        for (int i = keyValue.Key.Count - 1; i >= 0; i--)
                        {
                            propertyNameWithOnes.Add(keyValue.Key[i].PropertyName);
                        }
                    }

                    this.PropertiesViolations.Clear();

                    foreach (string propertyName in propertyNameWithOnes)
                    {
                        this.RaisePropertyChanged(propertyName);
                    }
                }

                if (needRaisePropertiesChanged)
                {
                    this.RaisePropertiesChanged();
                }

                ValidationManager.CleanTechnicalViolationIfNecesssary(this, needRaisePropertiesChanged);
            }
            finally
            {
                this.ForceCanRaiseProperty = false;
            }
        }

        private bool ForceCanRaiseProperty
        {
            get { return this._forceCanRaiseProperty; }
            set { this._forceCanRaiseProperty = value; }
        }

        bool IViewBaseInternal.ForceCanRaiseProperty
        {
            get { return this.ForceCanRaiseProperty; }
            set { this.ForceCanRaiseProperty = value; }
        }

        private bool _forceCanRaiseProperty;

        [NotifyPropertyChangedOptions(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override bool CanRaiseProperty
        {
            get
            {
                if (this.ForceCanRaiseProperty)
                {
                    return true;
                }

                return base.CanRaiseProperty;
            }
        }

        /// <summary>
        /// Find if the view includes property errors memorized
        /// </summary>
        /// <param name="errorLevel">Level of the error to find.</param>
        /// <returns>True if the view include Violation</returns>
        public bool HasPropertiesViolation(BusinessViolationLevel errorLevel)
        {
            //Search in the current view
            foreach (KeyValuePair<BusinessViolationCollection, bool> keyValue in this.PropertiesViolations)
            {
                // Technical list-child violations are not counted, so a list flag alone does not
                // report an error. The search goes into child views and the items of list
                // children.
                foreach (BusinessViolation businessViolation in keyValue.Key)
                {
                    if (businessViolation.Level == errorLevel)
                    {
                        if (!(businessViolation is TechnicalViolationOnListViewChildren))
                        {
                            return true;
                        }
                    }
                }
            }

            // Search in the children.
            for (int i = 0; i < this.ChildrenCount; i++)
            {
                OwnedEditableObjectBase child = this.GetChildren(i);
                IViewBaseInternal childView = this.GetChildren(i) as IViewBaseInternal;
                if (childView != null)
                {
                    bool found = childView.HasPropertiesViolation(errorLevel);
                    if (found)
                    {
                        return true;
                    }
                }
                else
                {
                    // Collection
                    IList childList = child as IList;
                    if (childList != null)
                    {
                        for (int j = 0; j < childList.Count; j++)
                        {
                            IViewBaseInternal childListView = childList[j] as IViewBaseInternal;
                            if (childListView != null)
                            {
                                bool found = childListView.HasPropertiesViolation(errorLevel);
                                if (found)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Finds if the view includes Memorized errors
        /// </summary>
        /// <param name="errorLevel">Level of error to search.</param>
        /// <returns>True if the view includes a violation.</returns>
        public bool HasViolation(BusinessViolationLevel errorLevel)
        {
            // search in the current view
            foreach (BusinessViolation violation in this.Violations)
            {
                // As with property violations, technical list-child violations are ignored, and
                // the first match in this view or any descendant returns true.
                if (violation.Level == errorLevel)
                {
                    if (!(violation is TechnicalViolationOnListViewChildren))
                    {
                        return true;
                    }
                }
            }

            // Search in the children.
            for (int i = 0; i < this.ChildrenCount; i++)
            {
                OwnedEditableObjectBase child = this.GetChildren(i);
                IViewBaseInternal childView = this.GetChildren(i) as IViewBaseInternal;
                if (childView != null)
                {
                    bool found = childView.HasViolation(errorLevel);
                    if (found)
                    {
                        return true;
                    }
                }
                else
                {
                    // Collection
                    IList childList = child as IList;
                    if (childList != null)
                    {
                        for (int j = 0; j < childList.Count; j++)
                        {
                            IViewBaseInternal childListView = childList[j] as IViewBaseInternal;
                            if (childListView != null)
                            {
                                bool found = childListView.HasViolation(errorLevel);
                                if (found)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }

            return false;
        }

        string IViewBaseInternal.ViolationsErrorMessage
        {
            get
            {
                int countMessage = 0;
                string message = ((IViewBaseInternal)this).GetViolationsErrorMessage(ref countMessage, MaxNumberViolationsToDisplay);

                return message;
            }
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        string IViewBaseInternal.GetViolationsErrorMessage(ref int countMessage, int maxMessage)
        {
            StringBuilder sb = new StringBuilder();

            // Accumulate messages from entity violation
            foreach (BusinessViolation violation in Violations)
            {
                if (violation.Level == BusinessViolationLevel.Error)
                {
                    // GetViolationsErrorMessage stops this view's own loop when the cap is
                    // reached. Child views still run, but BuildMessageWithMaxMessage adds nothing
                    // once countMessage reaches maxMessage.
                    if (BuildMessageWithMaxMessage(ref sb, violation.Message, ref countMessage, maxMessage))
                    {
                        return sb.ToString();
                    }
                }
            }

            for (int i = 0; i < this.ChildrenCount; i++)
            {
                OwnedEditableObjectBase child = this.GetChildren(i);
                IViewBaseInternal childView = child as IViewBaseInternal;
                if (childView != null)
                {
                    string message = childView.GetViolationsErrorMessage(ref countMessage, maxMessage);

                    if (!String.IsNullOrEmpty(message))
                    {
                        StringHelper.AppendMessage(sb, message);
                    }
                }
                else
                {
                    // Collection
                    IList childList = child as IList;
                    if (childList != null)
                    {
                        for (int j = 0; j < childList.Count; j++)
                        {
                            IViewBaseInternal childListView = childList[j] as IViewBaseInternal;
                            if (childListView != null)
                            {
                                string message = childListView.GetViolationsErrorMessage(ref countMessage, maxMessage);
                                if (!String.IsNullOrEmpty(message))
                                {
                                    StringHelper.AppendMessage(sb, message);
                                }
                            }
                        }
                    }
                }
            }

            return sb.ToString();
        }

        string IViewBaseInternal.PropertyChangingByVisual
        {
            get { return this.PropertyChangingByVisual; }

            set { this.PropertyChangingByVisual = value; }
        }

        internal string PropertyChangingByVisual
        {
            get { return this._propertyChangingByVisual; }

            set { this._propertyChangingByVisual = value; }
        }

        private string _propertyChangingByVisual;

        void IViewBaseInternal.RaisePropertyChanged(string propertyName)
        {
            base.RaisePropertyChanged(propertyName);
        }

        bool IViewBaseInternal.IsInValidate
        {
            get
            {
                return _isInValidate;
            }
        }

        private bool _isInValidate;

        #endregion Implementation of IViewBaseInternal

        #region IDataErrorInfo Members

        /// <summary>
        /// Return Error from <see cref="Validatable{TEntity}.Violations"/>
        /// </summary>
        [NotifyPropertyChangedOptions(false)]
        public string Error
        {
            get
            {
                // Returns every entity-level violation message, errors and warnings alike, with no
                // cap.
                if (this.Violations == null)
                {
                    return null;
                }

                StringBuilder sb = new StringBuilder();
                foreach (BusinessViolation violation in Violations)
                {
                    StringHelper.AppendMessage(sb, violation.Message);
                }

                return sb.ToString();
            }
        }

        /// <summary>
        /// Return Error from <see cref="Validatable{TEntity}.PropertiesViolations"/> for property specified
        /// </summary>
        /// <param name="columnName">property's name.</param>
        [Browsable(false)]
        public string this[string columnName]
        {
            get
            {
                // A null collection for the column gives null, which WPF treats as no error. An
                // empty collection gives an empty string.
                if (this.PropertiesViolations[columnName] == null)
                {
                    return null;
                }

                StringBuilder sb = new StringBuilder();
                foreach (BusinessViolation violation in this.PropertiesViolations[columnName])
                {
                    StringHelper.AppendMessage(sb, violation.Message);
                }

                return sb.ToString();
            }
        }

        #endregion IDataErrorInfo Members

        /// <summary>
        /// <see cref="OwnedEditableObjectBase.IsMatchedView"/>
        /// </summary>
        protected override bool IsMatchedView(EntityKey entityKey)
        {
            // Views are matched by the key of their current entity.
            return entityKey.Match(this.Entity);
        }

        /// <summary>
        /// Find if a view is alive.
        /// </summary>
        /// <remarks>
        /// A view is alive if it's status is :
        ///  - View belongs to owner
        ///  - A view will be deleted but the view is life, for preparation of request to delete.
        /// </remarks>
        /// <see cref="ListView{TEntity}.ClearCancelEditInternal"/>
        [NotifyPropertyChangedOptions(false)]
        [SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
        public virtual bool IsAlive
        {
            get { throw new NotImplementedException(); }
        }

        #region EntryView Class

        /// <summary>
        /// Property that allows to manage ICommand relative to business logic.
        /// </summary>
        /// <typeparam name="TEntityView">View type to which ICommmand is associated.</typeparam>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible")]
        public class ViewCommandProperty<TEntityView> : ViewCommandProperty<TEntity, TEntityView> where TEntityView : ViewBase<TEntity>
        {
            /// <summary>
            /// <see cref="ViewCommandProperty{TEntity,TEntityView}.ViewCommandProperty(System.String,System.EventHandler{Lanlavik.Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs{TEntityView}},Lanlavik.Windows.Input.IExtendedInputGesture[])"/>
            /// </summary>
            public ViewCommandProperty(string commandName, EventHandler<ViewCommandExecutedEventArgs<TEntityView>> executeMethod, params IExtendedInputGesture[] inputGestures)
                : base(commandName, executeMethod, inputGestures)
            {
            }

            /// <summary>
            /// <see cref="ViewCommandProperty{TEntity,TEntityView}.ViewCommandProperty(System.String,System.EventHandler{Lanlavik.Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs{TEntityView}},System.EventHandler{Lanlavik.Windows.Data.PropertyDescription.ViewCommandCanExecuteEventArgs{TEntityView}},Lanlavik.Windows.Input.IExtendedInputGesture[])"/>
            /// </summary>
            public ViewCommandProperty(string commandName, EventHandler<ViewCommandExecutedEventArgs<TEntityView>> executeMethod, EventHandler<ViewCommandCanExecuteEventArgs<TEntityView>> canExecuteMethod, params IExtendedInputGesture[] inputGestures)
                : base(commandName, executeMethod, canExecuteMethod, inputGestures)
            {
            }

            /// <summary>
            /// <see cref="ViewCommandProperty{TEntity,TEntityView}.ViewCommandProperty(System.String,System.EventHandler{Lanlavik.Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs{TEntityView}},System.EventHandler{Lanlavik.Windows.Data.PropertyDescription.ViewCommandCanExecuteEventArgs{TEntityView}},Lanlavik.Windows.Input.CanExecuteTrigger,Lanlavik.Windows.Input.IExtendedInputGesture[])"/>
            /// </summary>
            public ViewCommandProperty(string commandName, EventHandler<ViewCommandExecutedEventArgs<TEntityView>> executeMethod, EventHandler<ViewCommandCanExecuteEventArgs<TEntityView>> canExecuteMethod, CanExecuteTrigger canExecuteTrigger, params IExtendedInputGesture[] inputGestures)
                : base(commandName, executeMethod, canExecuteMethod, canExecuteTrigger, inputGestures)
            {
            
            }
        }

        #region ViewValueProperty class

        /// <summary>
        /// Property that is managed in the view.
        /// </summary>
        /// <typeparam name="TEntityView">View type that manages porperty.</typeparam>
        /// <typeparam name="TPropertyValue">Value type of property.</typeparam>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible")]
        public class ViewValueProperty<TEntityView, TPropertyValue> : ViewValueProperty<TEntity, TEntityView, TPropertyValue>
            where TEntityView : ViewBase<TEntity>
        {
            /// <summary>
            /// <see cref="ViewValueProperty{TEntity,TEntityView,TPropertyValue}.ValuePropertyDescriptor(string)"/>
            /// </summary>
            public ViewValueProperty(string name)
                : base(name)
            {
            }

            /// <summary>
            /// <see cref="ViewValueProperty{TEntity,TEntityView,TPropertyValue}.ValuePropertyDescriptor(string, ViewPropertyOptions)"/>
            /// </summary>
            public ViewValueProperty(string name, ViewPropertyOptions viewPropertyOptions)
                : base(name, viewPropertyOptions)
            {
            }

            /// <summary>
            /// <see cref="ViewValueProperty{TEntity,TEntityView,TPropertyValue}.ValuePropertyDescriptor(string, TPropertyValue)"/>
            /// </summary>
            public ViewValueProperty(string name, TPropertyValue defaultValue)
                : base(name, defaultValue)
            {
            }

            /// <summary>
            /// <see cref="ViewValueProperty{TEntity,TEntityView,TPropertyValue}.ValuePropertyDescriptor(string, TPropertyValue, ViewPropertyOptions)"/>
            /// </summary>
            public ViewValueProperty(string name, TPropertyValue defaultValue, ViewPropertyOptions viewPropertyOptions)
                : base(name, defaultValue, viewPropertyOptions)
            {
            }

            /// <summary>
            /// <see cref="ViewValueProperty{TEntity,TEntityView,TPropertyValue}.ViewValueProperty(string, PropertyChangedHandler{TEntity,TEntityView,TPropertyValue})"/>
            /// </summary>
            public ViewValueProperty(string name, PropertyChangedHandler<TEntity, TEntityView, TPropertyValue> changedHandler)
                : base(name, changedHandler)
            {
            }
        }

        #endregion ViewValueProperty class

        /// <summary>
        /// Property that give access to the entity value on which the view is bounded. Changes are made directly on the entity.
        /// </summary>
        /// <typeparam name="TEntityView">View type that manages porperty.</typeparam>
        /// <typeparam name="TPropertyValue">Value type of property.</typeparam>
        /// <remarks>
        /// Modify the status of the entity and not get transmitted to other views.
        /// In controls, you must use <see cref="BindingBehavior"/> in order to respect one possible session in business result mode for attached properties.
        /// </remarks>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible")]
        public class EntityValueProperty<TEntityView, TPropertyValue> : EntityValueProperty<TEntity, TEntityView, TPropertyValue>
            where TEntityView : ViewBase<TEntity>
        {
            /// <summary>
            /// <see cref="EntityValueProperty{TEntity,TEntityView,TPropertyValue}.EntityValueProperty(string)"/>
            /// </summary>
            public EntityValueProperty(string name)
                : base(name)
            {
            }
        }

        /// <summary>
        /// Property for manipulating other views associated (1 - 1).
        /// </summary>
        /// <typeparam name="TEntityView">View type that manages porperty.</typeparam>
        /// <typeparam name="TPropertyValue">Entity type.</typeparam>
        /// <typeparam name="TPropertyValueView">View type of property.</typeparam>
        [SuppressMessage("Microsoft.Design", "CA1005:AvoidExcessiveParametersOnGenericTypes")]
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible")]
        public class EntityReferenceProperty<TEntityView, TPropertyValue, TPropertyValueView>
            : EntityReferenceProperty<TEntity, TEntityView, TPropertyValue, TPropertyValueView>
            where TEntityView : ViewBase<TEntity>
            where TPropertyValue : class
            where TPropertyValueView : IViewBase<TPropertyValue>
        {
            /// <summary>
            /// <see cref="EntityReferenceProperty{TEntity,TEntityView,TPropertyValue,TPropertyValueView}.EntityReferenceProperty(string)"/>
            /// </summary>
            public EntityReferenceProperty(string name)
                : base(name)
            {
            }
        }

        /// <summary>
        /// Property for manipulating other views associated (1 - N).
        /// </summary>
        /// <typeparam name="TEntityView">View type that manages porperty.</typeparam>
        /// <typeparam name="TPropertyListEntity">The entity type that composes the collection</typeparam>
        /// <typeparam name="TPropertyListEntityView"></typeparam>
        [SuppressMessage("Microsoft.Design", "CA1005:AvoidExcessiveParametersOnGenericTypes")]
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible")]
        public class EntityListProperty<TEntityView, TPropertyListEntity, TPropertyListEntityView>
            : EntityListProperty<TEntity, TEntityView, TPropertyListEntity, TPropertyListEntityView>
            where TEntityView : ViewBase<TEntity>
            where TPropertyListEntity : class
            where TPropertyListEntityView : ViewBase<TPropertyListEntity>
        {
            /// <summary>
            /// <see cref="EntityListProperty{TEntity,TEntityView,TPropertyListEntity,TPropertyListEntityView}.EntityListProperty(string )"/>
            /// </summary>
            public EntityListProperty(string name)
                : base(name)
            {
            }
        }

        /// <summary>
        /// Property for manipulating other views associated with type primitive (1 - 1).
        /// </summary>
        /// <typeparam name="TEntityView">View type that manages porperty.</typeparam>
        /// <typeparam name="TPrimitive">Property primitive type.</typeparam>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible")]
        public class EntityListPrimitiveProperty<TEntityView, TPrimitive>
            : EntityListPrimitiveProperty<TEntity, TEntityView, TPrimitive>
            where TEntityView : ViewBase<TEntity>
        {
            /// <summary>
            /// <see cref="EntityListPrimitiveProperty{TEntity,TEntityView,TPrimitive}.EntityListPrimitiveProperty(string)"/>
            /// </summary>
            public EntityListPrimitiveProperty(string name)
                : base(name)
            {
            }
        }

        /// <summary>
        /// Allows the manipulation of the instance of the view (can not be saved).
        /// </summary>
        /// <typeparam name="TEntityView">View type that manages porperty.</typeparam>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible")]
        public class EntityInstanceProperty<TEntityView> : EntityInstanceProperty<TEntity, TEntityView>
            where TEntityView : ViewBase<TEntity>
        {
        }

        #endregion EntryView Class
    }
}
