/*
 * Describes input properties of editable views and finds them again from property names or WPF
 * bindings. Each descriptor that is not dynamic registers itself in its owner type's metadata as
 * it is built. The static lookups then resolve dotted, optionally filtered, paths one segment at a
 * time, walking up base types and copying inherited descriptors into the owner type's metadata.
 * The base class also keeps a static table of lookup events managers per lookup module type,
 * created on first request. The generic subclass maps object-typed interface calls onto typed get
 * and set methods of a view, and ViewCommandProperty builds a read-only command property whose
 * execute and can-execute handlers run with the command's view as sender.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.MetaData;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups.Internal.Events;
using Lanlavik.Windows.Lookups.Internal.Events.Providers;

namespace Lanlavik.Windows.Data.PropertyDescription
{
    public abstract class InputPropertyDescriptor : InputPropertyDescriptorBase, IInputPropertyDescriptor, ILookupEventsProvider
    {
        /// <summary>
        /// The `this as` test sees the runtime type, so a derived class implementing
        /// IDynamicPropertyDescriptor is skipped even though its own constructor has not run yet.
        /// Every other descriptor is registered under its Name for ownerType, so
        /// TryGetPropertyDescriptor can find it as soon as it exists.
        /// </summary>
        public InputPropertyDescriptor(Type ownerType,
                                       String name,
                                       Type propertyType)
            : base(ownerType, name, propertyType)
        {
            var dynamicPropertyDescriptor = this as IDynamicPropertyDescriptor;
            if (dynamicPropertyDescriptor == null)
            {
                RegisterPropertyDescriptor(ownerType, this);
            }
        }

        /// <summary>
        /// Registers only when the name is still free in that type's metadata, so the first
        /// descriptor registered for a name wins and later ones with the same name are ignored.
        /// </summary>
        private static void RegisterPropertyDescriptor(Type ownerType, InputPropertyDescriptor propertyDescriptor)
        {
            var editableAdapterMetaData = EditableAdapterMetaDataRepository.GetFor(ownerType);
            InputPropertyDescriptorBase childInputPropertyDescriptorBase;
            if (!editableAdapterMetaData.TryGetInputPropertyDescriptor(propertyDescriptor.Name, out childInputPropertyDescriptorBase))
            {
                editableAdapterMetaData.RegisterInputPropertyDescriptor(propertyDescriptor.Name, propertyDescriptor);
            }
        }

        /// <summary>
        /// Prefers the view-level binding expression that BindingHelper finds and falls back to the
        /// given one. It takes that binding's source item, or its DataItem when the source item is
        /// not an OwnedEditableObjectBase. It returns false with a null result for a null
        /// expression or when neither object is an OwnedEditableObjectBase.
        /// </summary>
        internal static bool TryGetPropertyDescriptorFromBindingExpression(BindingExpression bindingExpression, out InputPropertyDescriptor result)
        {
            if (bindingExpression != null)
            {
                BindingExpression bindingExpressionView = BindingHelper.FindBindingExpressionView(bindingExpression);
                if (bindingExpressionView == null) bindingExpressionView = bindingExpression;
                Object itemSource = BindingHelper.GetSourceItemView(bindingExpressionView);
                if (!(itemSource is OwnedEditableObjectBase)) itemSource = bindingExpressionView.DataItem;
                if (itemSource is OwnedEditableObjectBase)
                {
                    return TryGetPropertyDescriptor(itemSource, BindingHelper.GetSourcePropertyName(bindingExpressionView), out result);
                }
            }

            result = null;
            return false;
        }

        /// <summary>
        /// The object's own metadata is asked first. A hit there returns true, and result is null
        /// if the stored descriptor is not an InputPropertyDescriptor. Otherwise the type-based
        /// search runs, which calls GetType, so ownerObject must not be null.
        /// </summary>
        internal static bool TryGetPropertyDescriptor(Object ownerObject, String name, out InputPropertyDescriptor result)
        {
            var ownerWithMetaData = ownerObject as ITypeMetaDataProvider;
            if (ownerWithMetaData != null && ownerWithMetaData.MetaData != null)
            {
                InputPropertyDescriptorBase inputPropertyDescriptor;
                if (ownerWithMetaData.MetaData.TryGetInputPropertyDescriptor(name, out inputPropertyDescriptor))
                {
                    result = inputPropertyDescriptor as InputPropertyDescriptor;
                    return true;
                }
            }
            return TryGetPropertyDescriptor(ownerObject.GetType(), name, out result);
        }

        /// <summary>
        /// Resolves only the first segment of the dotted name here and recurses for the rest. For
        /// example, "Customer.City" finds "Customer" on ownerType or a base type, then searches
        /// "City" on that descriptor's property type. The return value only says whether the first
        /// segment was found.
        /// </summary>
        internal static bool TryGetPropertyDescriptor(Type ownerType, String name, out InputPropertyDescriptor result)
        {
            if (String.IsNullOrEmpty(name))
            {
                result = null;
                return false;
            }

            String[] firstProp = name.Split(new[] { '.' });
            String propertyName = firstProp[0];
            Boolean canRegisterPropertyDescriptor = false;
            InputPropertyDescriptorBase propertyDescriptor = null;
            // The walk stops below EditableAdapterBase, so that type and its bases are never
            // searched.
            for (Type type = ownerType; type != null && type != typeof(EditableAdapterBase); type = type.BaseType)
            {
                // Strips a filter from the segment, so "Items[Code='A']" is looked up as "Items".
                // After the first pass no '[' remains, so later base types reuse the stripped
                // name.
                if (propertyName.Contains('['))
                {
                    propertyName = propertyName.Substring(0, propertyName.IndexOfAny(new[] { '[' }));
                }
                EditableAdapterMetaData editableAdapterMetaData = EditableAdapterMetaDataRepository.GetFor(type);
                var propertiesDescriptor = editableAdapterMetaData.InputPropertiesDescriptor;
                // A type without a metadata dictionary ends the search, leaving the segment
                // unresolved.
                if (propertiesDescriptor == null)
                {
                    break;
                }
                if (propertiesDescriptor.TryGetValue(propertyName, out propertyDescriptor))
                {
                    // A descriptor inherited from a base type is copied into the owner type's
                    // metadata, so the next lookup on ownerType finds it in the first step.
                    if (!ownerType.Equals(type))
                    {
                        var ownerEditableAdapterMetaData = EditableAdapterMetaDataRepository.GetFor(ownerType);
                        ownerEditableAdapterMetaData.RegisterInputPropertyDescriptor(propertyName, propertyDescriptor);
                    }
                    canRegisterPropertyDescriptor = true;
                    break;
                }
            }

            // For a single segment, result is whatever was found, or null. The cast throws if the
            // match is only an InputPropertyDescriptorBase.
            if (firstProp.Length == 1) // last property to find
            {
                result = (InputPropertyDescriptor)propertyDescriptor;
            }
            else // search last sub-property in the other path
            {
                // For a multi-segment path, an unresolved first segment gives false and a null
                // result.
                if (propertyDescriptor == null)
                {
                    result = null;
                    return false;
                }
                Type propertyType;
                String nextPath;
                // For a filtered segment, the next type comes from the descriptor's GetViewType
                // instead of PropertyType. Removing up to two characters past ']' also drops the
                // following dot. With "Items[Code='A'].Total", ']' is at index 14, so 16
                // characters are removed and "Total" remains.
                if (firstProp[0].Contains(']')) // property has a property filter in path (like Evenements[EevnementTypeCode='2'].AuthorizationType)
                {
                    var propertyTyped = propertyDescriptor as IPropertyDescriptorTypeProvider;
                    if (propertyTyped != null)
                    {
                        propertyType = propertyTyped.GetViewType();
                        nextPath = name.Remove(0, firstProp[0].IndexOfAny(new[] { ']' }) + 2);
                    }
                    else
                    {
                        throw new NotImplementedException("Descriptor of the research not property.Please contact the tools.");
                    }
                }
                else
                {
                    // For a plain segment, the name and its dot are removed:
                    // "Customer.Address.City" loses 9 characters and recurses with "Address.City"
                    // on the Customer property type.
                    propertyType = propertyDescriptor.PropertyType;
                    nextPath = name.Remove(0, propertyName.Length + 1);
                }
                // The recursion's return value is ignored. This call can return true while result
                // is null when a later segment is missing.
                TryGetPropertyDescriptor(propertyType, nextPath, out result);
            }
            return canRegisterPropertyDescriptor;
        }

        /// <summary>
        /// Collects the descriptors sharing this Name along typeAncestor's base chain, stopping at
        /// a closed EntityViewBase&lt;&gt;. Each lookup may also find and register descriptors from
        /// types further up, so the Contains check keeps duplicates out. Reversing puts the most
        /// basic ancestor first and this descriptor last.
        /// </summary>
        protected IList<InputPropertyDescriptor> GetInputPropertyDescriptorAncestors(Type typeAncestor)
        {
            var result = new List<InputPropertyDescriptor>();
            result.Add(this);

            for (Type type = typeAncestor.BaseType; type != null &&
                                                    (!type.IsGenericType ||
                                                     type.GetGenericTypeDefinition() != typeof(EntityViewBase<>));
                 type = type.BaseType)
            {
                InputPropertyDescriptor parent;
                TryGetPropertyDescriptor(type, Name, out parent);
                if (parent != null && !result.Contains(parent))
                {
                    result.Add(parent);
                }
            }

            result.Reverse();
            return result;
        }

        /// <summary>
        /// The event is raised only when CanInvoke allows it for this sender. The event is passed
        /// by ref so WeakEventHelper works on the caller's field itself.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "0#")]
        protected void Invoke<TWeakEvent, TWeakEventArgs>(ref TWeakEvent weakEvent, Object sender, TWeakEventArgs e)
                                                          where TWeakEvent : WeakEvent<TWeakEventArgs>
                                                          where TWeakEventArgs : WeakEventArgs
        {
            if (CanInvoke(weakEvent, sender))
                Lanlavik.ComponentModel.WeakEventHelper.Invoke(ref weakEvent, sender, e);
        }

        /// <summary>
        /// Allows invocation unless the sender is an OwnedEditableObjectBase whose CanInvokeEvents
        /// is false. Being virtual, subclasses can add further conditions.
        /// </summary>
        internal virtual Boolean CanInvoke(WeakEvent weakEvent, Object sender)
        {
            Boolean canInvoke = true;
            if (canInvoke)
            {
                var entity = sender as OwnedEditableObjectBase;
                if (entity != null)
                {
                    canInvoke = entity.CanInvokeEvents;
                }
            }
            return canInvoke;
        }

        /// <summary>
        /// The Conditional attribute removes calls to this method outside DEBUG builds. It collects
        /// the names of entity-backed descriptors that have no matching public instance property on
        /// the view's entity view type, skipping DynamicView and the "this" entry.
        /// </summary>
        [Conditional("DEBUG")]
        internal static void CheckIntegrityOfViewType(Type viewType)
        {
            if (viewType == typeof(DynamicView))
            {
                return;
            }
            Type inputType = viewType;
            // For a class, the base chain is walked up to ViewBase. An interface is used as is,
            // taking its own first generic argument.
            if (!inputType.IsInterface)
            {
                // Splitting on '`' drops the generic arity suffix, so a name like "ViewBase`1"
                // compares equal to ViewBase's name. If the chain reaches Object instead, it has
                // no generic arguments and the indexing below throws, so the view type must derive
                // from ViewBase.
                while (inputType != typeof(Object) && inputType.Name.Split('`')[0] != typeof(ViewBase).Name)
                {
                    inputType = inputType.BaseType;
                }
            }
            Type entityViewType = inputType.GetGenericArguments()[0];
            var PublicProperties = entityViewType.GetProperties(BindingFlags.Instance | BindingFlags.Public);
            String missingProperties = String.Empty;
            var editableAdapterMetaData = EditableAdapterMetaDataRepository.GetFor(viewType, entityViewType);
            Dictionary<String, InputPropertyDescriptorBase> inputPropertiesDescriptor = editableAdapterMetaData.InputPropertiesDescriptor;
            if (inputPropertiesDescriptor != null)
            {
                foreach (InputPropertyDescriptorBase viewStaticProp in inputPropertiesDescriptor.Values)
                {
                    if (viewStaticProp.Name.Equals("this")) continue;
                    if (viewStaticProp == null || viewStaticProp is IEntityPropertyDescriptor)
                    {
                        if (PublicProperties.FirstOrDefault(propertyInfo => propertyInfo.Name == viewStaticProp.Name) == null)
                        {
                            if (String.IsNullOrEmpty(missingProperties))
                            {
                                missingProperties = viewStaticProp.Name;
                            }
                            else
                            {
                                missingProperties += ", " + viewStaticProp.Name;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the descriptor itself, which GetEvents assigns as the owner of every events
        /// manager it creates.
        /// </summary>
        internal Object Owner
        {
            get { return this; }
            set { throw new NotImplementedException(); }
        }

        private enum GetPropertiesMode
        {
            Search = 1,
            Create = 2,
        }

        /// <summary>
        /// Shared by all descriptors: for each lookup module type, it maps descriptor instances to
        /// their events managers.
        /// </summary>
        private static Dictionary<Type, Dictionary<IInputPropertyDescriptor, ILookupEventsManager>> _events = new Dictionary<Type, Dictionary<IInputPropertyDescriptor, ILookupEventsManager>>();

        /// <summary>
        /// Returns null when the module type has no table yet and createIfNotExists is false.
        /// </summary>
        private Dictionary<IInputPropertyDescriptor, ILookupEventsManager> GetPropertiesEvents(Type lookupModuleType, Boolean createIfNotExists)
        {
            Dictionary<IInputPropertyDescriptor, ILookupEventsManager> propertyEvents;
            if (!_events.TryGetValue(lookupModuleType, out propertyEvents))
            {
                if (createIfNotExists)
                {
                    propertyEvents = new Dictionary<IInputPropertyDescriptor, ILookupEventsManager>();
                    _events.Add(lookupModuleType, propertyEvents);
                }
            }
            return propertyEvents;
        }

        /// <summary>
        /// Replaces any manager already stored for this descriptor and module type.
        /// </summary>
        void ILookupEventsProvider.RegisterEvents(Type lookupModuleType, ILookupEventsManager events)
        {
            IInputPropertyDescriptor propertyDescriptor = this as IInputPropertyDescriptor;
            var propertiesEvents = GetPropertiesEvents(lookupModuleType, true);
            propertiesEvents[propertyDescriptor] = events;
        }

        /// <summary>
        /// Removes only this descriptor's entry for the module type. An absent entry is ignored.
        /// </summary>
        void ILookupEventsProvider.UnregisterEvents(Type lookupModuleType)
        {
            IInputPropertyDescriptor propertyDescriptor = this as IInputPropertyDescriptor;
            var propertiesEvents = GetPropertiesEvents(lookupModuleType, true);
            if (propertiesEvents != null && propertiesEvents.ContainsKey(propertyDescriptor))
            {
                propertiesEvents.Remove(propertyDescriptor);
            }
        }

        /// <summary>
        /// Creates and stores a manager on the first request, so later calls get the same instance
        /// until UnregisterEvents or RegisterEvents changes the entry.
        /// </summary>
        ILookupEventsManager ILookupEventsProvider.GetEvents(Type lookupModuleType)
        {
            IInputPropertyDescriptor propertyDescriptor = this as IInputPropertyDescriptor;
            var propertiesEvents = GetPropertiesEvents(lookupModuleType, true);
            ILookupEventsManager eventsManager;
            if (!propertiesEvents.TryGetValue(propertyDescriptor, out eventsManager))
            {
                eventsManager = LookupEventsProviderHelper.CreateWeakEventManager(lookupModuleType);
                eventsManager.Owner = this.Owner;
                propertiesEvents.Add(propertyDescriptor, eventsManager);
            }
            return eventsManager;
        }
    }

    /// <summary>
    /// The owner type passed to the base is typeof(TEntityView), so registration and lookup are
    /// keyed by the concrete view type and the property name.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1005:AvoidExcessiveParametersOnGenericTypes")]
    public abstract class InputPropertyDescriptor<TEntity, TEntityView, TPropertyValue> : InputPropertyDescriptor, IInputPropertyDescriptor<TPropertyValue>, IInputPropertyDescriptorValueInternal
                                                   where TEntity : class
                                                   where TEntityView : ViewBase<TEntity>
    {
        protected abstract TPropertyValue GetValue(TEntityView view);
        protected abstract void SetValue(TEntityView view, TPropertyValue value);

        public InputPropertyDescriptor(String name)
            : base(typeof(TEntityView), name, typeof(TPropertyValue))
        {
        }

        /// <summary>
        /// Each object-typed interface member casts the view to TEntityView, so a view of another
        /// type throws InvalidCastException.
        /// </summary>
        Object IInputPropertyDescriptorValueInternal.GetValue(Object view)
        {
            return GetValue((TEntityView)view);
        }

        TPropertyValue IInputPropertyDescriptor<TPropertyValue>.GetValue(Object view)
        {
            return GetValue((TEntityView)view);
        }

        void IInputPropertyDescriptor<TPropertyValue>.SetValue(Object view, TPropertyValue value)
        {
            SetValue((TEntityView)view, value);
        }

        /// <summary>
        /// When TPropertyValue is a value type, unboxing a null value throws here before SetValue
        /// runs.
        /// </summary>
        void IInputPropertyDescriptorValueInternal.SetValue(Object view, Object value)
        {
            SetValue((TEntityView)view, (TPropertyValue)value);
        }

        internal void AddDependOn<TSourceEntity, TSourceEntityView, TSourcePropertyValue>(InputPropertyDescriptor<TSourceEntity, TSourceEntityView, TSourcePropertyValue>[] sourceProperty)
                                                                                                                                                              where TSourceEntity : class, TEntity 
                                                                                                                                                              where TSourceEntityView : ViewBase<TSourceEntity>
        {
        }

        internal void AddDependOn(params InputPropertyDescriptor[] sourcePropertyPath)
        {
        }

        internal void AddDependOnPath(params InputPropertyDescriptor[] sourcePropertyPath)
        {
        }

        void IInputPropertyDescriptor<TPropertyValue>.RaiseProperty(Object view)
        {
            RaiseProperty((TEntityView)view);
        }

        /// <summary>
        /// Raises a change notification named after this descriptor. The view must implement
        /// IRaisePropertyChangedObject or the cast throws.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
        public void RaiseProperty(TEntityView view)
        {
            if (view == null)
                throw new ArgumentNullException("view");

            ((IRaisePropertyChangedObject)view).RaisePropertyChanged(Name);
        }
    }

    /// <summary>
    /// Command properties hold a ViewCommand per view and cannot be assigned. Their execute and
    /// can-execute handlers are stored as strong view events on the descriptor.
    /// </summary>
    public class ViewCommandProperty<TEntity, TEntityView> : InputPropertyDescriptor<TEntity, TEntityView, ViewCommand>, IPropertyDefaultValueProvider<ViewCommand>, IViewCommandProperty
                                                              where TEntity : class
                                                              where TEntityView : ViewBase<TEntity>
    {
        private readonly CanExecuteTrigger _canExecuteTrigger;
        private readonly IExtendedInputGesture[] _extendedKeyGestures;

        /// <summary>
        /// Every public constructor forwards to the private one, which puts the nullable trigger
        /// before the can-execute handler.
        /// </summary>
        public ViewCommandProperty(String commandName,
                                   EventHandler<ViewCommandExecutedEventArgs<TEntityView>> executeMethod,
                                   params IExtendedInputGesture[] inputGestures)
            : this(commandName, executeMethod, null, null, inputGestures)
        { }

        public ViewCommandProperty(String commandName,
                                   EventHandler<ViewCommandExecutedEventArgs<TEntityView>> executeMethod,
                                   EventHandler<ViewCommandCanExecuteEventArgs<TEntityView>> canExecuteMethod,
                                   params IExtendedInputGesture[] inputGestures)
            : this(commandName, executeMethod, null, canExecuteMethod, inputGestures)
        { }

        public ViewCommandProperty(String commandName,
                                   EventHandler<ViewCommandExecutedEventArgs<TEntityView>> executeMethod,
                                   EventHandler<ViewCommandCanExecuteEventArgs<TEntityView>> canExecuteMethod,
                                   CanExecuteTrigger canExecuteTrigger,
                                   params IExtendedInputGesture[] inputGestures)
            : this(commandName, executeMethod, canExecuteTrigger, canExecuteMethod, inputGestures)
        { }

        /// <summary>
        /// The trigger is None whenever no can-execute handler is given, even if a trigger was
        /// passed. A handler given without a trigger defaults to Explicit.
        /// </summary>
        private ViewCommandProperty(String commandName,
                                    EventHandler<ViewCommandExecutedEventArgs<TEntityView>> executeMethod,
                                    CanExecuteTrigger? canExecuteTrigger,
                                    EventHandler<ViewCommandCanExecuteEventArgs<TEntityView>> canExecuteMethod,
                                    params IExtendedInputGesture[] inputGestures)
            : base(commandName)
        {
            _extendedKeyGestures = inputGestures;
            Execute += executeMethod;
            if (canExecuteMethod != null)
            {
                CanExecute += canExecuteMethod;
                if (canExecuteTrigger.HasValue)
                    _canExecuteTrigger = canExecuteTrigger.Value;
                else
                    _canExecuteTrigger = CanExecuteTrigger.Explicit;
            }
            else
                _canExecuteTrigger = CanExecuteTrigger.None;
        }

        public CanExecuteTrigger CanExecuteTrigger
        {
            get { return _canExecuteTrigger; }
        }

        internal IExtendedInputGesture[] ExtendedKeyGestures
        {
            get { return _extendedKeyGestures; }
        }

        IExtendedInputGesture[] IViewCommandProperty.ExtendedKeyGestures
        {
            get { return ExtendedKeyGestures; }
        }

        Boolean IPropertyDefaultValueProvider<ViewCommand>.DefaultValueIsImmutableForOneView
        {
            get { return DefaultValueIsImmutableForOneView; }
        }

        internal Boolean DefaultValueIsImmutableForOneView
        {
            get { return true; }
        }

        ViewCommand IPropertyDefaultValueProvider<ViewCommand>.GetDefaultValue(Object view)
        {
            return GetDefaultValue((TEntityView)view);
        }

        /// <summary>
        /// The default value is a new ViewCommand linking this descriptor to the view, and
        /// DefaultValueIsImmutableForOneView reports true for it. GetValue reads the view's stored
        /// value through ReadInView.
        /// </summary>
        internal ViewCommand GetDefaultValue(TEntityView view)
        {
            return new ViewCommand(this, view);
        }

        protected override ViewCommand GetValue(TEntityView view)
        {
            return view.ReadInView<ViewCommand>(this);
        }

        /// <summary>
        /// Any assignment throws, because command properties are read-only.
        /// </summary>
        protected override void SetValue(TEntityView view, ViewCommand value)
        {
            throw new NotSupportedException(String.Format(System.Globalization.CultureInfo.CurrentCulture, "This property '{0}' can not change its value", this.Name));
        }

        #region Execute

        /// <summary>
        /// Created on the first subscription, then reused for all later handlers.
        /// </summary>
        internal ViewEvent<ViewCommandExecutedEventArgs<TEntityView>> _execute;
        private event EventHandler<ViewCommandExecutedEventArgs<TEntityView>> Execute
        {
            add
            {
                // The ViewEvent is built with strong routing and a static event target. Add
                // receives it by ref, and the assert checks that Add kept the existing event
                // object.
                var handler = _execute ?? new ViewEvent<ViewCommandExecutedEventArgs<TEntityView>>(ComponentModel.RoutingStrategy.Strong, TargetTypeViewEvent.EventStatic, this, "Execute");

                Lanlavik.ComponentModel.WeakEventHelper.Add(ref handler, value);
                if (_execute == null)
                {
                    _execute = handler;
                }
                else
                {
                    System.Diagnostics.Debug.Assert(_execute == handler, "_execute == handler");
                }
            }
            remove
            {
                // Removal works directly on the field through the ref.
                Lanlavik.ComponentModel.WeakEventHelper.Remove(ref _execute, value);
            }
        }

        void IViewCommandProperty.OnExecute(Lanlavik.Windows.Input.ViewCommand viewCommand, Object parameter)
        {
            OnExecute(viewCommand, parameter);
        }

        /// <summary>
        /// The trace call gets the event before invocation, while it may still be null. Handlers
        /// receive the command's view as sender and arguments carrying the command and its
        /// parameter.
        /// </summary>
        internal void OnExecute(ViewCommand viewCommand, Object parameter)
        {
            TraceData.EventInvoke_IsNullEvent(_execute, viewCommand.View, this, "Execute");
            var viewCommandExecutedEventArgs = new ViewCommandExecutedEventArgs<TEntityView>(viewCommand, parameter);
            Lanlavik.ComponentModel.WeakEventHelper.Invoke(ref _execute, viewCommand.View, viewCommandExecutedEventArgs);
        }

        #endregion Execute

        #region CanExecute

        internal ViewEvent<ViewCommandCanExecuteEventArgs<TEntityView>> _canExecute;
        private event EventHandler<ViewCommandCanExecuteEventArgs<TEntityView>> CanExecute
        {
            add
            {
                var handler = _canExecute ?? new ViewEvent<ViewCommandCanExecuteEventArgs<TEntityView>>(ComponentModel.RoutingStrategy.Strong, TargetTypeViewEvent.EventStatic, this, "CanExecute");

                Lanlavik.ComponentModel.WeakEventHelper.Add(ref handler, value);
                if (_canExecute == null)
                {
                    _canExecute = handler;
                }
                else
                {
                    System.Diagnostics.Debug.Assert(_canExecute == handler, "_canExecute == handler");
                }
            }
            remove
            {
                Lanlavik.ComponentModel.WeakEventHelper.Remove(ref _canExecute, value);
            }
        }

        Boolean IViewCommandProperty.OnCanExecute(ViewCommand viewCommand, Object parameter)
        {
            return OnCanExecute(viewCommand, parameter);
        }

        /// <summary>
        /// With None the command is always executable and no handler runs. With Explicit or
        /// Automatic the handlers run and the answer is read back from args.CanExecute, so the
        /// value they leave there decides. Any other trigger value throws NotSupportedException.
        /// </summary>
        internal Boolean OnCanExecute(ViewCommand viewCommand, Object parameter)
        {
            TraceData.EventInvoke_IsNullEvent(_execute, viewCommand.View, this, "CanExecute");
            switch (CanExecuteTrigger)
            {
                case CanExecuteTrigger.Explicit:
                case CanExecuteTrigger.Automatic:
                    var args = new ViewCommandCanExecuteEventArgs<TEntityView>(viewCommand, parameter);

                    Lanlavik.ComponentModel.WeakEventHelper.Invoke<ViewEvent<ViewCommandCanExecuteEventArgs<TEntityView>>, ViewCommandCanExecuteEventArgs<TEntityView>>(ref _canExecute, viewCommand.View, args);

                    return args.CanExecute;
                case CanExecuteTrigger.None:
                    return true;
                default:
                    throw new NotSupportedException();
            }
        }

        #endregion CanExecute
    }
}
