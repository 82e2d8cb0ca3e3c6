using System;
using System.Collections.Generic;
using Microsoft.Windows.Controls.Ribbon;
using System.Windows.Media;
using System.Windows;
using System.Windows.Threading;
using System.Linq;
using System.Windows.Controls;
using Lanlavik.Windows.Themes;
using Lanlavik.Windows.Controls.Internal;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Controls;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Ribbon title panel à adapter pour parer au problème de la largeur des onglets contextuels lorsqu'ils sont ouverts
    /// </summary>
    public class ExtendedRibbonTitlePanel : RibbonTitlePanel
    {
        #region Champs

        /// <summary>
        /// Reference to the title element; it is also held in Children, and the setter keeps both
        /// in step.
        /// </summary>
        private UIElement _title;
        private UIElement _qat;
        
        #endregion

        #region Constructeurs

        /// <summary>
        /// Constructeur
        /// </summary>
        public ExtendedRibbonTitlePanel()
            : base()
        {
           
        }

        #endregion

        #region Propriétés

        /// <summary>
        ///  Obtient ou définit le panel qui contiendra la barre d'outils rapide
        /// </summary>
        public UIElement QuickAccessToolBarPlaceholder
        {
            get { return _qat; }
            set
            {
                // Setting the same element again does nothing, so it is never added to Children
                // twice.
                if (_qat != value)
                {
                    // The previous element is removed before the new one is added, so Children
                    // holds at most one toolbar placeholder.
                    if (_qat != null)
                    {
                        Children.Remove(_qat);
                    }
                    _qat = value;
                    if (_qat != null)
                    {
                        Children.Add(_qat);
                    }
                }
            }
        }
        
        /// <summary>
        /// Null when the panel is not templated by a Ribbon; every caller here must handle that, or
        /// the transforms below cannot run.
        /// </summary>
        private Microsoft.Windows.Controls.Ribbon.Ribbon Ribbon
        {
            get
            {
                return this.TemplatedParent as Microsoft.Windows.Controls.Ribbon.Ribbon;
            }

        }

        /// <summary>
        /// Obtient ou définit le panel qui contiendra le titre
        /// </summary>
        public UIElement TitlePlaceholder
        {
            get { return _title; }
            set
            {
                // Setting the same element again does nothing, so it is never added to Children
                // twice.
                if (_title != value)
                {
                    // The previous title is removed before the new one is added, so Children holds
                    // at most one title placeholder.
                    if (_title != null)
                    {
                        Children.Remove(_title);
                    }
                    _title = value;
                    if (_title != null)
                    {
                        Children.Add(_title);
                    }
                }
            }
        }
        
        #endregion

        #region Redéfinitions


        /// <summary>
        /// Content arrangement override.
        /// </summary>
        /// <param name="arrangeSize"> Size reserved for a control to arrange itself and its children. </param>
        /// <returns> The actual size that is used after the control is arranged in layout </returns>
        /// <remarks>Cette méthode reprend l'implémentation de la méthode de la classe mère avec comme particularité de tenir compte des groupes d'onglets contextuels
        /// non visibles, afin de pallier le problème de largeur de ces derniers</remarks>
        protected override Size ArrangeOverride(Size arrangeSize)
        {
            // minX and maxX track the span covered by groups that have a width; a zero-width group
            // never widens it.
            double minX = arrangeSize.Width;
            double maxX = 0d;
            // Starts at index 2, which assumes the first two children are the title and toolbar
            // placeholders and every later child is a RibbonContextualTabGroup; any other child
            // type here gives a null child and throws.
            for (int i = 2; i < Children.Count; i++)
            {
                RibbonContextualTabGroup child = Children[i] as RibbonContextualTabGroup;
                // Uses the width stored by MeasureOverride rather than DesiredSize, so a group
                // clipped or hidden during measure stays clipped here.
                double arrangeWidth = Math.Max(RibbonContextualTabGroupExtensions.GetArrangeWidth(child), 0d);
                double first = CalculatePosition(child);
                Thickness margin = child.Margin;
                // The group is shifted left by its margin so its visible edge lines up with its
                // first tab; clamped at 0 so it never starts before the panel.
                double arrangeX = Math.Max(first - margin.Left, 0d);
                // Bottom-aligned: a 30 high panel with a 24 high group gives arrangeY = 6.
                double arrangeY = arrangeSize.Height - child.DesiredSize.Height;

                // The X is stored before the width check below, so OnRender also finds a position
                // for groups that get no width.
                RibbonContextualTabGroupExtensions.SetArrangeX(child, arrangeX);
                // The height is one less than desired, floored at 0, so the group leaves a
                // one-unit strip at the bottom.
                child.Arrange(new Rect(arrangeX, arrangeY, arrangeWidth, Math.Max(child.DesiredSize.Height - 1d, 0d)));
                // Zero-width (hidden) groups are still arranged above but never affect the span.
                if (!(arrangeWidth > 0d))
                {
                    continue;
                }
                if (arrangeX < minX)
                {
                    minX = arrangeX;
                }
                if (arrangeX + arrangeWidth > maxX)
                {
                    maxX = arrangeX + arrangeWidth;
                }
            }
            double qatWidth = 0d;
            if (_qat != null)
            {
                qatWidth = _qat.DesiredSize.Width;
                // The toolbar is always placed at the left edge and centred vertically.
                _qat.Arrange(new Rect(0d, 0.5 * (arrangeSize.Height - _qat.DesiredSize.Height), qatWidth, _qat.DesiredSize.Height));
            }
            if (_title != null)
            {
                double desiredW = _title.DesiredSize.Width;
                double arrangeH = arrangeSize.Height;
                double desiredH = _title.DesiredSize.Height;
                // The title never starts before 40, even when the toolbar is absent or not shown
                // on top.
                double minLoc = 40.0;
                if (IsQatDisplayedOnTop())
                {
                    // With the toolbar on top the title moves 2 past its right edge: a 120 wide
                    // toolbar puts the title at 122, while a 30 wide one still gives 40.
                    minLoc = Math.Max(40d, qatWidth + 2d);
                }
                _title.Arrange(new Rect(minLoc, 0.5 * (arrangeH - desiredH), desiredW, desiredH));
            }
            // Forces OnRender to redraw the separators at the positions just stored on each group.
            InvalidateVisual();
            return arrangeSize;
        }

        /// <summary>
        /// Returns the left edge of the group's first tab in this panel's coordinates, minus that
        /// tab's margin. It returns 0 when the group has no tabs or there is no Ribbon parent.
        /// </summary>
        private double CalculatePosition(RibbonContextualTabGroup group)
        {
            double left = 0.0;
            if (group.Tabs.Count > 0 && Ribbon != null)
            {
                RibbonTab tab = group.Tabs[0];
                // Maps through the Ribbon because the tab and this panel are in different branches
                // of the tree; both must be connected to the Ribbon or the transform throws.
                GeneralTransform transform = tab.TransformToAncestor(Ribbon);
                GeneralTransform transform2 = Ribbon.TransformToDescendant(this);
                Point mapPoint = new Point();
                mapPoint = transform.Transform(mapPoint);
                mapPoint = transform2.Transform(mapPoint);
                left = mapPoint.X - tab.Margin.Left;
            }
            return left;
        }

        /// <summary>
        /// Method that computes the minimum size this <b>RibbonTitlePanel</b> requires.
        /// </summary>
        /// <param name="constraint"> Constraint size is an "upper limit" that the return value should not exceed. </param>
        /// <returns>This returns the minimum size this <b>RibbonTitlePanel</b> currently requires.</returns>
        /// <remarks>Cette méthode reprend l'implémentation de la méthode de la classe mère avec comme particularité de tenir compte des groupes d'onglets contextuels
        /// non visibles, afin de pallier le problème de largeur de ces derniers</remarks>
        protected override Size MeasureOverride(Size constraint)
        {
            // With no children the result is an empty size.
            Size result = default(Size);
            if (Children.Count == 0)
            {
                return result;
            }
            double height = Math.Max(constraint.Height, 0.0);
            double maxWidth = Math.Max(constraint.Width, 0.0);
            double remainingWidth = Math.Max(constraint.Width, 0.0);
            double lastGroupX = 0.0;
            for (int i = 0; i < Children.Count; i++)
            {
                RibbonContextualTabGroup ribbonContextualTabGroup = Children[i] as RibbonContextualTabGroup;
                if (ribbonContextualTabGroup != null)
                {
                    double groupWidth = 0.0;
                    // The stored width and X are reset to 0 first, so groups that fail the check
                    // below keep 0 and are skipped by ArrangeOverride and OnRender.
                    RibbonContextualTabGroupExtensions.SetArrangeWidth(ribbonContextualTabGroup, 0.0);
                    RibbonContextualTabGroupExtensions.SetArrangeX(ribbonContextualTabGroup, 0.0);
                    // Only groups with a positive desired width are laid out, and none while the
                    // ribbon is collapsed.
                    if (RibbonContextualTabGroupExtensions.GetDesiredWidth(ribbonContextualTabGroup) > 0.0 && Ribbon != null && !Ribbon.IsCollapsed)
                    {
                        double position = CalculatePosition(ribbonContextualTabGroup);
                        double groupX = position - ribbonContextualTabGroup.Margin.Left;
                        groupWidth = Math.Max(RibbonContextualTabGroupExtensions.GetDesiredWidth(ribbonContextualTabGroup), 0.0);
                        // A group starting left of the panel loses the part that sticks out: X =
                        // -10 and width 100 become X = 0 and width 90.
                        if (groupX < 0.0)
                        {
                            groupWidth = Math.Max(groupWidth + groupX, 0.0);
                            groupX = 0.0;
                        }
                        // A group running past the right edge is cut to fit: with maxWidth 500, X
                        // = 450 and width 100 become width 50, and never below 0.
                        if (groupX + groupWidth > maxWidth)
                        {
                            groupWidth = Math.Max(maxWidth - groupX, 0.0);
                        }
                        // Holds the X of the last laid-out group in child order; the title width
                        // is later limited by it.
                        lastGroupX = groupX;
                        if (groupWidth > 0.0 && groupX < remainingWidth)
                        {
                            // The space left for the toolbar and title ends where the group
                            // starts.
                            remainingWidth = groupX;
                        }
                        // Measured first with no width limit to get its natural width, then again
                        // with the clipped width; the tooltip is enabled only if clipping made it
                        // narrower.
                        ribbonContextualTabGroup.Measure(new Size(double.PositiveInfinity, height));
                        double desiredWidth = ribbonContextualTabGroup.DesiredSize.Width;
                        RibbonContextualTabGroupExtensions.SetArrangeWidth(ribbonContextualTabGroup, groupWidth);
                        ribbonContextualTabGroup.Measure(new Size(groupWidth, height));
                        RibbonContextualTabGroupExtensions.SetShowLabelToolTip(ribbonContextualTabGroup, DoubleUtil.GreaterThan(desiredWidth, ribbonContextualTabGroup.DesiredSize.Width));
                    }
                    result.Width += groupWidth;
                    result.Height = Math.Max(result.Height, ribbonContextualTabGroup.DesiredSize.Height);
                }
            }
            double qatWidth = 0.0;
            if (_qat != null)
            {
                result = MeasureElement(result, _qat, remainingWidth, height);
                qatWidth = _qat.DesiredSize.Width;
            }
            if (_title != null)
            {
                double titleWidth = remainingWidth;
                if (lastGroupX > 0.0)
                {
                    // The title must end before the last laid-out group starts.
                    titleWidth = Math.Min(remainingWidth, lastGroupX);
                }
                if (IsQatDisplayedOnTop())
                {
                    // When the toolbar is on top it shares the title row, so its width is taken
                    // from the title's space, floored at 0.
                    titleWidth = Math.Max(titleWidth - qatWidth, 0.0);
                }
                double constraintWidth = Math.Max(titleWidth, 0.0);
                result = MeasureElement(result, _title, constraintWidth, height);
            }
            // The combined width of groups, toolbar and title is never reported wider than the
            // constraint.
            result.Width = Math.Min(result.Width, maxWidth);
            return result;
        }

        /// <summary>
        /// Returns false when the placeholder is null or not a ContentPresenter, or when there is
        /// no Ribbon parent.
        /// </summary>
        private bool IsQatDisplayedOnTop()
        {
            
            ContentPresenter presenter = _qat as ContentPresenter;
            RibbonQuickAccessToolBar qat = presenter != null ? presenter.Content as RibbonQuickAccessToolBar : null;
            return UIManager.Instance.IsQATEnabled && qat != null && qat.Items.Count > 0 && Ribbon != null && Ribbon.ShowQuickAccessToolbarOnTop;
        }

        /// <summary>
        /// Measure an element to grow the size returned from MeasureOverride
        /// </summary>
        /// <param name="titlePanelSize"></param>
        /// <param name="element"></param>
        /// <param name="constraintWidth"></param>
        /// <param name="constraintHeight"></param>
        /// <returns></returns>
        private static Size MeasureElement(Size titlePanelSize, UIElement element, double constraintWidth, double constraintHeight)
        {
            // The element always gets a fresh Measure with the given limits before its DesiredSize
            // is added.
            element.Measure(new Size(constraintWidth, constraintHeight));
            titlePanelSize = AddMeasure(titlePanelSize, element.DesiredSize);
            return titlePanelSize;
        }

        /// <summary>
        /// Method to grow the titlePanelSize to include an element of a given size.
        /// </summary>
        /// <param name="titlePanelSize"></param>
        /// <param name="elementSize"></param>
        /// <returns></returns>
        private static Size AddMeasure(Size titlePanelSize, Size elementSize)
        {
            // Children are laid side by side: widths add up and the tallest sets the height.
            titlePanelSize.Width += elementSize.Width;
            titlePanelSize.Height = Math.Max(titlePanelSize.Height, elementSize.Height);
            return titlePanelSize;
        }

        #endregion

        /// <summary>
        /// Redéfinition de la méthode OnRender pour dessiner les séparateurs de groupes d'onglets contextuels visibles.
        /// Dans la méthode de base, les traits verticaux correspondent aussi aux emplacements des groupes non visibles.
        /// </summary>
        /// <param name="dc"></param>
        protected override void OnRender(DrawingContext dc)
        {
            bool hasBorderLines = true;
            // The theme resource may be absent; lines are then drawn by default. A value that is
            // not a bool throws on the cast.
            var hasBorderLinesValue = ThemeHelper.FindResource("ContextualRibbonTabTitleHasBorderLines");
            if (hasBorderLinesValue != null)
            {
                hasBorderLines = (bool)hasBorderLinesValue;
            }
            // When the theme turns lines off, base.OnRender is skipped as well.
            if (hasBorderLines)
            {
                double drawPosition = 0.0;
                Brush separatorBrush = (Brush)FindResource(RibbonSkinResources.RibbonContextualTabSeparatorBrushKey);
                Pen separatorPen = new Pen(separatorBrush, 1.0);

                int count = Children.Count;
                // Same index convention as ArrangeOverride: contextual groups start at child 2.
                for (int i = 2; i < count; i++)
                {
                    var ribbonContextualTabGroup = Children[i] as RibbonContextualTabGroup;
                    double position = RibbonContextualTabGroupExtensions.GetArrangeX(ribbonContextualTabGroup);
                    double thickness = ribbonContextualTabGroup.Margin.Left;
                    // The margin is subtracted again from the stored X, which already had it
                    // removed in ArrangeOverride, so the line sits one margin further left;
                    // clamped at 0.
                    drawPosition = Math.Max(position - thickness, 0.0);

                    // only draw the arranged groups
                    if (RibbonContextualTabGroupExtensions.GetArrangeWidth(ribbonContextualTabGroup) > 0.0)
                    {
                        if (dc == null)
                        {
                            throw new ArgumentNullException("dc");
                        }

                        // The left line runs 22 below the panel's actual height, into the tab row.
                        dc.DrawLine(separatorPen, new Point(drawPosition, 0.0), new Point(drawPosition, ActualHeight + 22));

                        GeometryGroup geometryGroup1 = new GeometryGroup();

                        // The right line uses the arranged width and stays within the panel's
                        // height.
                        geometryGroup1.Children.Add(new LineGeometry(new Point(drawPosition + RibbonContextualTabGroupExtensions.GetArrangeWidth(ribbonContextualTabGroup), 0.0), new Point(drawPosition + RibbonContextualTabGroupExtensions.GetArrangeWidth(ribbonContextualTabGroup), ActualHeight)));
                        // The lower segment uses the desired width, so when the group was clipped
                        // it sits further right than the upper one.
                        geometryGroup1.Children.Add(new LineGeometry(new Point(drawPosition + RibbonContextualTabGroupExtensions.GetDesiredWidth(ribbonContextualTabGroup), ActualHeight), new Point(drawPosition + RibbonContextualTabGroupExtensions.GetDesiredWidth(ribbonContextualTabGroup), ActualHeight + 22)));

                        dc.DrawGeometry(null, separatorPen, geometryGroup1);
                    }
                }
                // Base rendering runs after the separators, so its drawing lands on top of them.
                base.OnRender(dc);
            }

        }
    }
}
