using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace Lanlavik.UpdaterService
{
    /// <summary>
    /// Orders manifest nodes by the numeric value of their Version attribute.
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

            // Component-wise numeric version comparison; a node without a Version attribute
            // throws NullReferenceException.
            return new Version(x.Attributes["Version"].Value).CompareTo(new Version(y.Attributes["Version"].Value));
        }

        #endregion
    }
}
