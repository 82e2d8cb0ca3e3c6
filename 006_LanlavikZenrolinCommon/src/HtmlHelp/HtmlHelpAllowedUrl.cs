using System;
using System.Collections.Generic;

namespace Lanlavik.Zenrolin.Common.HtmlHelp
{
    /// <summary>
    /// Entity shown by <see cref="HtmlHelpAllowedUrlView"/>.
    /// </summary>
    public class HtmlHelpAllowedUrl
    {
        public string Url { get; set; }
    }
}
