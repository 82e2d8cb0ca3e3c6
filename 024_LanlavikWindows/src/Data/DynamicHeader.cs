/*
 * Holds only a display label for a header, with no change notification.
 */
namespace Lanlavik.Windows.Data
{
    internal class DynamicHeader
    {
        private string _displayLabel;

        public string DisplayLabel
        {
            get { return _displayLabel; }
            set { _displayLabel = value; }
        }
    }
}
