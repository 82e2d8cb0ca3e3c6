using System;
using Lanlavik.Reporting.NativeInterop;

namespace Lanlavik.Reporting.Rendering.NativeInterop
{
    /// <summary>
    /// Defines the commands to receive on a 'NEEDBACKGROUND' event
    /// </summary>
    public class NeedBackgroundCommandArgs : ReceivedRenderCommandArgs
    {
        #region Properties
        /// <summary>
        /// Gets the background and banding image number
        /// </summary>
        public int ImageNumber { get; private set; }
        /// <summary>
        /// Gets or sets the background and banding image file path
        /// </summary>
        public string ImageFilePath { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// Read properties of this Echanged args from separated string value
        /// </summary>
        /// <param name="value">A separator values string</param>
        /// <param name="nativeReporting">The 'NativeReporting' object</param>
        internal override void ReadFromSeparatedValue(string value, NativeReporting nativeReporting)
        {
            // A missing NativeReporting is rejected up front, because GeneratingInterface needs
            // it.
            if (nativeReporting == null)
            {
                throw new ArgumentException("This eventArgs ('NeedBackgroundCommandArgs') must be receive a 'NativeReporting' object.", "nativeReporting");
            }
            // The layout is interface, image number, image path. This request has no Print field,
            // so the indexes differ from the other requests.
            string[] elements = value.Split(new[] { "%#&" }, StringSplitOptions.None);
            GeneratingInterface = new GeneratingInterface(nativeReporting, elements[0]);
            ImageNumber = Convert.ToInt32(elements[1], System.Globalization.CultureInfo.InvariantCulture);
            // The path received from the engine seeds ImageFilePath. If a handler leaves it
            // unchanged, the same path is echoed back.
            ImageFilePath = elements[2];
        }
        /// <summary>
        /// Writing properties of this Echanged args in a separated string
        /// </summary>
        /// <param name="isHandled"></param>
        /// <returns></returns>
        internal override string WriteToSeparatedValue(bool isHandled)
        {
            // The reply is the handled flag, followed by the path only when handled. A null path
            // appends nothing, so an empty field is sent.
            System.Text.StringBuilder returnStringBuilder = new System.Text.StringBuilder();
            returnStringBuilder.Append(CommandArgs.GetYesNoValue(isHandled));
            if (isHandled)
            {
                returnStringBuilder.Append("%#&");
                returnStringBuilder.Append(ImageFilePath);
            }
            return returnStringBuilder.ToString();
        }
        #endregion
    }
}
