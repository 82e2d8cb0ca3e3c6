/*
 * Adds a string attribute view: a generic form carrying a validation pattern, and a concrete form
 * that treats an empty string as the default value.
 */
using System;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;
using IE = Lanlavik.Transformer.Paml.Designer.Model;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Windows.Transformer.Paml.Designer
{
    public class StringAttributeView<TEntity>: 
        SingleValueAttributeView<TEntity, String>
        where TEntity: IE.StringAttribute
    {
        /// <summary>
        /// Like the base descriptors, this exists once per closed type.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
        public static readonly EntityValueProperty<StringAttributeView<TEntity>, string> ValidationPatternProperty
            = new EntityValueProperty<StringAttributeView<TEntity>, 
                string
            >("ValidationPattern");

        public String ValidationPattern
        {
            get { return GetValue(ValidationPatternProperty); }
            set { SetValue(ValidationPatternProperty, value); }
        }
        /// <summary>
        /// True for any non-empty pattern; null and "" both give false.
        /// </summary>
        [DependOn("ValidationPattern")]
        public bool HasValidationPattern
        {
            get { return !string.IsNullOrEmpty(ValidationPattern); }
        }


    }
    public class StringAttributeView: 
        StringAttributeView<IE.StringAttribute>
    {
        /// <summary>
        /// Unlike the base null test, "" also counts as default, so clearing the text makes
        /// ValueProperty_Changed set IsDefaultValue from IsBinded instead of dropping the binding.
        /// </summary>
        protected override bool HasValueSetToDefault()
        {
            return string.IsNullOrEmpty(Value);
        }
    }
}
