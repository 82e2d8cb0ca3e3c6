using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using Microsoft.Win32;

namespace Lanlavik.Win32
{
    /// <summary>
    /// The addresses that the HTML Help viewer may open: its URL allow list
    /// (HKLM\SOFTWARE\Microsoft\HTMLHelp\1.x\ItssRestrictions, value UrlAllowList, addresses separated by ';').
    /// </summary>
    public static class HtmlHelpUtils
    {
        private const string RestrictionsKey = @"SOFTWARE\Microsoft\HTMLHelp\1.x\ItssRestrictions";
        private const string AllowListValue = "UrlAllowList";

        /// <summary>
        /// The addresses of the allow list (empty without the key).
        /// </summary>
        public static StringCollection AllowedUrls
        {
            get
            {
                var urls = new StringCollection();
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(RestrictionsKey))
                {
                    string list = key == null ? null : key.GetValue(AllowListValue) as string;
                    if (!string.IsNullOrEmpty(list))
                    {
                        urls.AddRange(list.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries));
                    }
                }
                return urls;
            }
        }

        /// <summary>
        /// Replaces the allow list with these addresses; an address holding the separator ';' is refused.
        /// </summary>
        public static void SetHtmlHelpAllowedUrls(IEnumerable<string> urls)
        {
            var list = new List<string>();
            foreach (string url in urls)
            {
                if (url == null || url.IndexOf(';') >= 0)
                {
                    throw new ArgumentException("Invalid help address: " + url, "urls");
                }
                list.Add(url);
            }
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(RestrictionsKey))
            {
                key.SetValue(AllowListValue, string.Join(";", list));
            }
        }
    }
}
