/*
 * Converts WPF elements to EMF streams. The ImageFieldData overload unwraps an element-sourced
 * value and passes it on. The FrameworkElement overload exports the element through
 * RenderElementHelper to a temporary file and opens that file as a stream. The tile method sizes
 * and lays out the element before exporting it. The first two methods return null for null input
 * or a non-element value.
 */
using System;
using Lanlavik.Reporting.Data;
using Lanlavik.Reporting.Data.Behaviors;
using Lanlavik.Reporting.Data.Behaviors.Request;
using System.Windows;
using Lanlavik.Reporting.Windows.Controls.Render;
using Lanlavik.Data;
using System.IO;

namespace Lanlavik.Reporting.Windows.Data
{
    /// <summary>
    /// This class is an helper for an image field with a visual element value
    /// </summary>
    public static class ImageFieldDataHelper
    {
        #region Methods

        public static Stream GetEmfValue(ImageFieldData fieldData)
        {
            Stream emfStream = null;
            if (fieldData == null)
                return emfStream;

            // Only the Element source is handled; any other source, or a value that is not a
            // FrameworkElement, returns null.
            if (fieldData.Source == ImageFieldDataSource.Element)
            {
                FrameworkElement elementValue = fieldData.Value as FrameworkElement;
                if (elementValue != null)
                    emfStream = GetEmfValue(elementValue);
            }
            return emfStream;
        }

        public static Stream GetEmfValue(FrameworkElement elementValue)
        {
            Stream emfStream = null;
            if (elementValue == null)
                return emfStream;
            if (elementValue != null)
            {
                // The caller owns the returned stream; DeleteOnClose removes the temporary file
                // when that stream is closed.
                string emfFileTemp = System.IO.Path.GetTempFileName();
                BusinessResult result = RenderElementHelper.ExportToEmf(elementValue, emfFileTemp);
                if (result.IsSuccess)
                    emfStream = new System.IO.FileStream(emfFileTemp, FileMode.Open, FileAccess.ReadWrite, FileShare.None, 1024, FileOptions.DeleteOnClose);
            }
            return emfStream;
        }

        public static Stream ExportWpfControlToEmfStreamWithTilesSizes(FrameworkElement elementValue, NeedTileDataFieldEventArgs e)
        {
            if (elementValue == null)
            {
                throw new ArgumentNullException("elementValue");
            }
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }
            // The destination size is divided by the tile factor. For example, a destination width
            // of 800 with a factor of 2 gives a 400-unit element.
            elementValue.Width = e.ImageDestSize.Width / e.TilesInfo.SourceToDestFactor;
            elementValue.Height= e.ImageDestSize.Height / e.TilesInfo.SourceToDestFactor;
            elementValue.BeginInit();
            elementValue.EndInit();
            elementValue.Measure(new Size(elementValue.Width, elementValue.Height));
            elementValue.Arrange(new Rect(0, 0, elementValue.Width, elementValue.Height));
            elementValue.UpdateLayout();
            Action action = new Action(() => { });
            // Invoking an empty action at Loaded priority blocks until higher-priority queued
            // work, such as layout and render, has run, so the export sees the finished visual.
            elementValue.Dispatcher.Invoke(action, System.Windows.Threading.DispatcherPriority.Loaded);//Pour renderer les controles dans l'ordre de leur ajout dans le panel, si on passe par un autre dispatcher il y a un pb de fonctionnement
            Stream emfStreamValue = GetEmfValue(elementValue);

            return emfStreamValue;


        }
        #endregion


    }
}
