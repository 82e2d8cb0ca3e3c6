namespace System.Windows
{
    /// <summary>
    /// Extensions pour l'objet <see cref="DependencyObject"/>.
    /// </summary>
    public static class DependencyObjectExtensions
    {
        /// <summary>
        /// Whether the property still has its default value: nothing (local value, style, template, inheritance...) sets it.
        /// </summary>
        public static bool IsDefaultValue(this DependencyObject obj, DependencyProperty property)
        {
            return DependencyPropertyHelper.GetValueSource(obj, property).BaseValueSource == BaseValueSource.Default;
        }
    }
}
