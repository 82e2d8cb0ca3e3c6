/*
 * Base for the typed attributes of a designer element: each subclass turns its value into text and
 * back. The PAML writer reads the name, the binding and the default flag to decide what to emit.
 */
using System;
using Lanlavik.Transformer.Base;

namespace Lanlavik.Transformer.Paml.Designer.Model
{
	public abstract class AttributeBase
	{
		public AttributeBase()
		{
			// A new attribute counts as default, so the writer skips it until this flag is
			// cleared. Assigning Value does not clear it.
			IsDefaultValue = true;

            if ( ParentElementName == null )
            {
                ParentElementName = "?";
            }
		}

        public string ParentElementName
        {
            get; internal set;
        }

		public string Name
		{
			get; protected set;
		}

		public string Category
		{
			get; set;
		}

		public bool IsAttributeReadOnly
		{
			get; set;
		}

		public bool IsDefaultValue
		{
			get; set;
		}

        public bool IsBinded
        {
            get;
            set;
        }

        public string ValueId
        {
            get;
            set;
        }

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
		public abstract string GetStringFromValue();

		/// <summary>
		/// Subclasses that read text override this; the base version throws
		/// NotImplementedException.
		/// </summary>
		public virtual void SetValueFromString(string value)
		{
			throw new NotImplementedException("L'attribut dérivé doit implémenter cette méthode.");
		}
	}
}
