/*
 * Holds what DataLinkFormatTextConverter reads on each conversion: the target object and property
 * behind weak references, so the converter doesn't keep them alive, plus the format text held
 * strongly.
 */
using System;
using System.Windows;


namespace Lanlavik.Windows.Data
{
    internal class DataLinkFormatTextConverterParams
    {
        // on utilise des weelreferences pour eviter de bloquer
        // des objets du type framework resource.
        private WeakReference _targetObject;
        private WeakReference _targetProperty;
        private string _formatText;

        public DataLinkFormatTextConverterParams(DependencyObject targetObject, DependencyProperty targetProperty,
                                                 string formatText)
        {
            this._targetObject = new WeakReference(targetObject);
            this._targetProperty = new WeakReference(targetProperty);

            this._formatText = formatText;
        }

        public DependencyObject TargetObject
        {
            // Returns null once the target has been collected, and the converter then works with a
            // null object.
            get { return this._targetObject.Target as DependencyObject; }
        }

        public DependencyProperty TargetProperty
        {
            get { return this._targetProperty.Target as DependencyProperty; }
        }

        public string FormatText
        {
            get { return this._formatText; }
            set { this._formatText = value; }
        }
    }
}
