using System;
using System.Windows;
using System.Windows.Controls;

namespace Lanlavik.Zenrolin.Common
{
    /// <summary />
    public class FileSetViewerControl : ContentControl
    {
        /// <summary>Identifies the SelectedElement dependency property</summary>
        public static readonly DependencyProperty SelectedElementProperty = DependencyProperty.Register("SelectedElement", typeof(FileSetElementInfo),
            typeof(FileSetViewerControl), new UIPropertyMetadata(null));

        /// <summary> clr accessor for the SelectedElement dependency property</summary>
        public FileSetElementInfo SelectedElement
        {
            get { return (FileSetElementInfo)this.GetValue(SelectedElementProperty); }
            set { this.SetValue(SelectedElementProperty, value); }
        }

        /// <summary>Identifies the SelectedContent dependency property</summary>
        public static readonly DependencyProperty SelectedContentProperty = DependencyProperty.Register("SelectedContent", typeof(FileSetElementInfo),
            typeof(FileSetViewerControl), new UIPropertyMetadata(null));

        /// <summary> clr accessor for the SelectedContent dependency property</summary>
        public FileSetElementInfo SelectedContent
        {
            get { return (FileSetElementInfo)this.GetValue(SelectedContentProperty); }
            set { this.SetValue(SelectedContentProperty, value); }
        }

        /// <summary>
        /// Override this method when a property changed on the control
        /// </summary>
        /// <param name="e">Event Param</param>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            // The base call runs first so the dependency property change is fully applied before
            // the template is chosen from the new Content.
            base.OnPropertyChanged(e);

            // Only a Content change re-selects the template, and only when a selector is set; the
            // template is assigned directly, so a selector returning null clears it.
            if (e.Property.Name.Equals("Content", StringComparison.Ordinal) && this.ContentTemplateSelector != null)
            {
                // The new Content is passed as the item, so the selector sees the package view
                // that was just set.
                this.ContentTemplate = this.ContentTemplateSelector.SelectTemplate(this.Content, this);
            }
        }
    }
}
