/*
 * Generic base for attributes holding one typed value. Subclasses supply CreateDefaultValue and
 * the text conversions, and list subclasses fill AutorizedValues. The constructors chain from name
 * and value, to name, to parameterless, so the default is assigned first and a given value
 * replaces it.
 */
using System;
using System.Collections.ObjectModel;
using Lanlavik.Transformer.Base;

namespace Lanlavik.Transformer.Paml.Designer.Model
{
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix")]
	public abstract class SingleValueAttribute<T> : AttributeBase
	{
        T _value;
        T _defaultValue;
      
        public abstract T CreateDefaultValue();

        readonly Collection<T> _autorizedValues = new Collection<T>();

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public SingleValueAttribute()
        {
            // For value types Value is never null, so this branch runs only for reference types
            // such as string. There it calls the overridable CreateDefaultValue during
            // construction, so a new StringAttribute starts with "".
            if(Value==null)
            {
                Value = DefaultValue;
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public SingleValueAttribute(string name) : this()
		{
			Name = name;
		}

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public SingleValueAttribute(string name, T value) : this(name)
		{
            Value = value;
		}

        public T Value
        {
            get { return _value; }
            set
            {
                _value = value;
            }
        }

        /// <summary>
        /// The list only records allowed entries; the Value setter does not check values against
        /// it.
        /// </summary>
        public Collection<T> AutorizedValues
        {
            get
            {
                return _autorizedValues;
            }
        }

        public T DefaultValue
        {
            get
            {
                // The same null test applies here: for value types it never passes, so
                // DefaultValue returns default(T) without calling CreateDefaultValue. For
                // reference types the first result is cached.
                if (_defaultValue == null)
                {
                    _defaultValue = CreateDefaultValue();
                }
                return _defaultValue;
            }
        }

		public override string GetStringFromValue()
		{
			// A null value is written as an empty string instead of throwing.
			if( Value == null )
			{
				return String.Empty;
			}
			return Value.ToString();
		}
	}
}
