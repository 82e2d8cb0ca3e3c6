/*
 * Describes a view's own entity instance as an input property named "this" and exposes lifecycle
 * events on it: preview and actual delete and edit, initialization, default values, validation,
 * validated and property changes. Each event lives in a private ViewEvent field that is created on
 * the first subscription and managed through WeakEventHelper. The explicit IEntityInstanceProperty
 * methods take an untyped view and get the descriptors that GetInputPropertyDescriptorAncestors
 * returns for the view's runtime type. They call each descriptor's typed Internal counterpart and
 * use the Handled flag to stop the walk or to veto. Validating also merges the business result of
 * every descriptor it visits, while Validated and PropertiesChanged fire only on this descriptor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Windows.Data.PropertyDescription
{
	/// <summary>
	/// Décrit une instance particulière d'une entité.
	/// </summary>
	/// <typeparam name="TEntity">Type de l'entité.</typeparam>
	/// <typeparam name="TEntityView">Type de la vue associée à l'entité.</typeparam>
	public class EntityInstanceProperty<TEntity, TEntityView> : InputPropertyDescriptor, IEntityInstanceProperty where TEntity : class where TEntityView : ViewBase<TEntity>
	{
		/// <summary>
		/// Both constructors pass this constant as the descriptor name, so every descriptor of this
		/// class has the same name whatever TEntityView is.
		/// </summary>
		[SuppressMessage("Préconisations", "IN3003:Const should not be visible.", Justification = "<Pending>")]
		internal const string EntityInstancePropertyName = "this";

		/// <summary>
		/// Initialise une nouvelle instance de la classe <see cref="EntityInstanceProperty{TEntity, TEntityView}"/>.
		/// </summary>
		public EntityInstanceProperty() : base(typeof(TEntityView), EntityInstancePropertyName, typeof(TEntityView))
		{
		}

		/// <summary>
		/// Initialise une nouvelle instance nommée comme la vue (<paramref name="viewName"/>, forme des vues générées) ; le
		/// descripteur garde le nom « this », par lequel la vue le retrouve.
		/// </summary>
		public EntityInstanceProperty(string viewName) : this()
		{
		}

		#region /// Evénement PreviewDelete.

		/// <summary>
		/// Survient lorsque la vue entre dans un état dans lequel une <i>suppression</i> est possible.
		/// </summary>
		public event EventHandler<EntityInstancePropertyBaseEventArgs<TEntity, TEntityView>> PreviewDelete
		{
			add
			{
				// The stored ViewEvent is reused if there is one. Otherwise a Tunneling event is
				// built, and the handler is added to the local through WeakEventHelper. Then ??=
				// stores the local only while the field is still null, so a later subscription
				// never replaces the existing instance.
				ViewEvent<EntityInstancePropertyBaseEventArgs<TEntity, TEntityView>> weakEvent = _previewDelete ?? new ViewEvent<EntityInstancePropertyBaseEventArgs<TEntity, TEntityView>>(RoutingStrategy.Tunneling, TargetTypeViewEvent.EventStatic | TargetTypeViewEvent.InstanceView, typeof(EntityInstanceProperty<TEntity, TEntityView>), "PreviewDelete");
				WeakEventHelper.Add(ref weakEvent, value);
				_previewDelete ??= weakEvent;
			}
			// The field is passed by reference so the helper can update it when a handler is
			// removed.
			remove => WeakEventHelper.Remove(ref _previewDelete, value);
		}

		private ViewEvent<EntityInstancePropertyBaseEventArgs<TEntity, TEntityView>> _previewDelete;
		/// <summary>
		/// Runs PreviewDelete on each IEntityInstanceProperty among the descriptors found for the
		/// view's type, skipping other descriptor types. The first one whose handlers set Handled
		/// makes this return false, and the rest are not called. If none does, or the list is
		/// empty, deletion is allowed. Example: with A, B and C where B's handler sets Handled, A
		/// gives true and B gives false, so the result is false and C never runs.
		/// </summary>
		bool IEntityInstanceProperty.OnPreviewDelete(object view)
		{
			// view must not be null, because view.GetType() throws a NullReferenceException on a
			// null reference; the same holds for every walk below.
			IList<InputPropertyDescriptor> viewsHierarchy = GetInputPropertyDescriptorAncestors(view.GetType());
			foreach (InputPropertyDescriptor inputPropertyDescriptor in viewsHierarchy)
			{
				if (inputPropertyDescriptor is IEntityInstanceProperty entityInstanceProperty && entityInstanceProperty.OnPreviewDeleteInternal(view) == false)
					return false;
			}
			return true;
		}
		/// <summary>
		/// The hard cast throws InvalidCastException when the view handed to this descriptor is not
		/// a TEntityView.
		/// </summary>
		bool IEntityInstanceProperty.OnPreviewDeleteInternal(object view) => OnPreviewDelete((TEntityView)view);
		/// <summary>
		/// Invoque la méthode <see cref="PreviewDelete"/>.
		/// </summary>
		/// <param name="view">Instance de la vue source de l'événement.</param>
		protected internal bool OnPreviewDelete(TEntityView view)
		{
			TraceData.EventInvoke_IsNullEvent(_previewDelete, view, this, "PreviewDelete");
			if (_previewDelete != null)
			{
				EntityInstancePropertyBaseEventArgs<TEntity, TEntityView> e = new EntityInstancePropertyBaseEventArgs<TEntity, TEntityView>(this, view);
				Invoke(ref _previewDelete, view, e);
				// The result is inverted: a handler that sets Handled vetoes the deletion, so
				// false means do not delete. Without subscribers the method returns true.
				return !e.Handled;
			}
			return true;
		}

		#endregion /// Evénement PreviewDelete.

		#region /// Evénement Delete.

		/// <summary>
		/// Survient lorsque la vue entre dans un état dans lequel une <i>suppression</i> est possible.
		/// </summary>
		public event EventHandler<EntityInstancePropertyBaseEventArgs<TEntity, TEntityView>> Delete
		{
			add
			{
				ViewEvent<EntityInstancePropertyBaseEventArgs<TEntity, TEntityView>> weakEvent = _delete ?? new ViewEvent<EntityInstancePropertyBaseEventArgs<TEntity, TEntityView>>(RoutingStrategy.Bubbling, TargetTypeViewEvent.EventStatic | TargetTypeViewEvent.InstanceView, typeof(EntityInstanceProperty<TEntity, TEntityView>), "Delete");
				WeakEventHelper.Add(ref weakEvent, value);
				_delete ??= weakEvent;
			}
			remove => WeakEventHelper.Remove(ref _delete, value);
		}

		private ViewEvent<EntityInstancePropertyBaseEventArgs<TEntity, TEntityView>> _delete;
		/// <summary>
		/// Unlike the preview, this walk stops at the first descriptor whose handlers set Handled.
		/// Descriptors visited before it have already run their handlers, and nothing is reported
		/// back to the caller.
		/// </summary>
		void IEntityInstanceProperty.OnDelete(object view)
		{
			IList<InputPropertyDescriptor> viewsHierarchy = GetInputPropertyDescriptorAncestors(view.GetType());
			foreach (InputPropertyDescriptor inputPropertyDescriptor in viewsHierarchy)
			{
				if (inputPropertyDescriptor is IEntityInstanceProperty entityInstanceProperty && entityInstanceProperty.OnDeleteInternal(view))
					break;
			}
		}
		/// <summary>
		/// Routes through the internal object overload, which casts to TEntityView before the
		/// private typed method raises the event.
		/// </summary>
		bool IEntityInstanceProperty.OnDeleteInternal(object view) => OnDelete(view);
		internal bool OnDelete(object view) => OnDelete((TEntityView)view);
		private bool OnDelete(TEntityView view)
		{
			TraceData.EventInvoke_IsNullEvent(_delete, view, this, "Delete");
			if (_delete != null)
			{
				EntityInstancePropertyBaseEventArgs<TEntity, TEntityView> e = new EntityInstancePropertyBaseEventArgs<TEntity, TEntityView>(this, view);
				Invoke(ref _delete, view, e);
				// Returns Handled directly, the opposite of the preview convention: true here
				// means the event was consumed and the walk stops.
				return e.Handled;
			}
			// With no subscribers this reports not handled, so the walk moves on to the next
			// descriptor.
			return false;
		}

		#endregion /// Evénement Delete.

		#region /// Evénement PreviewEdit.

		/// <summary>
		/// Survient lorsque la vue entre dans un état dans lequel une <i>modification</i> est possible.
		/// </summary>
		public event EventHandler<EntityInstancePropertyBaseEventArgs<TEntity, TEntityView>> PreviewEdit
		{
			add
			{
				// Same lazy creation as PreviewDelete. The event is created with this descriptor
				// instance rather than its type as the third constructor argument.
				ViewEvent<EntityInstancePropertyBaseEventArgs<TEntity, TEntityView>> weakEvent = _previewEdit ?? new ViewEvent<EntityInstancePropertyBaseEventArgs<TEntity, TEntityView>>(RoutingStrategy.Tunneling, TargetTypeViewEvent.EventStatic | TargetTypeViewEvent.InstanceView, this, "PreviewEdit");
				WeakEventHelper.Add(ref weakEvent, value);
				_previewEdit ??= weakEvent;
			}
			remove => WeakEventHelper.Remove(ref _previewEdit, value);
		}

		private ViewEvent<EntityInstancePropertyBaseEventArgs<TEntity, TEntityView>> _previewEdit;
		/// <summary>
		/// Same veto walk as PreviewDelete: true unless some descriptor's handlers set Handled, and
		/// that descriptor also ends the walk.
		/// </summary>
		bool IEntityInstanceProperty.OnPreviewEdit(object view)
		{
			IList<InputPropertyDescriptor> viewsHierarchy = GetInputPropertyDescriptorAncestors(view.GetType());
			foreach (InputPropertyDescriptor inputPropertyDescriptor in viewsHierarchy)
			{
				if (inputPropertyDescriptor is IEntityInstanceProperty entityInstanceProperty && entityInstanceProperty.OnPreviewEditInternal(view) == false)
					return false;
			}
			return true;
		}
		bool IEntityInstanceProperty.OnPreviewEditInternal(object view) => OnPreviewEdit((TEntityView)view);
		/// <summary>
		/// Invoque la méthode <see cref="PreviewEdit"/>.
		/// </summary>
		/// <param name="view">Instance de la vue source de l'événement.</param>
		protected internal bool OnPreviewEdit(TEntityView view)
		{
			TraceData.EventInvoke_IsNullEvent(_previewEdit, view, this, "PreviewEdit");
			if (_previewEdit != null)
			{
				EntityInstancePropertyBaseEventArgs<TEntity, TEntityView> e = new EntityInstancePropertyBaseEventArgs<TEntity, TEntityView>(this, view);
				Invoke(ref _previewEdit, view, e);
				// Handled means veto, so it is returned negated, and the method is true when
				// nobody subscribed.
				return !e.Handled;
			}
			return true;
		}

		#endregion /// Evénement PreviewEdit

		#region /// Evénement Edit.

		/// <summary>
		/// Survient lorsque la vue entre dans un état dans lequel une <i>création</i> et une <i>modification</i> est possible.
		/// </summary>
		public event EventHandler<EntityInstancePropertyBaseEventArgs<TEntity, TEntityView>> Edit
		{
			add
			{
				ViewEvent<EntityInstancePropertyBaseEventArgs<TEntity, TEntityView>> weakEvent = _edit ?? new ViewEvent<EntityInstancePropertyBaseEventArgs<TEntity, TEntityView>>(RoutingStrategy.Bubbling, TargetTypeViewEvent.EventStatic | TargetTypeViewEvent.InstanceView, this, "Edit");
				WeakEventHelper.Add(ref weakEvent, value);
				_edit ??= weakEvent;
			}
			remove => WeakEventHelper.Remove(ref _edit, value);
		}

		private ViewEvent<EntityInstancePropertyBaseEventArgs<TEntity, TEntityView>> _edit;
		/// <summary>
		/// OnEditInternal returns the negation of Handled, so comparing it with false stops the
		/// walk at the first descriptor that handled Edit. That is the same stopping rule as
		/// Delete, expressed through the inverted value.
		/// </summary>
		void IEntityInstanceProperty.OnEdit(object view)
		{
			IList<InputPropertyDescriptor> viewsHierarchy = GetInputPropertyDescriptorAncestors(view.GetType());
			foreach (InputPropertyDescriptor inputPropertyDescriptor in viewsHierarchy)
			{
				if (inputPropertyDescriptor is IEntityInstanceProperty entityInstanceProperty && entityInstanceProperty.OnEditInternal(view) == false)
					break;
			}
		}
		bool IEntityInstanceProperty.OnEditInternal(object view) => OnEdit((TEntityView)view);
		private bool OnEdit(TEntityView view)
		{
			TraceData.EventInvoke_IsNullEvent(_edit, view, this, "Edit");
			if (_edit != null)
			{
				EntityInstancePropertyBaseEventArgs<TEntity, TEntityView> e = new EntityInstancePropertyBaseEventArgs<TEntity, TEntityView>(this, view);
				Invoke(ref _edit, view, e);
				// Negated like the preview methods, but the caller uses it only to decide where
				// the walk ends.
				return !e.Handled;
			}
			return true;
		}

		#endregion /// Evénement Edit.

		#region /// Evénement Initialized

		/// <summary>
		/// Survient lorsque la vue entre dans un état dans lequel aucune action n'est possible.
		/// </summary>
		public event EventHandler<EntityInstancePropertyInitializedEventArgs<TEntity, TEntityView>> Initialized
		{
			add
			{
				// Created with Bubbling routing on first subscription, and reused afterwards like
				// the other events.
				ViewEvent<EntityInstancePropertyInitializedEventArgs<TEntity, TEntityView>> weakEvent = _initialized ?? new ViewEvent<EntityInstancePropertyInitializedEventArgs<TEntity, TEntityView>>(RoutingStrategy.Bubbling, TargetTypeViewEvent.EventStatic | TargetTypeViewEvent.InstanceView, this, "Initialized");
				WeakEventHelper.Add(ref weakEvent, value);
				_initialized ??= weakEvent;
			}
			remove => WeakEventHelper.Remove(ref _initialized, value);
		}
		private ViewEvent<EntityInstancePropertyInitializedEventArgs<TEntity, TEntityView>> _initialized;
		/// <summary>
		/// Stops at the first descriptor whose Initialized handlers set Handled, and otherwise
		/// visits every descriptor in the list.
		/// </summary>
		void IEntityInstanceProperty.OnInitialized(object view)
		{
			IList<InputPropertyDescriptor> viewsHierarchy = GetInputPropertyDescriptorAncestors(view.GetType());
			foreach (InputPropertyDescriptor inputPropertyDescriptor in viewsHierarchy)
			{
				if (inputPropertyDescriptor is IEntityInstanceProperty entityInstanceProperty && entityInstanceProperty.OnInitializedInternal(view))
					break;
			}
		}
		bool IEntityInstanceProperty.OnInitializedInternal(object view) => OnInitialized(view);
		internal bool OnInitialized(object view) => OnInitialized((TEntityView)view);
		private bool OnInitialized(TEntityView view)
		{
			TraceData.EventInvoke_IsNullEvent(_initialized, view, this, "Initialized");
			if (_initialized != null)
			{
				EntityInstancePropertyInitializedEventArgs<TEntity, TEntityView> e = new EntityInstancePropertyInitializedEventArgs<TEntity, TEntityView>(this, view);
				Invoke(ref _initialized, view, e);
				// true only when a subscriber marked the event handled, and false when there are
				// none.
				return e.Handled;
			}
			return false;
		}

		#endregion /// Evénement Initialized.

		#region /// Evénement SetDefaultValues

		/// <summary>
		/// Survient lorsqu'un enregistrement nouveau doit être valorisé des ses valeurs par défaut.
		/// </summary>
		public event EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<TEntity, TEntityView>> SetDefaultValues
		{
			add
			{
				// Created with the descriptor type as owner and Bubbling routing, the same pattern
				// as Delete.
				ViewEvent<EntityInstancePropertySetDefaultValuesEventArgs<TEntity, TEntityView>> weakEvent = _setDefaultValues ?? new ViewEvent<EntityInstancePropertySetDefaultValuesEventArgs<TEntity, TEntityView>>(RoutingStrategy.Bubbling, TargetTypeViewEvent.EventStatic | TargetTypeViewEvent.InstanceView, typeof(EntityInstanceProperty<TEntity, TEntityView>), "SetDefaultValues");
				WeakEventHelper.Add(ref weakEvent, value);
				_setDefaultValues ??= weakEvent;
			}
			remove => WeakEventHelper.Remove(ref _setDefaultValues, value);
		}
		private ViewEvent<EntityInstancePropertySetDefaultValuesEventArgs<TEntity, TEntityView>> _setDefaultValues;
		/// <summary>
		/// viewIsRecordable starts false, so an empty list yields false. Each visited descriptor
		/// overwrites it, so the value comes from the descriptor that set Handled or, if none did,
		/// from the last one visited. Example: if A reports IsRecordable true without Handled and B
		/// has no subscribers, B resets it and the result is false.
		/// </summary>
		void IEntityInstanceProperty.SetDefaultValues(object view, object entity, out bool viewIsRecordable)
		{
			viewIsRecordable = false;
			IList<InputPropertyDescriptor> viewsHierarchy = GetInputPropertyDescriptorAncestors(view.GetType());
			foreach (InputPropertyDescriptor inputPropertyDescriptor in viewsHierarchy)
			{
				if (inputPropertyDescriptor is IEntityInstanceProperty entityInstanceProperty && entityInstanceProperty.SetDefaultValuesInternal(view, entity, out viewIsRecordable))
					break;
			}
		}
		bool IEntityInstanceProperty.SetDefaultValuesInternal(object view, object entity, out bool viewIsRecordable) => OnSetDefaultValues(view, entity, out viewIsRecordable);
		/// <summary>
		/// Casts both arguments. A null entity passes the cast because TEntity is constrained to a
		/// class, but a view that is not a TEntityView throws.
		/// </summary>
		internal bool OnSetDefaultValues(object view, object entity, out bool viewIsRecordable) => OnSetDefaultValues((TEntityView)view, (TEntity)entity, out viewIsRecordable);
		private bool OnSetDefaultValues(TEntityView view, TEntity entity, out bool viewIsRecordable)
		{
			// Reset first so that a descriptor without subscribers reports false to the walk.
			viewIsRecordable = false;
			TraceData.EventInvoke_IsNullEvent(_setDefaultValues, view, this, "SetDefaultValues");
			if (_setDefaultValues != null)
			{
				EntityInstancePropertySetDefaultValuesEventArgs<TEntity, TEntityView> e = new EntityInstancePropertySetDefaultValuesEventArgs<TEntity, TEntityView>(this, view, entity);
				Invoke(ref _setDefaultValues, view, e);
				// Read after all handlers have run, so the last handler to set IsRecordable
				// decides the value.
				viewIsRecordable = e.IsRecordable;
				return e.Handled;
			}
			return false;
		}

		#endregion

		#region /// Evénement Validating.

		/// <summary>
		/// Survient lors de la validation de l'entité.
		/// </summary>
		public event EventHandler<EntityInstancePropertyValidatingEventArgs<TEntity, TEntityView>> Validating
		{
			add
			{
				ViewEvent<EntityInstancePropertyValidatingEventArgs<TEntity, TEntityView>> weakEvent = _validating ?? new ViewEvent<EntityInstancePropertyValidatingEventArgs<TEntity, TEntityView>>(RoutingStrategy.Bubbling, TargetTypeViewEvent.EventStatic | TargetTypeViewEvent.InstanceView, typeof(EntityInstanceProperty<TEntity, TEntityView>), "Validating");
				WeakEventHelper.Add(ref weakEvent, value);
				_validating ??= weakEvent;
			}
			remove => WeakEventHelper.Remove(ref _validating, value);
		}

		private ViewEvent<EntityInstancePropertyValidatingEventArgs<TEntity, TEntityView>> _validating;
		/// <summary>
		/// Merges each visited descriptor's BusinessResult into one result. The merge happens
		/// before the Handled check, so the descriptor that stops the walk still contributes.
		/// Example: if A returns one error without Handled and B returns another with Handled, the
		/// merged result holds both errors and the walk ends after B.
		/// </summary>
		ValidationViewResult IEntityInstanceProperty.OnValidating(object view, bool isChildInError, CultureInfo cultureInfo)
		{
			IList<InputPropertyDescriptor> viewsHierarchy = GetInputPropertyDescriptorAncestors(view.GetType());
			Lanlavik.Data.BusinessResult businessResult = new Lanlavik.Data.BusinessResult();
			foreach (InputPropertyDescriptor inputPropertyDescriptor in viewsHierarchy)
			{
				if (inputPropertyDescriptor is IEntityInstanceProperty entityInstanceProperty)
				{
					ValidationViewResult validationResult = entityInstanceProperty.OnValidatingInternal(view, isChildInError, cultureInfo, out bool handled);
					businessResult.Merge(validationResult.BusinessResult);
					if (handled)
						break;
				}
			}
			// Wraps only the merged BusinessResult, which is empty when no descriptor produced
			// anything.
			return new ValidationViewResult(businessResult);
		}
		ValidationViewResult IEntityInstanceProperty.OnValidatingInternal(object view, bool isChildInError, CultureInfo cultureInfo, out bool handled) => OnValidating(view, isChildInError, cultureInfo, out handled);
		/// <summary>
		/// Invoque la méthode <see cref="Validating"/>.
		/// </summary>
		/// <param name="view">Instance de la vue source de l'événement.</param>
		/// <param name="isChildInError">Indique si un ou plusieurs champs descendant sont en erreur.</param>
		/// <param name="cultureInfo">Permet de spécifié la langue associé au résultat.</param>
		/// <param name="handled">Indique si l'événement a été traité.</param>
		protected internal ValidationViewResult OnValidating(object view, bool isChildInError, CultureInfo cultureInfo, out bool handled) => OnValidating((TEntityView)view, isChildInError, cultureInfo, out handled);
		/// <summary>
		/// internal virtual, so a derived class in the same assembly can change how validation is
		/// raised. Both the object overload and the hierarchy walk end up here.
		/// </summary>
		internal virtual ValidationViewResult OnValidating(TEntityView view, bool isChildInError, CultureInfo cultureInfo, out bool handled)
		{
			// Preset so that the out value is defined when nobody subscribed.
			handled = false;
			TraceData.EventInvoke_IsNullEvent(_validating, view, this, "Validating");
			if (_validating != null)
			{
				EntityInstancePropertyValidatingEventArgs<TEntity, TEntityView> e = new EntityInstancePropertyValidatingEventArgs<TEntity, TEntityView>(this, view, isChildInError, cultureInfo);
				Invoke(ref _validating, view, e);
				handled = e.Handled;
				// The handlers fill e.BusinessResult, and that result is returned even when they
				// also set Handled.
				return new ValidationViewResult(e.BusinessResult);
			}
			// Returns an empty result rather than null, so the caller's Merge always gets a value.
			return new ValidationViewResult(new Lanlavik.Data.BusinessResult());
		}

		#endregion /// Evénement Validating.

		#region /// Evénement Validated.

		/// <summary>
		/// Survient après la validation de l'entité.
		/// </summary>
		public event EventHandler<EntityInstancePropertyValidatedEventArgs<TEntity, TEntityView>> Validated
		{
			add
			{
				ViewEvent<EntityInstancePropertyValidatedEventArgs<TEntity, TEntityView>> weakEvent = _validated ?? new ViewEvent<EntityInstancePropertyValidatedEventArgs<TEntity, TEntityView>>(RoutingStrategy.Bubbling, TargetTypeViewEvent.EventStatic | TargetTypeViewEvent.InstanceView, typeof(EntityInstanceProperty<TEntity, TEntityView>), "Validated");
				WeakEventHelper.Add(ref weakEvent, value);
				_validated ??= weakEvent;
			}
			remove => WeakEventHelper.Remove(ref _validated, value);
		}

		private ViewEvent<EntityInstancePropertyValidatedEventArgs<TEntity, TEntityView>> _validated;
		/// <summary>
		/// Does not walk the hierarchy: only this descriptor's Validated handlers run, and the cast
		/// throws if the view is not a TEntityView.
		/// </summary>
		void IEntityInstanceProperty.OnValidated(object view)
		{
			TraceData.EventInvoke_IsNullEvent(_validated, view, this, "Validated");
			if (_validated != null)
			{
				EntityInstancePropertyValidatedEventArgs<TEntity, TEntityView>  e = new EntityInstancePropertyValidatedEventArgs<TEntity, TEntityView>(this, (TEntityView)view);
				Invoke(ref _validated, view, e);
			}
		}

		#endregion /// Evénement Validated.

		#region /// Evénement PropertiesChanged.

		/// <summary>
		/// Survient lorsqu'au moins une des propriétés <i>DependencyProperty</i> concernées par l'authorisation à bien changée.
		/// </summary>
		public event EventHandler<EntityInstancePropertyBaseEventArgs<TEntity, TEntityView>> PropertiesChanged
		{
			add
			{
				ViewEvent<EntityInstancePropertyBaseEventArgs<TEntity, TEntityView>> weakEvent = _propertiesChanged ?? new ViewEvent<EntityInstancePropertyBaseEventArgs<TEntity, TEntityView>>(RoutingStrategy.Bubbling, TargetTypeViewEvent.EventStatic | TargetTypeViewEvent.InstanceView, this, "PropertiesChanged");
				WeakEventHelper.Add(ref weakEvent, value);
				_propertiesChanged ??= weakEvent;
			}
			remove => WeakEventHelper.Remove(ref _propertiesChanged, value);
		}

		private ViewEvent<EntityInstancePropertyBaseEventArgs<TEntity, TEntityView>> _propertiesChanged;
		void IEntityInstanceProperty.OnRaisePropertiesChanged(object view)
		{
			// Uses a type test instead of a cast, so a view of any other type is silently ignored
			// rather than throwing.
			if (view is TEntityView viewBase)
			{
				TraceData.EventInvoke_IsNullEvent(_propertiesChanged, viewBase, this, "PropertiesChanged");
				if (_propertiesChanged != null)
				{
					EntityInstancePropertyBaseEventArgs<TEntity, TEntityView> e = new EntityInstancePropertyBaseEventArgs<TEntity, TEntityView>(this, viewBase);
					Invoke(ref _propertiesChanged, viewBase, e);
				}
			}
		}

		#endregion /// Evénement PropertiesChanged.

		/// <summary>
		/// Lets the Initialized event fire even when the base class refuses the invocation; every
		/// other event keeps the base decision.
		/// </summary>
		internal override bool CanInvoke(WeakEvent weakEvent, object sender)
		{
			bool result = base.CanInvoke(weakEvent, sender);
			if (result == false)
				result = weakEvent == _initialized;
			return result;
		}

		/// <summary>
		/// Supprime la totalité des injonctions associées à la vue.
		/// </summary>
		/// <param name="view">Instance de la vue.</param>
		public void ClearViolations(TEntityView view)
		{
			if (view is null)
				throw new ArgumentNullException(nameof(view));
			// Empties the view's violations and then asks the view to raise its property changes
			// through RaisePropertiesChanged.
			view.Violations.Clear();
			RaisePropertiesChanged(view);
		}
		/// <summary>
		/// Hidden from editor browsing. The view is cast to IRaisePropertyChangedObject, which
		/// throws InvalidCastException if the view does not implement it.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void RaisePropertiesChanged(TEntityView view)
		{
			if (view is null)
				throw new ArgumentNullException(nameof(view));
			((IRaisePropertyChangedObject)view).RaisePropertiesChanged();
		}
	}
}
