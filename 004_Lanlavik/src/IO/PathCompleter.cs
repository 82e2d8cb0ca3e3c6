using System;

namespace Lanlavik.IO
{
    internal class PathCompleter
    {

        #region Attributs
        protected string _prefix;
        protected string _stringIdentifier;
        #endregion

        /// <summary>
        /// Only derived classes construct it. Each must set _prefix and _stringIdentifier, because
        /// both are searched for and a null would make IndexOf throw.
        /// </summary>
        protected PathCompleter()
        {
        }

        /// <summary>
        /// The text is returned unchanged unless it needs a prefix. path must not be null.
        /// </summary>
        public string CompletePathIfNeeded(string path)
        {
            string rtn = path;
            if (IsUncompletePath(rtn))
            {
                rtn = CompletePath(rtn);
            }
            return rtn;
        }

        /// <summary>
        /// Indique si chemin est complet ou non.
        /// </summary>
        /// <param name="urlStr"></param>
        /// <returns></returns>
        private bool IsUncompletePath(string urlStr)
        {
            // A prefix is needed when the text contains the identifier and lacks both the prefix
            // and "https://" anywhere, compared with the current culture. A text with "@" and no "mailto:" gets
            // the prefix prepended, and one already containing it is left alone.
            return urlStr.IndexOf(_stringIdentifier, StringComparison.CurrentCulture) >= 0 && urlStr.IndexOf(_prefix, StringComparison.CurrentCulture) < 0
                && urlStr.IndexOf("https://", StringComparison.CurrentCulture) < 0;
        }

        /// <summary>
        /// Complète chemin.
        /// </summary>
        /// <param name="urlStr"></param>
        /// <returns></returns>
        private string CompletePath(string urlStr)
        {
            return _prefix + urlStr;
        }

    } //Class

    internal class MailPathCompleter : PathCompleter
    {
        /// <summary>
        /// L'instance unique de la classe
        /// </summary>
        private static PathCompleter _instance = null;


        private MailPathCompleter()
        {
            _prefix = "mailto:";
            _stringIdentifier = "@";
        }

        /// <summary>
        /// Creation unique du "manager"
        /// </summary>
        /// <returns>The <see cref="PathCompleter" />.</returns>
        public static PathCompleter Instance
        {
            get
            {
                // Created on first access and reused afterwards.
                if (_instance == null)
                {
                    _instance = new MailPathCompleter();
                }
                return _instance;
            }
        }
    } //Class

    internal class WebPathCompleter : PathCompleter
    {
        /// <summary>
        /// L'instance unique de la classe
        /// </summary>
        private static PathCompleter _instance = null;


        private WebPathCompleter()
        {
            _prefix = "http://";
            _stringIdentifier = "www";
        }

        /// <summary>
        /// Creation unique du "manager"
        /// </summary>
        /// <returns>The <see cref="PathCompleter" />.</returns>
        public static PathCompleter Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new WebPathCompleter();
                }
                return _instance;
            }
        }
    }//Class
} //NameSpace
