/*
 * String attribute whose default is the empty string and whose text input is stored as it is. It
 * is also the base of the list-restricted attributes.
 */
using System;
using Lanlavik.Transformer.Base;

namespace Lanlavik.Transformer.Paml.Designer.Model
{
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix")]
	public class StringAttribute : SingleValueAttribute<string>
	{
        private string _validationPattern = String.Empty;

		public StringAttribute()
		{
		}

        public StringAttribute(String name)
            : base(name)
		{
		}

        public StringAttribute(string name, string value) : base(name, value)
		{
		}

		/// <summary>
		/// This is called from the SingleValueAttribute constructor, so each new instance holds ""
		/// until a value is given.
		/// </summary>
		public override string CreateDefaultValue()
		{
			return String.Empty;
		}

		public override void SetValueFromString(string value)
		{
            // The text is neither parsed nor checked: whatever is passed, null included, becomes
            // Value.
            Value = value;
		}

        public string ValidationPattern
        {
            get
            {
                return _validationPattern;
            }
            set
            {
                _validationPattern = value;
            }
        }
	}
}
