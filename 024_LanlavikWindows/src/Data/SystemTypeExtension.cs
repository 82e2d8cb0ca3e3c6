#define CODE_ANALYSIS

namespace Lanlavik.Windows.Data
{
    using System;
    using System.Windows.Markup;

    /// <summary>
    /// This unique markup extension makes it possible to take into account all the native types and structures
    /// in the attributes of the XAML code while ensuring a very strict strongly typing.
    /// </summary>
    /// <remarks>Usage:
    /// attribute="{sys:Int 3}"
    /// attribute="{sys:Bool true}"
    /// attribute="{Binding Converter={conv:NullableTypeConverter {sys:Int}}}"
    /// attribute="{Binding Converter={conv:NullableTypeConverter {x:Type sys:Int16}}}"
    ///
    /// Using {Binding Converter={conv:NullableTypeConverter {sys:Int}}}
    /// you can specify a value to convert back to null in a Binding context on editable controls.
    /// If this value is predefined cf. 84, it will be automatically converted.
    /// For intance :
    /// {Binding Converter={conv:NullableTypeConverter {sys:Int 84}}} Will return null if value = 84.
    /// Usefull to return Null Value when user is empty text in a DateTimePicker.
    /// Working with Datagrid EditMode : this permits the data layer to refresh correctly the row when validation is done.
    /// </remarks>
    public class SystemTypeExtension : MarkupExtension
    {
        /// <summary>
        /// Holds the boxed value of the last typed property set. Because each setter takes a
        /// specific CLR type, XAML converts the attribute text to that type; for example, Int set
        /// from the text 3 yields an Int32, not the string "3".
        /// </summary>
        private object parameter;

        /// <summary>
        /// SuppressMessage is conditional on CODE_ANALYSIS. The define at the top of this file
        /// keeps these attributes in the compiled assembly.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1044:PropertiesShouldNotBeWriteOnly", Justification = "Seul le Write est accessible, le Get se fait au travers de ProvideValue.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "int", Justification = "La meilleure façon de représenter le type, c'est justement de le nommer ainsi.")]
        public int Int
        {
            // Setting another typed property replaces this value, so only the last one set is
            // provided.
            set { this.parameter = value; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1044:PropertiesShouldNotBeWriteOnly", Justification = "Seul le Write est accessible, le Get se fait au travers de ProvideValue.")]
        public double Double
        {
            set { this.parameter = value; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1044:PropertiesShouldNotBeWriteOnly", Justification = "Seul le Write est accessible, le Get se fait au travers de ProvideValue.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "float", Justification = "La meilleure façon de représenter le type, c'est justement de le nommer ainsi.")]
        public float Float
        {
            set { this.parameter = value; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "bool", Justification = "La meilleure façon de représenter le type, c'est justement de le nommer ainsi.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1044:PropertiesShouldNotBeWriteOnly", Justification = "Seul le Write est accessible, le Get se fait au travers de ProvideValue.")]
        public bool Bool
        {
            set { this.parameter = value; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1044:PropertiesShouldNotBeWriteOnly", Justification = "Seul le Write est accessible, le Get se fait au travers de ProvideValue.")]
        public byte Byte
        {
            set { this.parameter = value; }
        }

        /// <summary>
        /// When implemented in a derived class, returns an object that is provided as the value of the target property for this markup extension.
        /// </summary>
        /// <param name="serviceProvider">A service provider helper that can provide services.</param>
        /// <returns>The object value to set on the property where the extension is applied.</returns>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // Returns null when no typed property was set. Every target using this extension
            // instance receives the same boxed object.
            return this.parameter;
        }
    }
}
