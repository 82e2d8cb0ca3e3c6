/*
 * Toolbar action shown in the ribbon as a RibbonSeparator. GetRibbonElementType names that type,
 * and InitializeRibbonElement rejects null or any other element type before passing the element to
 * the base initializer. Refresh adds nothing to the base refresh, because PartialRefresh is empty.
 */
using System.Windows;
using Microsoft.Windows.Controls.Ribbon;
using Lanlavik.Windows.Input.Primitives;
using System;

namespace Lanlavik.Windows.Input
{
    /// <summary>
    /// Représente une action de la barre d'outils, et qui se matérialise par un séparateur vertical
    /// </summary>
    public class ToolBarHorizontalSeparatorAction : ToolBarControlActionBase
    {
        #region Overrided methods of ToolBarActionBase
        internal override Type GetRibbonElementType()
        {
            return typeof(RibbonSeparator);
        }

        internal override void InitializeRibbonElement(FrameworkElement element)
        {
            if (element == null)
                throw new ArgumentNullException("element");

            // The as-cast also accepts RibbonSeparator subclasses; any other type raises
            // ArgumentException before the base initializer touches the element.
            RibbonSeparator ribbonSeparator = element as RibbonSeparator;
            if (ribbonSeparator == null)
                throw new ArgumentException("element should be of type RibbonSeparator");

            //Initialize with action properties
            base.InitializeRibbonElement(element);
        }
        #endregion

        #region Overided Primary InternalAction methods
        private void PartialRefresh()
        {
        }
        #endregion

        #region Public Methods

        public override void Refresh()
        {
            base.Refresh();
            PartialRefresh();
        }

        #endregion
    }
}
