using System;
using System.Collections.ObjectModel;
using Lanlavik.Windows.Data.Internal;
using System.Collections.Generic;
using Lanlavik.Data;
using System.ComponentModel;
using Lanlavik.Data.PropertyDescription;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Windows.Data.PropertyDescription
{
	#region EntityListPropertyBase
	/// <summary>
	/// Description d'une propriété de type liste d'une entité
	/// </summary>
	/// <typeparam name="TEntity">Type de l'entité</typeparam>
	/// <typeparam name="TEntityView">Type interne de l'entité</typeparam>
	/// <typeparam name="TPropertyListEntity">Type de la propriété liste</typeparam>
	/// <typeparam name="TPropertyListEntityView">Type interne d'une propriété liste</typeparam>
	/// <typeparam name="TListView">Type de la liste de vue</typeparam>
	/// <remarks>Utilisation interne</remarks>
	[SuppressMessage("Microsoft.Design", "CA1005:AvoidExcessiveParametersOnGenericTypes")]
	public class EntityListPropertyBase<TEntity, TEntityView, TPropertyListEntity, TPropertyListEntityView, TListView>
		: ListPropertyDescriptor<TEntity, TEntityView, TPropertyListEntity, TPropertyListEntityView, TListView>,
		IEntityPropertyDescriptor,
		IPropertyDescriptorTypeProvider
		where TEntity : class
		where TEntityView : ViewBase<TEntity>
		where TPropertyListEntity : class
		where TPropertyListEntityView : IViewBase<TPropertyListEntity>
	{

		/// <summary>
		/// Initializes a new instance of the <see cref="EntityListPropertyBase&lt;TEntity, TEntityView, TPropertyListEntity, TPropertyListEntityView, TListView&gt;"/> class.
		/// </summary>
		/// <param name="name">The name.</param>
		public EntityListPropertyBase(string name)
			: base(name)
		{
		}

		#region IPropertyDescriptorTypeProvider Members

		Type IPropertyDescriptorTypeProvider.GetViewType()
		{
			// Reports the child view type so callers can resolve the view type of list items.
			return typeof(TPropertyListEntityView);
		}

		#endregion

		#region ListPropertyDescriptor<...> Members

		/// <summary>
		/// Deferred removal is treated as in progress only when the list defers removals and either
		/// several items are being removed at once or the deferred end-edit on save has already
		/// run.
		/// </summary>
		private static bool IsRemovingDefferedItems(ListView<TPropertyListEntityView> items)
		{
			return items.IsRemovalDefferedInternal &&
				(items.IsRemovingMultipleItems || items.Module.Manager.DefferedEndEditOnSaveExecuted);
		}

		/// <summary>
		/// Gets the removed items from the given list.
		/// </summary>
		/// <param name="items">The list we want to check for non-persisted/removed items.</param>
		/// <returns>Liste d'élément (les éléments passés en paramètres) que l'on souhaite supprimer.</returns>
		public override IList<TPropertyListEntity> GetRemovedItems(ListView<TPropertyListEntityView> items)
		{
			List<TPropertyListEntity> removedItems = new List<TPropertyListEntity>();

			// While a deferred removal is in progress, the removed items are the current
			// selection, not children flagged as deleted.
			if (IsRemovingDefferedItems(items))
			{
				// The selection is captured once and cached on the list. Later calls, including
				// the one made from GetModifiedItems, get the same set even if the selection has
				// changed since. This branch returns the cached list itself, not a read-only
				// wrapper.
				if (items.RemovingEntities == null)
				{
					foreach (TPropertyListEntityView itemSelected in items.GetSelectedItems())
					{
						removedItems.Add(itemSelected.Entity);
					}

					items.RemovingEntities = removedItems;
				}
				else
				{
					removedItems = (List<TPropertyListEntity>)items.RemovingEntities;
				}

				return removedItems;
			}
			else
			{
				// Otherwise, removed items are the children flagged as deleted. Each is reported
				// through its KeyOfEntity.
				for (int index = 0; index < items.ChildrenCount; index++)
				{
					IUpdatableObject updatableItem = (IUpdatableObject)items.GetChildren(index);
					if (updatableItem.IsDeleted)
						removedItems.Add((TPropertyListEntity)updatableItem.KeyOfEntity);
				}

				return new ReadOnlyCollection<TPropertyListEntity>(removedItems);
			}
		}

		/// <summary>
		/// Retourne la liste des sous-entités modifiées sans celles supprimées
		/// </summary>
		/// <param name="items">La liste à vérifier</param>
		/// <returns>Une liste de sous-entités modifiées sans les supprimées</returns>
		public override ReadOnlyCollection<TPropertyListEntity> GetModifiedItems(ListView<TPropertyListEntityView> items)
		{
			// Items pending deferred removal are left out of the modified set, so an entity is
			// never reported as both modified and removed. Outside deferred removal nothing is
			// excluded. The check uses Contains, so it relies on the entity type's equality.
			IList<TPropertyListEntity> removedEntities = IsRemovingDefferedItems(items) ? this.GetRemovedItems(items) : new List<TPropertyListEntity>();
			List<TPropertyListEntity> modifiedItems = new List<TPropertyListEntity>();
			for (int index = 0; index < items.ChildrenCount; index++)
			{
				IUpdatableObject updatableItem = (IUpdatableObject)items.GetChildren(index);
				// Modified and added items are reported through UpdatedEntity, while removed ones
				// use KeyOfEntity.
				TPropertyListEntity entity = (TPropertyListEntity)updatableItem.UpdatedEntity;
				if (updatableItem.IsModified && !removedEntities.Contains(entity))
					modifiedItems.Add(entity);
			}
			return new ReadOnlyCollection<TPropertyListEntity>(modifiedItems);
		}

		/// <summary>
		/// Retourne la liste des sous-entités ajoutées
		/// </summary>
		/// <param name="items">La liste à vérifier</param>
		/// <returns>Une liste de sous-entités ajoutées</returns>
		public override ReadOnlyCollection<TPropertyListEntity> GetAddedItems(ListView<TPropertyListEntityView> items)
		{
			List<TPropertyListEntity> addedItems = new List<TPropertyListEntity>();
			// A null list yields an empty collection instead of an exception.
			if (items != null)
			{
				for (int index = 0; index < items.ChildrenCount; index++)
				{
					IUpdatableObject updatableItem = (IUpdatableObject)items.GetChildren(index);
					if (updatableItem.IsAdded)
						addedItems.Add((TPropertyListEntity)updatableItem.UpdatedEntity);
				}
			}
			return new ReadOnlyCollection<TPropertyListEntity>(addedItems);
		}

		#endregion
	}
	#endregion

	#region EntityListProperty
	/// <summary>
	/// Description d'une propriété de type liste d'une entité
	/// </summary>
	/// <typeparam name="TEntity">Type de l'entité</typeparam>
	/// <typeparam name="TEntityView">Type interne de l'entité</typeparam>
	/// <typeparam name="TPropertyListEntity">Type de la propriété liste</typeparam>
	/// <typeparam name="TPropertyListEntityView">Type interne d'une propriété liste</typeparam>
	/// <remarks>Utilisation par désétialisation de PropertyDescriptorHelper</remarks>
	[SuppressMessage("Microsoft.Design", "CA1005:AvoidExcessiveParametersOnGenericTypes")]
	public class EntityListProperty<TEntity, TEntityView, TPropertyListEntity, TPropertyListEntityView>
		: EntityListPropertyBase<TEntity, TEntityView, TPropertyListEntity, TPropertyListEntityView, ListView<TPropertyListEntityView>>
		where TEntity : class
		where TEntityView : ViewBase<TEntity>
		where TPropertyListEntity : class
		where TPropertyListEntityView : IViewBase<TPropertyListEntity>
	{
		/// <summary>
		/// Classe interne de propriète de type liste d'une entité
		/// </summary>
		/// <param name="name">Name of the property</param>
		public EntityListProperty(string name)
			: base(name)
		{
		}
	}
	#endregion

	#region EntityListPrimitiveProperty
	/// <summary>
	/// Description d'une propriété de type liste de primitives d'une entité
	/// </summary>
	/// <typeparam name="TEntity">Type de l'entité</typeparam>
	/// <typeparam name="TEntityView">Type interne de l'entité</typeparam>
	/// <typeparam name="TPrimitive">Type de la primitive de la liste</typeparam>
	[SuppressMessage("Microsoft.Design", "CA1005:AvoidExcessiveParametersOnGenericTypes")]
	public class EntityListPrimitiveProperty<TEntity, TEntityView, TPrimitive>
		: ListPropertyDescriptor<TEntity, TEntityView, TPrimitive, PrimitiveView<TPrimitive>, IList<TPrimitive>>,
		IEntityListPrimitivePropertyInternal<TPrimitive>,
		IPropertyDescriptorTypeProvider
		where TEntity : class
		where TEntityView : ViewBase<TEntity>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="EntityListPrimitiveProperty&lt;TEntity, TEntityView, TPrimitive&gt;"/> class.
		/// </summary>
		/// <param name="name">The name.</param>
		public EntityListPrimitiveProperty(string name)
			: base(name)
		{
		}

		#region CLR Element
		#region define CLR Events
		private ViewEvent<PrimitiveChangingEventArgs<TPrimitive>> _itemChangingEvent;
		private ViewEvent<PrimitiveChangedEventArgs<TPrimitive>> _itemChangedEvent;
		private ViewEvent<PrimitiveItemsChangingEventArgs<TPrimitive>> _itemsChangingEvent;
		private ViewEvent<PrimitiveItemsChangedEventArgs<TPrimitive>> _itemsChangedEvent;
		#endregion

		#region event PrimitiveChangingEventHandler ItemChanging
		/// <summary>
		/// ItemChanging Event
		/// </summary>
		public event EventHandler<PrimitiveChangingEventArgs<TPrimitive>> ItemChanging
		{
			add
			{
				// The event object is created lazily on the first subscription. The handler is
				// added to a local reference, and the field is assigned only if it was still null,
				// so the stored instance is reused afterwards.
				ViewEvent<PrimitiveChangingEventArgs<TPrimitive>> newEvent = _itemChangingEvent ??
					new ViewEvent<PrimitiveChangingEventArgs<TPrimitive>>(ComponentModel.RoutingStrategy.Direct, TargetTypeViewEvent.EventStatic | TargetTypeViewEvent.InstanceView, typeof(EntityListPrimitiveProperty<TEntity, TEntityView, TPrimitive>), "ItemChanging");
				ComponentModel.WeakEventHelper.Add(ref newEvent, value);
				if (_itemChangingEvent == null)
					_itemChangingEvent = newEvent;
			}
			remove
			{
				// Handlers are removed through WeakEventHelper, matching how they were added.
				ComponentModel.WeakEventHelper.Remove(ref _itemChangingEvent, value);
			}
		}

		[SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures")]
		void IEntityListPrimitivePropertyInternal<TPrimitive>.OnItemChanging(ListPrimitiveView<TPrimitive> sender, UpdatablePropertyChangingEventArgs<PrimitiveEntity<TPrimitive>, PrimitiveView<TPrimitive>, TPrimitive> eventArgs)
		{
			this.OnItemChanging(sender, eventArgs);
		}

		[SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures")]
		internal virtual void OnItemChanging(ListPrimitiveView<TPrimitive> sender, UpdatablePropertyChangingEventArgs<PrimitiveEntity<TPrimitive>, PrimitiveView<TPrimitive>, TPrimitive> eventArgs)
		{
			// The trace call runs whether or not anyone is subscribed. Public args are built only
			// when there are handlers.
			TraceData.EventInvoke_IsNullEvent(this._itemChangingEvent, sender, this, "ItemChanging");
			if (this._itemChangingEvent != null)
			{
				PrimitiveChangingEventArgs<TPrimitive> args = new PrimitiveChangingEventArgs<TPrimitive>(eventArgs.EntityView, eventArgs.CurrentValue, eventArgs.ProposedValue, eventArgs.BusinessResult);
				// Cancel and Handled are copied into the public args and back again afterwards.
				// This is how a handler's decision to cancel or handle the change reaches the
				// internal event args that the caller inspects.
				args.CancelValue = eventArgs.CancelValue;
				args.Handled = eventArgs.Handled;
				this.Invoke(ref this._itemChangingEvent, sender, args);
				eventArgs.CancelValue = args.CancelValue;
				eventArgs.Handled = args.Handled;
			}
		}
		#endregion

		#region event PrimitiveChangedEventHandler ItemChanged
		/// <summary>
		/// ItemChanged Event
		/// </summary>
		public event EventHandler<PrimitiveChangedEventArgs<TPrimitive>> ItemChanged
		{
			add
			{
				ViewEvent<PrimitiveChangedEventArgs<TPrimitive>> newEvent = _itemChangedEvent ??
					new ViewEvent<PrimitiveChangedEventArgs<TPrimitive>>(ComponentModel.RoutingStrategy.Direct, TargetTypeViewEvent.EventStatic | TargetTypeViewEvent.InstanceView, typeof(EntityListPrimitiveProperty<TEntity, TEntityView, TPrimitive>), "ItemChanged");
				ComponentModel.WeakEventHelper.Add(ref newEvent, value);
				if (_itemChangedEvent == null)
					_itemChangedEvent = newEvent;
			}
			remove
			{
				ComponentModel.WeakEventHelper.Remove(ref _itemChangedEvent, value);
			}
		}

		[SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures")]
		[SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
		void IEntityListPrimitivePropertyInternal<TPrimitive>.OnItemChanged(ListPrimitiveView<TPrimitive> sender, UpdatablePropertyChangedEventArgs<PrimitiveEntity<TPrimitive>, PrimitiveView<TPrimitive>, TPrimitive> eventArgs)
		{
			this.OnItemChanged(sender, eventArgs);
		}

		[SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures")]
		[SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
		internal virtual void OnItemChanged(ListPrimitiveView<TPrimitive> sender, UpdatablePropertyChangedEventArgs<PrimitiveEntity<TPrimitive>, PrimitiveView<TPrimitive>, TPrimitive> eventArgs)
		{
			TraceData.EventInvoke_IsNullEvent(this._itemChangedEvent, sender, this, "ItemChanged");
			if (this._itemChangedEvent != null)
			{
				PrimitiveChangedEventArgs<TPrimitive> args = new PrimitiveChangedEventArgs<TPrimitive>(eventArgs.EntityView, eventArgs.CurrentValue);
				// Only Handled flows back here, because a changed event has nothing to cancel.
				args.Handled = eventArgs.Handled;
				this.Invoke(ref this._itemChangedEvent, sender, args);
				eventArgs.Handled = args.Handled;
			}
		}
		#endregion

		#region event PrimitiveItemsChangingEventHandler ItemsChanging
		/// <summary>
		/// ItemsChanging event
		/// </summary>
		public event EventHandler<PrimitiveItemsChangingEventArgs<TPrimitive>> ItemsChanging
		{
			add
			{
				ViewEvent<PrimitiveItemsChangingEventArgs<TPrimitive>> newEvent = _itemsChangingEvent ??
					new ViewEvent<PrimitiveItemsChangingEventArgs<TPrimitive>>(ComponentModel.RoutingStrategy.Direct, TargetTypeViewEvent.EventStatic | TargetTypeViewEvent.InstanceView, typeof(EntityListPrimitiveProperty<TEntity, TEntityView, TPrimitive>), "ItemsChanging");
				ComponentModel.WeakEventHelper.Add(ref newEvent, value);
				if (_itemsChangingEvent == null)
					_itemsChangingEvent = newEvent;
			}
			remove
			{
				ComponentModel.WeakEventHelper.Remove(ref _itemsChangingEvent, value);
			}
		}

		internal virtual void OnItemsChanging(object sender, PrimitiveItemsChangingEventArgs<TPrimitive> eventArgs)
		{
			// Unlike the item-level events, the args object is passed to handlers as it is.
			// CancelItems set by a handler is read directly by SetValue.
			TraceData.EventInvoke_IsNullEvent(this._itemsChangingEvent, sender, "ItemsChanging");
			if (this._itemsChangingEvent != null)
			{
				this.Invoke(ref this._itemsChangingEvent, sender, eventArgs);
			}
		}
		#endregion

		#region event PrimitiveItemsChangedEventHandler ItemsChanged
		/// <summary>
		/// ItemsChanged event
		/// </summary>
		public event EventHandler<PrimitiveItemsChangedEventArgs<TPrimitive>> ItemsChanged
		{
			add
			{
				ViewEvent<PrimitiveItemsChangedEventArgs<TPrimitive>> newEvent = _itemsChangedEvent ??
					new ViewEvent<PrimitiveItemsChangedEventArgs<TPrimitive>>(ComponentModel.RoutingStrategy.Direct, TargetTypeViewEvent.EventStatic | TargetTypeViewEvent.InstanceView, typeof(EntityListPrimitiveProperty<TEntity, TEntityView, TPrimitive>), "ItemsChanged");
				ComponentModel.WeakEventHelper.Add(ref newEvent, value);
				if (_itemsChangedEvent == null)
					_itemsChangedEvent = newEvent;
			}
			remove
			{
				ComponentModel.WeakEventHelper.Remove(ref _itemsChangedEvent, value);
			}
		}

		internal virtual void OnItemsChanged(object sender, PrimitiveItemsChangedEventArgs<TPrimitive> eventArgs)
		{
			TraceData.EventInvoke_IsNullEvent(this._itemsChangedEvent, sender, "ItemsChanged");
			if (this._itemsChangedEvent != null)
			{
				this.Invoke(ref this._itemsChangedEvent, sender, eventArgs);
			}
		}
		#endregion
		#endregion

		#region IPropertyDescriptor Members
		private HashSet<TEntityView> _settingValueViews;
		private bool _lastCancelValue;

		/// <summary>
		/// Method overriden in <see cref="ListPropertyDescriptor"/>
		/// </summary>
		/// <param name="view">View to set</param>
		/// <param name="value">The value to set</param>
		[SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures")]
		protected override void SetValue(TEntityView view, IList<TPrimitive> value)
		{
			// Re-entry guard. While the stored list is being refilled below, its change
			// notifications can call SetValue again for the same view, and that nested call must
			// return without doing anything. The guard is kept per view, so other views of the
			// same descriptor are not blocked.
			if (this._settingValueViews != null && this._settingValueViews.Contains(view))
				return;

			IList<TPrimitive> val = this.GetValue(view);
			// Nothing happens and no event is raised when the new list is the same reference or
			// holds the same elements. For example, setting {1,2} over {1,2} is a no-op.
			if (object.Equals(val, value) || ListHelper.Compare<TPrimitive>(val, value))
				return;

			// Validation errors for this property are cleared before ItemsChanging is raised. They
			// stay cleared even if a handler cancels the change.
			BusinessViolationCollection businessViolationCollection = view.PropertiesViolations[this.Name];
			if (businessViolationCollection != null)
			{
				businessViolationCollection.Clear();
				view.PropertiesViolations.Remove(businessViolationCollection);
				ValidationManager.CleanTechnicalViolationIfNecesssary(view, true);
			}

			ListPrimitive<TPrimitive> list = val as ListPrimitive<TPrimitive>;
			List<TPrimitive> proposedValue = null;
			// Handlers receive a copy rather than the caller's list. Edits a handler makes to the
			// proposed items are what get applied, because value is replaced by this copy below.
			if (value != null)
				proposedValue = new List<TPrimitive>(value);

			// Reset first so LastCancelValue reflects only this call. An early return above leaves
			// the previous result in place.
			this._lastCancelValue = false;
			PrimitiveItemsChangingEventArgs<TPrimitive> arg = new PrimitiveItemsChangingEventArgs<TPrimitive>(this, list, proposedValue);
			this.OnItemsChanging(view, arg);
			this._lastCancelValue = arg.CancelItems;
			if (arg.CancelItems)
				return;
			value = proposedValue;

			// Going from no list to a list, or back to none, builds a new view for the property.
			// Both cases mark the view as modified.
			if (value != null && val == null)
			{
				this.CreateViewFromEntity(view, proposedValue);
				view.SetEditState(EditState.Modified);
			}
			else if (value == null && val != null)
			{
				this.CreateViewFromEntity(view, null);
				view.SetEditState(EditState.Modified);
			}
			else if (!ListHelper.Compare<TPrimitive>(val, value))
			{
				// When both lists exist, the stored instance is cleared and refilled in place
				// rather than replaced. Anything holding that list keeps seeing current contents.
				if (this._settingValueViews == null)
					this._settingValueViews = new HashSet<TEntityView>();
				this._settingValueViews.Add(view);

				try
				{
					val.Clear();
					for (int i = 0; i < value.Count; i++)
					{
						TPrimitive prim = value[i];
						val.Add(prim);
					}

					this.RaiseProperty(view);
				}
				finally
				{
					// Runs even if refilling throws, so the view is never left blocked from later
					// SetValue calls. The set is dropped once no view is in progress.
					this._settingValueViews.Remove(view);
					if (this._settingValueViews.Count == 0)
						this._settingValueViews = null;
				}
			}

			// If there was no list before this call, the one just created is fetched so
			// ItemsChanged can carry it.
			if (list == null)
				list = this.GetValue(view) as ListPrimitive<TPrimitive>;

			PrimitiveItemsChangedEventArgs<TPrimitive> args = new PrimitiveItemsChangedEventArgs<TPrimitive>(this, list);
			this.OnItemsChanged(view, args);
		}

		/// <summary>
		/// Return the removed items
		/// </summary>
		/// <param name="items">The list to check</param>
		/// <returns>The removed items</returns>
		public ReadOnlyCollection<TPrimitive> GetRemovedItems(ListPrimitive<TPrimitive> items)
		{
			// Delegates to the ListView overload, using the list's PrimitiveViews.
			return (ReadOnlyCollection<TPrimitive>)(object)this.GetRemovedItems(items.PrimitiveViews);
		}

		#region IInputPropertyDescriptor Members

		/// <summary>
		/// Return the removed items from a ListView items
		/// </summary>
		/// <param name="items">The list to check</param>
		/// <returns>The removed items</returns>
		public override IList<TPrimitive> GetRemovedItems(ListView<PrimitiveView<TPrimitive>> items)
		{
			List<TPrimitive> removedItems = new List<TPrimitive>();
			for (int index = 0; index < items.ChildrenCount; index++)
			{
				// Deleted children are read through GetChildren. Each removed primitive is
				// unwrapped from its entity's Value.
				IUpdatableObject updatableItem = items.GetChildren(index) as IUpdatableObject;
				if (updatableItem.IsDeleted)
				{
					IPrimitiveEntityInternal entity = updatableItem.KeyOfEntity as IPrimitiveEntityInternal;
					removedItems.Add((TPrimitive)entity.Value);
				}
			}
			return new ReadOnlyCollection<TPrimitive>(removedItems);
		}
		#endregion

		/// <summary>
		/// Return the modified items
		/// </summary>
		/// <param name="items">The list to check</param>
		/// <returns>The modified items</returns>
		public ReadOnlyCollection<TPrimitive> GetModifiedItems(ListPrimitive<TPrimitive> items)
		{
			return this.GetModifiedItems(items.PrimitiveViews);
		}

		#region IInputPropertyDescriptor Members

		/// <summary>
		/// Return the modified items from a ListView items
		/// </summary>
		/// <param name="items">The list to check</param>
		/// <returns>The modified items</returns>
		public override ReadOnlyCollection<TPrimitive> GetModifiedItems(ListView<PrimitiveView<TPrimitive>> items)
		{
			List<TPrimitive> modifiedItems = new List<TPrimitive>();
			// Iterates the visible items through the indexer and unwraps each modified primitive
			// from its entity's Value.
			for (int index = 0; index < items.Count; index++)
			{
				IUpdatableObject updatableItem = items[index];
				if (updatableItem.IsModified)
				{
					IPrimitiveEntityInternal entity = updatableItem.UpdatedEntity as IPrimitiveEntityInternal;
					modifiedItems.Add((TPrimitive)entity.Value);
				}
			}
			return new ReadOnlyCollection<TPrimitive>(modifiedItems);
		}
		#endregion

		/// <summary>
		/// Return the added items
		/// </summary>
		/// <param name="items">The list to check</param>
		/// <returns>The added items</returns>
		public ReadOnlyCollection<TPrimitive> GetAddedItems(ListPrimitive<TPrimitive> items)
		{
			return this.GetAddedItems(items.PrimitiveViews);
		}

		#region IInputPropertyDescriptor Members

		/// <summary>
		/// Return the added items from a ListView items
		/// </summary>
		/// <param name="items">The list to check</param>
		/// <returns>The added items</returns>
		public override ReadOnlyCollection<TPrimitive> GetAddedItems(ListView<PrimitiveView<TPrimitive>> items)
		{
			List<TPrimitive> addedItems = new List<TPrimitive>();
			// Same pattern as for modified items, but reporting items flagged as added.
			for (int index = 0; index < items.Count; index++)
			{
				IUpdatableObject updatableItem = items[index];
				if (updatableItem.IsAdded)
				{
					IPrimitiveEntityInternal entity = updatableItem.UpdatedEntity as IPrimitiveEntityInternal;
					addedItems.Add((TPrimitive)entity.Value);
				}
			}
			return new ReadOnlyCollection<TPrimitive>(addedItems);
		}
		#endregion
		#endregion

		#region IPropertyDescriptorTypeProvider Members

		Type IPropertyDescriptorTypeProvider.GetViewType()
		{
			// The view type reported here is the declared item view type, the primitive view over
			// the raw primitive type.
			return typeof(PrimitiveView<TPrimitive>);
		}

		#endregion

		/// <summary>
		/// Returns true if the last event canceled the value to set
		/// </summary>
		public bool LastCancelValue
		{
			// True when the most recent SetValue that got as far as raising ItemsChanging was
			// cancelled by a handler.
			get
			{
				return this._lastCancelValue;
			}
		}
	}
	#endregion
}
