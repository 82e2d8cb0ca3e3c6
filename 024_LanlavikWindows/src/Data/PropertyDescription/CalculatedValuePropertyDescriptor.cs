using System;
using Lanlavik.ComponentModel;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Data.MetaData;
using Lanlavik.Data.PropertyDescription;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Windows.Data.PropertyDescription
{
	/// <summary>
	/// Represents a <see cref="ReadOnlyPropertyDescriptor{TEntity,TEntityView,TPropertyValue}">read only property</see> which is calculated during reading.
	/// </summary>
	/// <typeparam name="TEntity">The type of the business entity</typeparam>
	/// <typeparam name="TEntityView">The type of the view handling the business entity</typeparam>
	/// <typeparam name="TPropertyValue">The type of the property's value</typeparam>
	/// <remarks>
	/// The behavior of <c>LabelProperty</c> and <c>UserFriendlyNameProperty</c> depends to this kind of property descriptor.
	/// </remarks>
	[SuppressMessage("Microsoft.Design", "CA1005:AvoidExcessiveParametersOnGenericTypes")]
	public abstract class CalculatedValuePropertyDescriptor<TEntity, TEntityView, TPropertyValue> : ReadOnlyPropertyDescriptor<TEntity, TEntityView, TPropertyValue>, ICalculatedValuePropertyDescriptor
		where TEntity : class
		where TEntityView : ViewBase<TEntity>
	{
		private ViewEvent<CalculatedValuePropertyChangedEventArgs<TEntity, TEntityView, TPropertyValue>> _calculatedValue;

		internal CalculatedValuePropertyDescriptor(string name)
			: base(name)
		{
		}

		/// <summary>
		/// Occurs when <see cref="ICalculatedValuePropertyDescriptor.OnCalculateValue(object)"/> of its view is invoking with <see cref="CalculatedValuePropertyChangedEventArgs{TEntity,TEntityView,TPropertyValue}"/> as parameter.
		/// </summary>
		/// <remarks>
		/// <para>The event is executed in the <see cref="InvocationList.Instance">instance</see> of <see cref="InputPropertyDescriptorEventArgs{TEntity,TEntityView,TPropertyValue}.EntityView"/> invocation list.</para>
		/// </remarks>
		/// <example>
		/// <code lang="Visual Basic">
		/// Private Event CalculatedValueProperty(ByVal sender As Object, ByVal e As Lanlavik.Windows.Data.PropertyDescription.CalculatedValuePropertyChangedEventArgs(Of MyEntity, MyView, String))
		///
		/// Private Sub MyView_CalculatedValue(ByVal sender As Object, ByVal e As Lanlavik.Windows.Data.PropertyDescription.CalculatedValuePropertyChangedEventArgs(Of MyEntity, MyView, String))
		///
		///     Dim view As MyView = e.EntityView
		///     Dim entity As MyEntity = view.DataSource
		///
		///     "[...]"
		///     e.CalculatedValue = "blabla"
		///
		/// End Sub
		/// </code>
		/// </example>
		public event EventHandler<CalculatedValuePropertyChangedEventArgs<TEntity, TEntityView, TPropertyValue>> CalculatedValue
		{
			add
			{
				// The view event is created once, on first subscription, and reused for later
				// handlers; handlers are held through WeakEventHelper.
				var handler = this._calculatedValue ?? new ViewEvent<CalculatedValuePropertyChangedEventArgs<TEntity, TEntityView, TPropertyValue>>(ComponentModel.RoutingStrategy.Instance, TargetTypeViewEvent.EventStatic | TargetTypeViewEvent.InstanceView, this, "CalculatedValue");
				WeakEventHelper.Add(ref handler, value);
				if (this._calculatedValue == null)
					this._calculatedValue = handler;
			}
			remove
			{
				WeakEventHelper.Remove(ref this._calculatedValue, value);
			}
		}

		object ICalculatedValuePropertyDescriptor.OnCalculateValue(object view)
		{
			return this.OnCalculateValue((TEntityView)view);
		}

		/// <summary>
		/// Calculates the value.
		/// </summary>
		/// <param name="view">The view.</param>
		/// <returns>The calculated value.</returns>
		protected virtual object OnCalculateValue(TEntityView view)
		{
			// Traces when no handler is attached.
			TraceData.EventInvoke_IsNullEvent(this._calculatedValue, view, this, "CalculatedValue");

			if (this._calculatedValue != null)
			{
				// Handlers start from the default value of TPropertyValue, not from the property's
				// current value.
				var eventArgs = new CalculatedValuePropertyChangedEventArgs<TEntity, TEntityView, TPropertyValue>(this, view, default(TPropertyValue));
				this.OnCalculatedValue(eventArgs);
				return eventArgs.CalculatedValue;
			}

			// Without any handler the calculated value is null.
			return null;
		}

		internal void OnCalculatedValue(CalculatedValuePropertyChangedEventArgs<TEntity, TEntityView, TPropertyValue> eventArgs)
		{
			this.Invoke(ref this._calculatedValue, eventArgs.EntityView, eventArgs);
		}
	}
}
