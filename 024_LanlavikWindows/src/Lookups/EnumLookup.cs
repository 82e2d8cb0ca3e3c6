using System;
using System.Globalization;
using System.Reflection;

namespace Lanlavik.Windows.Lookups
{
	/// <summary>
	/// Enum Entity
	/// </summary>
	public class EnumEntity<TEnum>
	{
		/// <summary>
		/// Gets or sets the value.
		/// </summary>
		/// <value>
		/// The value.
		/// </value>
		[Lanlavik.Data.Key]
		public TEnum Value { get; set; }
	}

	/// <summary>
	/// Enum View
	/// </summary>
	/// <typeparam name="TEnum">The type of the enum.</typeparam>
	public class EnumView<TEnum> : Windows.Data.EntityViewBase<EnumEntity<TEnum>>
	{
		/// <summary>
		/// Static fields exist once per closed TEnum, so each enum type keeps its own reflection
		/// cache.
		/// </summary>
		private static MethodInfo _getResourceStringMethodInfo = null;
		private static MethodInfo _getResourceStringGenericMethodInfo = null;
		private static Type _realEnumType = null;
		/// <summary>
		/// Value property
		/// </summary>
		public static readonly Windows.Data.PropertyDescription.EntityValueProperty<EnumEntity<TEnum>, EnumView<TEnum>, TEnum> ValueProperty = new Windows.Data.PropertyDescription.EntityValueProperty<EnumEntity<TEnum>, EnumView<TEnum>, TEnum>("Value");

		/// <summary>
		/// Gets the label.
		/// </summary>
		/// <value>
		/// The label.
		/// </value>
		[Lanlavik.Data.DependOn("Value")]
		public string Label
		{
			get
			{
				try
				{
					var res = string.Empty;

					var module = Module as Internal.ILookupModule;

					// The empty placeholder row shows a blank label, not the translation of a
					// default value.
					if (module != null && Entity == module.EmptyEntity)
					{
						return string.Empty;
					}

					// Le type Enum peut etre un enum nullable'(rare)
					if (_realEnumType == null)
					{
						_realEnumType = typeof(TEnum);
						// For Nullable<T> the enum is the first generic argument. Any generic
						// TEnum is unwrapped the same way.
						if (typeof(TEnum).IsGenericType)
						{
							_realEnumType = typeof(TEnum).GetGenericArguments()[0];
						}
					}
					// mais attention pour les enum nullable, EnumHelper.GetResourceString ne cast pas la valeur dans le reel type enum
					// donc on utilise directement GetResource puisqu'on a deja recupere Convert.ToString de la valeur 
					if (_realEnumType != null && typeof(TEnum) != _realEnumType)
					{						
						if (_getResourceStringMethodInfo == null)
						{
							_getResourceStringMethodInfo = typeof(Lanlavik.Data.EnumHelper).GetMethod("GetResourceString");
						}

						if (_getResourceStringGenericMethodInfo == null)
						{
							// The generic method is built once per TEnum, because the unwrapped
							// enum type is only known at run time.
							_getResourceStringGenericMethodInfo = _getResourceStringMethodInfo.MakeGenericMethod(new Type[] { _realEnumType });
						}

						// A null nullable value leaves the label empty.
						if (Value != null)
						{
							res = Convert.ToString(_getResourceStringGenericMethodInfo.Invoke(null, new object[] { Value }), CultureInfo.CurrentCulture);
						}
					}
					else
					{
						res = Lanlavik.Data.EnumHelper.GetResourceString<TEnum>(Value);
					}

					return res;
				}
				catch
				{
					// Any failure in the translation path falls back to the raw value's text.
					return Convert.ToString(Value, CultureInfo.CurrentCulture);
				}
			}
		}

		/// <summary>
		/// Gets or sets the value.
		/// </summary>
		/// <value>
		/// The value.
		/// </value>
		public TEnum Value
		{
			get { return GetValue(ValueProperty); }
			set { SetValue(ValueProperty, value); }
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="EnumView{TEnum}"/> class.
		/// </summary>
		public EnumView()
		{
		}
	}
}
