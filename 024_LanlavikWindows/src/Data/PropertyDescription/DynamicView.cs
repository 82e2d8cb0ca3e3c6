using System;
using Lanlavik.Data;
using Lanlavik.Data.MetaData;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Windows.Data.PropertyDescription
{
	/// <summary>
	/// Represents a <see cref="CalculatedValuePropertyDescriptor{TEntity,TEntityView,TPropertyValue}">read only property</see> which use a dynamic value.
	/// </summary>
	/// <remarks>
	/// <para>
	/// This property type is defined just to overide <see cref="ICalculatedValuePropertyDescriptor.OnCalculateValue"/>, so the compile-time type is <see cref="CalculatedValuePropertyDescriptor{TEntity,TEntityView,TPropertyValue}"/>
	/// but the run-time type is of this property type.
	/// </para>
	/// </remarks>
	public class DynamicViewCalculatedValueProperty : CalculatedValuePropertyDescriptor<DynamicEntity, DynamicView, object>, IDynamicPropertyDescriptor
	{
		internal DynamicViewCalculatedValueProperty(DynamicViewCalculatedValuePropertyInfo propertyInfo)
			: base(propertyInfo.Name)
		{
		}

		/// <summary>
		/// Calculates the value.
		/// </summary>
		/// <param name="view">The view.</param>
		/// <returns>The calculated value.</returns>
		protected override object OnCalculateValue(DynamicView view)
		{
			// All dynamic calculated properties are computed through the shared instance
			// calculated values property, not through their own handlers.
			var eventArgs = new CalculatedValuePropertyChangedEventArgs<DynamicEntity, DynamicView, object>(this, view, null);
			DynamicView.CalculatedValuesProperty.OnCalculatedValue(eventArgs);
			return eventArgs.CalculatedValue;
		}
	}

	/// <summary>
	/// Represents a <see cref="CalculatedValuePropertyDescriptor{TEntity,TEntityView,TPropertyValue}">read only property</see> which is based on the instance
	/// </summary>
	/// <remarks>
	/// 	<para>
	/// The behavior of <c>LabelProperty</c> and <c>UserFriendlyNameProperty</c> depends to this kind of property descriptor.
	/// </para>
	/// </remarks>
	public sealed class DynamicViewInstanceCalculatedValuesProperty : CalculatedValuePropertyDescriptor<DynamicEntity, DynamicView, object>
	{
		internal DynamicViewInstanceCalculatedValuesProperty()
			: base("thisCalculedValues")
		{
		}

		/// <summary>
		/// Gets value for this property descriptor.
		/// </summary>
		/// <param name="view">The view.</param>
		/// <returns>The value.</returns>
		protected override object GetValue(DynamicView view)
		{
			// This property only routes calculations; values must be read per property name.
			throw new NotSupportedException("Use the GetValue(dynamicEntityView, propertyName) method");
		}
	}
}
