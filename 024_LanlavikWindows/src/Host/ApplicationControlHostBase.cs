/*
 * Public host window base that adds nothing to AllRenderedWindow beyond a public parameterless
 * constructor.
 */
using System.Windows;
using Lanlavik.ComponentModel;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Diagnostics;

namespace Lanlavik.Windows.Host
{
    public class ApplicationControlHostBase : AllRenderedWindow
    {
        #region Constructors

        public ApplicationControlHostBase() { }

        #endregion
    }
}
