using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace Lanlavik.UpdaterService
{
    /// <summary>
    /// Orders manifest nodes by the text of their Version attribute.
    /// </summary>
    internal class NodeVersionComparer : IComparer<XmlNode>
    {
        #region IComparer Members

        public int Compare(XmlNode x, XmlNode y)
        {
            if (x == null)
            {
                throw new ArgumentNullException("x");
            }

            if (y == null)
            {
                throw new ArgumentNullException("y");
            }

            // Case-sensitive, current-culture text comparison; a node without a Version attribute
            // throws NullReferenceException.
            return string.Compare(x.Attributes["Version"].Value, y.Attributes["Version"].Value, false, CultureInfo.CurrentCulture);
        }

        #endregion
    }
}
