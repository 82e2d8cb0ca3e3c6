/*
 * Lets XPath queries compiled with this context call compareVersion(a, b). ResolveFunction hands
 * out a function object that parses both arguments as System.Version and returns their comparison
 * as an XPath number. No variables are resolved, and whitespace is kept.
 */
using System;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;

namespace Lanlavik.UpdaterService
{
    /// <summary>
    /// XPath context of the repository index queries: adds compareVersion(a, b), which compares two version texts as
    /// <see cref="Version"/>s and gives a negative number, 0 or a positive number.
    /// </summary>
    internal class CustomXSltContext : XsltContext
    {
        public override bool Whitespace
        {
            get { return true; }
        }

        public override IXsltContextFunction ResolveFunction(string prefix, string name, XPathResultType[] ArgTypes)
        {
            // Only the local name is checked, so the prefix and the argument types play no part;
            // any other name gives null and stays unknown to the query.
            return name == "compareVersion" ? new CompareVersionFunction() : null;
        }

        public override IXsltContextVariable ResolveVariable(string prefix, string name)
        {
            return null;
        }

        public override int CompareDocument(string baseUri, string nextbaseUri)
        {
            return 0;
        }

        public override bool PreserveWhitespace(XPathNavigator node)
        {
            return true;
        }

        private class CompareVersionFunction : IXsltContextFunction
        {
            public int Minargs
            {
                get { return 2; }
            }

            public int Maxargs
            {
                get { return 2; }
            }

            public XPathResultType ReturnType
            {
                get { return XPathResultType.Number; }
            }

            public XPathResultType[] ArgTypes
            {
                get { return new[] { XPathResultType.String, XPathResultType.String }; }
            }

            public object Invoke(XsltContext xsltContext, object[] args, XPathNavigator docContext)
            {
                // Versions are compared part by part, so compareVersion('1.10.0', '1.9.3') gives a
                // positive number, where a text comparison would put 1.10 first. A text that
                // Version cannot parse throws. The int is cast to double because XPath numbers are
                // doubles.
                return (double)new Version(Convert.ToString(args[0])).CompareTo(new Version(Convert.ToString(args[1])));
            }
        }
    }
}
