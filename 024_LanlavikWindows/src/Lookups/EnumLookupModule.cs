/*
 * Base lookup over an enum type. LoadValues yields the enum's members, and LoadEntitiesInternal
 * wraps each one in an EnumEntity unless its description attribute hides it from lookups. The
 * text, key and view conversions then match against the loaded Items by label or by value.
 */
namespace Lanlavik.Windows.Lookups
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Linq;
	using Lanlavik.Data;
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Lookups.Internal;

	public class EnumLookupModule<TSelf,TEnum,TParams>
		: UILookupModuleBase<TSelf,EnumEntity<TEnum>,EnumView<TEnum>,TEnum,TParams,EntityViewBase<TParams>>
		where TSelf : EnumLookupModule<TSelf,TEnum,TParams>, new()
		where TParams : class, new()
	{
		public override void ClearFilters()
		{
			//EnumLookup non filtrable
		}

		protected override string ViewToText(EnumView<TEnum> view)
		{
			if (view == null)
			{
				return string.Empty;
			}
			return view.Label;
		}

		protected override TEnum EntityToKey(EnumEntity<TEnum> entity)
		{
			if (entity == null)
			{
				return default(TEnum);
			}
			return entity.Value;
		}

		protected override EnumView<TEnum> TextToView(string text)
		{
			foreach (EnumView<TEnum> item in Items)
			{
				// Matching ignores case under the current culture and skips items with no label.
				// The first match wins, and null is returned when none matches.
				if (item.Label != null && item.Label.Equals(text, StringComparison.CurrentCultureIgnoreCase))
				{
					return item;
				}
			}
			return null;
		}

		protected sealed override IEnumerable<EnumEntity<TEnum>> LoadEntitiesInternal()
		{
			List<EnumEntity<TEnum>> entities = new List<EnumEntity<TEnum>>();
			foreach (TEnum enumValue in LoadValues())
			{
				EnumValueDescriptionAttribute attribute;
		
				// Values without an EnumValueDescriptionAttribute are always listed; values with
				// one are listed only when VisibleInLookup is true.
				if (EnumHelper.TryGetAttribute(enumValue, out attribute))
				{
					if(attribute.VisibleInLookup)
						entities.Add(new EnumEntity<TEnum> { Value = enumValue });
				}
				else
				{
					entities.Add(new EnumEntity<TEnum> { Value = enumValue });
				}
			}
			return entities;
		}

		protected virtual IEnumerable<TEnum> LoadValues()
		{
			// Dans le cadre d'une enum nullable, typeof(TEnum).GetGenericArguments() permet de récupérer le type de l'enum
			Type type = typeof(TEnum);
			if (!typeof(TEnum).IsEnum)
			{
				// For a nullable enum, TEnum is not itself an enum, so its single generic argument
				// supplies the underlying enum type.
				type = typeof(TEnum).GetGenericArguments().First();
			}
			Array values = Enum.GetValues(type);

			foreach (TEnum enumValue in values)
				yield return enumValue;
		}

		protected sealed override EnumView<TEnum> KeyToItem(TEnum key)
		{
			foreach (var view in Items)
			{
				// Views holding EmptyEntity are skipped, so a key that equals their value still
				// resolves to a real item. A key missing from Items gets a new view built on the
				// spot.
				if (view.Value.Equals(key) && view.Entity != EmptyEntity)
				{
					return view;
				}
			}
			return CreateView(new EnumEntity<TEnum> { Value = key });
		}

		protected internal override IList InitializeSelection(IEnumerable values)
		{
			// A null input gives an empty list. An element that is not a TEnum makes the
			// List<TEnum> Add throw.
			IList enumValues = new List<TEnum>();
			if (values != null)
			{
				foreach (var value in values)
				{
					enumValues.Add(value);
				}
			}
			return enumValues;
		}
	}
}
