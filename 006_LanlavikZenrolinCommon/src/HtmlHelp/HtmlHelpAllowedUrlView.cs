/*
 * Exposes the Url of an HtmlHelpAllowedUrl entity as a view property for the help-URL list, with
 * static descriptors that identify the instance and its one value.
 */
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Zenrolin.Common.HtmlHelp
{
    public class HtmlHelpAllowedUrlView : EntityViewBase<HtmlHelpAllowedUrl>
    {
        public static readonly EntityInstanceProperty<HtmlHelpAllowedUrl, HtmlHelpAllowedUrlView> HtmlHelpAllowedUrlViewInstance =
            new EntityInstanceProperty<HtmlHelpAllowedUrl, HtmlHelpAllowedUrlView>();

        public static readonly EntityValueProperty<HtmlHelpAllowedUrl, HtmlHelpAllowedUrlView, string> UrlProperty =
            new EntityValueProperty<HtmlHelpAllowedUrl, HtmlHelpAllowedUrlView, string>("Url");

        /// <summary>
        /// The getter and setter go through UrlProperty via GetValue and SetValue, so the view has
        /// no field of its own to keep in step with the entity.
        /// </summary>
        public string Url
        {
            get { return GetValue<string>(UrlProperty); }
            set { SetValue<string>(UrlProperty, value); }
        }
    }
}
