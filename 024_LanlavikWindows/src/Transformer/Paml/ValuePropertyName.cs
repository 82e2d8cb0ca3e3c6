/*
 * Pairs the XAML attribute name for a DataLink binding with an optional MaxLength attribute name,
 * both read by WriteValueProperty.
 */
namespace Lanlavik.Windows.Transformer.Paml
{
    public class ValuePropertyName
    {
        #region Constructor

        public ValuePropertyName(string bindingPropertyName)
        {
            // Only the binding name is set here, and MaxLengthPropertyName stays null unless
            // assigned.
            this.BindingPropertyName = bindingPropertyName;
        }

        #endregion

        #region Properties

        public string BindingPropertyName { get; set; }
        
        public string MaxLengthPropertyName { get; set; }

        #endregion
    }
}
