using System.Diagnostics.CodeAnalysis;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Windows.Data.Internal;
using System;

namespace Lanlavik.Windows.Data.PropertyDescription
{
	/// <summary>
	/// Represents the event data sent to the <see cref="ViewEvent{T}"/> of an <see cref="IInputPropertyDescriptor"/>.
	/// </summary>
	/// <typeparam name="TEntity">The type of the business entity</typeparam>
	/// <typeparam name="TEntityView">The type of the view handling the business entity</typeparam>
	public class InputPropertyDescriptorEventArgs<TEntity, TEntityView> : WeakEventArgs, IBusinessResultContextProxy, IBusinessResultEntitySource
		where TEntity : class
		where TEntityView : ViewBase<TEntity>
	{
		private readonly TEntityView _entityView;

		/// <summary>
		/// Initializes an instance of <see cref="InputPropertyDescriptorEventArgs{TEntity,TEntityView}"/>
		/// </summary>
		/// <param name="entityView">an instance of the view on the business entity which contains the property changed value</param>
		public InputPropertyDescriptorEventArgs(TEntityView entityView)
		{
			this._entityView = entityView;
		}

		/// <summary>
		/// Gets the view of the business entity which contains the propety changed value
		/// </summary>
		public TEntityView EntityView
		{
			get
			{
				return this._entityView;
			}
		}

		/// <summary>
		/// The view itself serves as the context; the view type is expected to implement
		/// IBusinessResultContext.
		/// </summary>
		private IBusinessResultContext BusinessResultContext
		{
			get
			{
				return this.EntityView;
			}
		}

		#region IBusinessResultContextProxy Members

		IBusinessResultContext IBusinessResultContextProxy.Context
		{
			get
			{
				return this.BusinessResultContext;
			}
		}

		#endregion

		#region IBusinessResultContext Members

		void IBusinessResultContext.BeginBusinessResultSession()
		{
			this.BusinessResultContext.BeginBusinessResultSession();
		}

		void IBusinessResultContext.EndBusinessResultSession()
		{
			this.BusinessResultContext.EndBusinessResultSession();
		}

		bool IBusinessResultContext.IsBusinessResultSession
		{
			get
			{
				return this.BusinessResultContext.IsBusinessResultSession;
			}
		}

		/// <summary>
		/// Checks for the business results pending for the entity context.
		/// </summary>
		/// <param name="businessResult">The result from business operation.</param>
		/// <returns>
		/// 	<c>true</c> if there is any business result pending for the current context; otherwise, <c>false</c>.
		/// </returns>
		protected virtual bool CheckBusinessResultsPending(BusinessResult businessResult)
		{
			return this.BusinessResultContext.CheckBusinessResultsPending(businessResult);
		}

		bool IBusinessResultContext.CheckBusinessResultsPending(BusinessResult businessResult)
		{
			return this.CheckBusinessResultsPending(businessResult);
		}
		#endregion

		#region IBusinessResultEntitySource
		/// <summary>
		/// These event args carry no entity of their own and are never a root node.
		/// </summary>
		object IBusinessResultEntitySource.GetEntity()
		{
			return null;
		}

		bool IBusinessResultEntitySource.IsRootNode
		{
			get { return false; }
		}
		#endregion
	}

	/// <summary>
	/// Represents the event data sent to the <see cref="ViewEvent{T}"/> of an <see cref="IInputPropertyDescriptor"/>.
	/// </summary>
	/// <typeparam name="TEntity">The type of the business entity</typeparam>
	/// <typeparam name="TEntityView">The type of the view handling the business entity</typeparam>
	/// <typeparam name="TPropertyValue">The type of the property's value</typeparam>
	[SuppressMessage("Microsoft.Design", "CA1005:AvoidExcessiveParametersOnGenericTypes")]
	public abstract class InputPropertyDescriptorEventArgs<TEntity, TEntityView, TPropertyValue> : InputPropertyDescriptorEventArgs<TEntity, TEntityView>
		where TEntity : class
		where TEntityView : ViewBase<TEntity>
	{
		private readonly InputPropertyDescriptor<TEntity, TEntityView, TPropertyValue> _property;
		private readonly TPropertyValue _currentValue;

		/// <summary>
		/// Initializes an instance of <see cref="InputPropertyDescriptorEventArgs{TEntity,TEntityView,TPropertyValue}"/>
		/// </summary>
		/// <param name="property">the property changed</param>
		/// <param name="entityView">an instance of the view on the business entity which contains the property changed value</param>
		/// <param name="currentValue">the old value before property changing</param>
		public InputPropertyDescriptorEventArgs(
			InputPropertyDescriptor<TEntity, TEntityView, TPropertyValue> property,
			TEntityView entityView,
			TPropertyValue currentValue)
			: base(entityView)
		{
			this._property = property;
			this._currentValue = currentValue;
		}

		/// <summary>
		/// Gets the <see cref="InputPropertyDescriptor{TEntity,TEntityView,TPropertyValue}">property</see> changed
		/// </summary>
		public InputPropertyDescriptor<TEntity, TEntityView, TPropertyValue> Property
		{
			get
			{
				return this._property;
			}
		}

		/// <summary>
		/// Gets the old value before property changing
		/// </summary>
		public TPropertyValue CurrentValue
		{
			get
			{
				return this._currentValue;
			}
		}

		/// <summary>
		/// Gets the trigger of the property changed
		/// </summary>
		public PropertyChangeTrigger PropertyChangeTrigger
		{
			get
			{
				// The change counts as made by the UI only when the view reports this property as
				// the one being changed visually.
				TEntityView entityView = this.EntityView;
				if (object.Equals(entityView.PropertyChangingByVisual, this.Property.Name))
					return PropertyChangeTrigger.ByUI;
				return PropertyChangeTrigger.ByView;
			}
		}
	}
}
