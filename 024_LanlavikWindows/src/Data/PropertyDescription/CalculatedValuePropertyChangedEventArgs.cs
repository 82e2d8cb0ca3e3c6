using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Data;

namespace Lanlavik.Windows.Data.PropertyDescription
{
	/// <summary>
	/// Represents the event data sent to the <see cref="ViewEvent{T}"/> of a <see cref="CalculatedValuePropertyDescriptor{TEntity,TEntityView,TPropertyValue}"/>.
	/// </summary>
	/// <typeparam name="TEntity">The type of the business entity</typeparam>
	/// <typeparam name="TEntityView">The type of the view handling the business entity</typeparam>
	/// <typeparam name="TPropertyValue">The type of the property's value</typeparam>
	[SuppressMessage("Microsoft.Design", "CA1005:AvoidExcessiveParametersOnGenericTypes")]
	public class CalculatedValuePropertyChangedEventArgs<TEntity, TEntityView, TPropertyValue> : InputPropertyDescriptorEventArgs<TEntity, TEntityView, TPropertyValue>
		where TEntity : class
		where TEntityView : ViewBase<TEntity>
	{
		private TPropertyValue _calculatedValue;
		private readonly IEnumerable<string> _dependOnPropertyNames;

		/// <summary>
		/// Initializes an instance of<see cref="CalculatedValuePropertyChangedEventArgs{TEntity,TEntityView,TPropertyValue}"/>
		/// </summary>
		/// <param name="property">the property changed</param>
		/// <param name="entityView">an instance of the view on the business entity which contains the property changed value</param>
		/// <param name="currentValue">the old value before property changing</param>
		/// <param name="dependOnPropertyNames">The name of the property to depend on.</param>
		public CalculatedValuePropertyChangedEventArgs(
			InputPropertyDescriptor<TEntity, TEntityView, TPropertyValue> property,
			TEntityView entityView,
			TPropertyValue currentValue,
			params string[] dependOnPropertyNames)
			: base(property, entityView, currentValue)
		{
			// The calculated value starts equal to the current value, so a handler that sets
			// nothing returns the current value.
			this._calculatedValue = currentValue;
			// May be an empty array when no dependency names are passed.
			this._dependOnPropertyNames = dependOnPropertyNames;
		}

		/// <summary>
		/// Gets or sets the calculated value with this <see cref="InputPropertyDescriptorEventArgs{TEntity,TEntityView,TPropertyValue}.CurrentValue">current value</see>
		/// </summary>
		public TPropertyValue CalculatedValue
		{
			set
			{
				this._calculatedValue = value;
			}
			get
			{
				return this._calculatedValue;
			}
		}

		/// <summary>
		/// Gets the name of property to depend on.
		/// </summary>
		public IEnumerable<string> DependOnPropertyNames
		{
			get
			{
				return this._dependOnPropertyNames;
			}
		}
	}
}
