using System.Windows;

namespace Lanlavik.Windows.Transformer.Paml.Designer
{
    /// <summary>
    /// Non documenté
    /// </summary>
    public class FilterElementOrAttributeEventArgs: RoutedEventArgs
    {
        /// <summary>
        /// Entries are shown by default; a handler must set this false to hide one.
        /// </summary>
        private bool _showNodeOrAttribute = true;

        /// <summary>
        /// Non documenté
        /// </summary>
        public string NodeName { get; set; }

        /// <summary>
        /// Non documenté
        /// </summary>
        public string AttributeName { get; set; }

        /// <summary>
        /// Non documenté
        /// </summary>
        public bool ShowNodeOrAttribute
        {
            get { return _showNodeOrAttribute; }
            set { _showNodeOrAttribute = value; }
        }
    }
}
