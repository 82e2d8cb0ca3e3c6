using System.Windows;
using System.Windows.Controls;
using Lanlavik.Windows;

namespace Lanlavik.Zenrolin.Common
{
    /// <summary>
    /// Represent  DataTemplate selector for FileSetViwer
    /// </summary>
    public class FileSetViewerTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// return the proper DataTemplate depending on the item type
        /// </summary>
        /// <param name="item">The item to invoke the DataTemplate on. May be null.</param>
        /// <param name="container">The DataTemplateSelector's container. May not be null.</param>
        /// <returns>The correct DataTemplate for the given item</returns>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            FrameworkElement templateObjectContainer = container as FrameworkElement;
            DataTemplate dataTemplate = null;
            FileSetPackageInfoView fileSetPackageInfo = item as FileSetPackageInfoView;
            // Items that are not a FileSetPackageInfoView, including null, get no template.
            if (fileSetPackageInfo != null)
            {
                // TypeViewerControl is set when the package view is initialized; anything other
                // than GenericPackageViewer or ReportViewer, including DefaultViewer and
                // UndefinedViewer, falls to the default template.
                switch (fileSetPackageInfo.TypeViewerControl)
                {
                    case TypeViewerControl.GenericPackageViewer:
                        // With a framework element container, FindResource walks the resource tree
                        // and throws when the key is absent; without one, the application
                        // dictionary lookup gives null instead.
                        dataTemplate = (templateObjectContainer != null) ? templateObjectContainer.FindResource("BackupFileSetViewerTemplate") as DataTemplate : ApplicationBase.Current.Resources["BackupFileSetViewerTemplate"] as DataTemplate;
                        break;
                    case TypeViewerControl.ReportViewer:
                        dataTemplate = (templateObjectContainer != null) ? templateObjectContainer.FindResource("ReportFileSetViewerTemplate") as DataTemplate : ApplicationBase.Current.Resources["ReportFileSetViewerTemplate"] as DataTemplate;
                        break;
                    default:
                        dataTemplate = (templateObjectContainer != null) ? templateObjectContainer.FindResource("DefaultFileSetViewerTemplate") as DataTemplate : ApplicationBase.Current.Resources["DefaultFileSetViewerTemplate"] as DataTemplate;
                        break;
                }
            }

            return dataTemplate;
        }
    }
}
