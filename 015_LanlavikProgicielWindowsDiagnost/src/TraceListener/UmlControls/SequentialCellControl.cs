/*
 * Draws one cell of a sequence diagram: a slice of one participant's lifeline at the height of one
 * message row. OnRender reads the bound Cell to get its type, its column and its message's nesting
 * level. It draws the dotted lifeline, the stacked activation bars, the closing or opening bar
 * piece, then the message line or arrow for the cell type, and last the text label. LeftWidth,
 * ArrowSize and LifeWidth set the geometry, and changing any of them redraws the control.
 * MeasureOverride claims all the finite room offered, so every cell fills its slot in the layout.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Lanlavik.Progiciel.Windows.Diagnostics.TraceListener.UmlControls
{
    #pragma warning disable 1591

    /// <summary>
    /// Control for drawing <see cref="SequentialCellBase"/>
    /// </summary>
    internal class SequentialCellControl : Control
    {
        /// <summary>
        /// <see cref="DependencyProperty" /> for <see cref="Cell"/>
        /// </summary>
        public static readonly DependencyProperty CellProperty = DependencyProperty.Register("Cell", typeof(SequentialCellBase), typeof(SequentialCellControl), new PropertyMetadata(null, null));

        /// <summary>
        /// Gets or sets the cell associated to this control
        /// </summary>
        internal SequentialCellBase Cell
        {
            // Cell's metadata has no change callback, so assigning a new cell does not trigger a
            // redraw the way the three size properties do. OnRender reads Cell without a null
            // check, so it must be set before the control renders.
            get { return (SequentialCellBase)GetValue(CellProperty); }
            set { SetValue(CellProperty, value); }
        }

        /// <summary>
        /// Arranging keeps the base result unchanged; only measuring is adjusted.
        /// </summary>
        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            Size desiredSize = base.ArrangeOverride(arrangeBounds);

            return desiredSize;
        }

        /// <summary>
        /// Takes any finite dimension of the constraint as the desired size and keeps the base size
        /// only where the constraint is infinite. Example: a 200 by infinity constraint with a 0 by
        /// 0 base result yields 200 by 0.
        /// </summary>
        protected override Size MeasureOverride(Size constraint)
        {
            Size desiredSize = base.MeasureOverride(constraint);

            if (!Double.IsInfinity(constraint.Width))
            {
                desiredSize.Width = constraint.Width;
            }
            if (!Double.IsInfinity(constraint.Height))
            {
                desiredSize.Height = constraint.Height;
            }

            return desiredSize;
        }

        /// <summary>
        /// Horizontal offset, 40 by default, from the cell's left edge to the first activation bar.
        /// Changing it only invalidates the visual.
        /// </summary>
        public static readonly DependencyProperty LeftWidthProperty = DependencyProperty.Register("LeftWidth", typeof(double), typeof(SequentialCellControl), new PropertyMetadata(40.0, (sender, e) => ((SequentialCellControl)sender).LeftWidthPropertyChanged()));

        public double LeftWidth
        {
            get
            {
                return (double)GetValue(LeftWidthProperty);
            }
            set { SetValue(LeftWidthProperty, value); }
        }

        private void LeftWidthPropertyChanged()
        {
            InvalidateVisual();
        }

        /// <summary>
        /// Size handed to every DrawArrow call, 20 by default.
        /// </summary>
        public static readonly DependencyProperty ArrowSizeProperty = DependencyProperty.Register("ArrowSize", typeof(double), typeof(SequentialCellControl), new PropertyMetadata(20.0, (sender, e) => ((SequentialCellControl)sender).ArrowSizePropertyChanged()));

        public double ArrowSize
        {
            get
            {
                return (double)GetValue(ArrowSizeProperty);
            }
            set { SetValue(ArrowSizeProperty, value); }
        }

        private void ArrowSizePropertyChanged()
        {
            InvalidateVisual();
        }

        /// <summary>
        /// Width of one activation bar, 10 by default. Nested bars are shifted by half of it, and
        /// self-call loops reach out to one and a half times it.
        /// </summary>
        public static readonly DependencyProperty LifeWidthProperty = DependencyProperty.Register("LifeWidth", typeof(double), typeof(SequentialCellControl), new PropertyMetadata(10.0, (sender, e) => ((SequentialCellControl)sender).LifeWidthPropertyChanged()));

        public double LifeWidth
        {
            get
            {
                return (double)GetValue(LifeWidthProperty);
            }
            set { SetValue(LifeWidthProperty, value); }
        }

        private void LifeWidthPropertyChanged()
        {
            InvalidateVisual();
        }

        /// <summary>
        /// True for the start, end and inline cell types that go toward or come from the right,
        /// that loop back on the same lifeline, and for StartFromLeft.
        /// </summary>
        private bool NeedLabel
        {
            get
            {
                return Cell.Type == SequentialCellType.EndFromRight || Cell.Type == SequentialCellType.EndItSelf || Cell.Type == SequentialCellType.EndToRight ||
                    Cell.Type == SequentialCellType.InLineFromRight || Cell.Type == SequentialCellType.InLineItSelf || Cell.Type == SequentialCellType.InLineToRight ||
                    Cell.Type == SequentialCellType.StartItSelf || Cell.Type == SequentialCellType.StartFromRight || Cell.Type == SequentialCellType.StartFromLeft || Cell.Type == SequentialCellType.StartToRight;
            }
        }

        /// <summary>
        /// The five End types that close a bar at this column; EndLink is not among them.
        /// </summary>
        private bool IsEnd
        {
            get
            {
                return Cell.Type == SequentialCellType.EndFromLeft || Cell.Type == SequentialCellType.EndFromRight || Cell.Type == SequentialCellType.EndToLeft || Cell.Type == SequentialCellType.EndToRight || Cell.Type == SequentialCellType.EndItSelf;
            }
        }

        /// <summary>
        /// The five Start types that open a bar at this column; StartLink is not among them.
        /// </summary>
        private bool IsStart
        {
            get
            {
                return Cell.Type == SequentialCellType.StartFromLeft || Cell.Type == SequentialCellType.StartFromRight || Cell.Type == SequentialCellType.StartToLeft || Cell.Type == SequentialCellType.StartToRight || Cell.Type == SequentialCellType.StartItSelf;
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);

            // Both thicknesses are 2. InLineItSelf lifts its drawing by twice strokeThickness2.
            double strokeThickness = 2;
            double strokeThickness2 = 2;

            SolidColorBrush backgroundBrush = new SolidColorBrush(Colors.LightGray);
            SolidColorBrush messageBrush = new SolidColorBrush(Colors.Black);

            Pen solidBluePen = new Pen(new SolidColorBrush(Colors.Blue), strokeThickness) { EndLineCap = PenLineCap.Round };
            // Fills the bar rectangles with no visible border; the blue side lines are drawn
            // separately so the top and bottom can stay open.
            Pen transparentPen = new Pen(new SolidColorBrush(Colors.Transparent), strokeThickness) { EndLineCap = PenLineCap.Round };

            Pen blackPen = new Pen(new SolidColorBrush(Colors.Black), strokeThickness2) { EndLineCap = PenLineCap.Round };
            // Black dash-dot pen for start and call lines; returns use the dark gray pen so they
            // look different.
            blackPen.DashStyle = new DashStyle(new double[] { 6, 2, 2, 2 }, 0);

            Pen darkGrayPen = new Pen(new SolidColorBrush(Color.FromRgb(80, 80, 80)), strokeThickness2);
            darkGrayPen.DashStyle = new DashStyle(new double[] { 2, 2, 1, 2 }, 0);
            darkGrayPen.EndLineCap = PenLineCap.Round;

            Pen lightGrayPen = new Pen(new SolidColorBrush(Color.FromRgb(120, 120, 120)), strokeThickness2);
            lightGrayPen.DashStyle = new DashStyle(new double[] { 2, 2, 1, 2 }, 0);
            lightGrayPen.EndLineCap = PenLineCap.Round;

            double height = ActualHeight;
            double width = ActualWidth;

            double fontSize = 12;
            double imageTopMargin = 12;

            double fontHeightReduction = 2;

            // Draw the dotted line
            drawingContext.DrawLine(lightGrayPen, new Point(LeftWidth + LifeWidth / 2, 0), new Point(LeftWidth + LifeWidth / 2, height));

            // A stopped lifeline gets two parallel diagonal strokes and nothing else, with no bars
            // and no label. Example: with height 70 the strokes run from 20 to 40 and from 30 to
            // 50.
            if (Cell.Type == SequentialCellType.Stop)
            {
                drawingContext.DrawLine(lightGrayPen, new Point(LeftWidth, 2 * height / 7), new Point(LeftWidth + LifeWidth, 4 * height / 7));
                drawingContext.DrawLine(lightGrayPen, new Point(LeftWidth, 3 * height / 7), new Point(LeftWidth + LifeWidth, 5 * height / 7));

                return;
            }

            // Depth of nested activations at this column decides how many bars run through the
            // whole cell.
            int level = ((ISequentialMessage)Cell).GetLevelOf(Cell.CurrentColumn);

            if (IsEnd)
            {
                // An ending cell draws its innermost bar as a closing piece below, so it is left
                // out of the full-height bars.
                level = level - 1;
            }

            // Draw vertical bar
            // -----------------
            for (int i = 1; i <= level; i++)
            {
                // Each deeper bar is shifted right by half LifeWidth, so nested bars overlap.
                // Example: LeftWidth 40 and LifeWidth 10 give bars from 40 to 50 and from 45 to
                // 55.
                drawingContext.DrawRectangle(backgroundBrush, transparentPen, new Rect(LeftWidth + (i - 1) * LifeWidth / 2, 0, LifeWidth, height));
                drawingContext.DrawLine(solidBluePen, new Point(LeftWidth + (i - 1) * LifeWidth / 2, 0), new Point(LeftWidth + (i - 1) * LifeWidth / 2, height));
                drawingContext.DrawLine(solidBluePen, new Point(LeftWidth + (i - 1) * LifeWidth / 2 + LifeWidth, 0), new Point(LeftWidth + (i - 1) * LifeWidth / 2 + LifeWidth, height));
            }

            // Middle of Vertical bar
            double barHeight = 20;

            // Left edge of the bar this cell opens, closes or attaches to. Example: level 2 with
            // the defaults gives 50.
            double leftX = ((double)level) * LifeWidth / 2 + LeftWidth;
            // The message line sits half a bar height above the bottom; with height 50 that is y
            // 40.
            double currentBarMiddleY = height - (barHeight / 2); // Here we draw from middle to middle

            if (IsEnd)
            {
                // Draws the closing bar from the top down to half a bar above the message row,
                // with a bottom edge, then moves the row up to that edge. Example: with height 50
                // the bar ends at 30 and the row becomes 30.
                drawingContext.DrawRectangle(backgroundBrush, transparentPen, new Rect(leftX, 0, LifeWidth, ((currentBarMiddleY - (barHeight / 2)))));
                drawingContext.DrawLine(solidBluePen, new Point(leftX, 0), new Point(leftX, (currentBarMiddleY - (barHeight / 2))));
                drawingContext.DrawLine(solidBluePen, new Point(leftX + LifeWidth, 0), new Point(leftX + LifeWidth, (currentBarMiddleY - (barHeight / 2))));
                drawingContext.DrawLine(solidBluePen, new Point(leftX, (currentBarMiddleY - (barHeight / 2))), new Point(leftX + LifeWidth, (currentBarMiddleY - (barHeight / 2))));

                currentBarMiddleY = currentBarMiddleY - (barHeight / 2);
            }

            if (IsStart)
            {
                // Opens a bar from the row to the bottom with a top edge only, so it runs on into
                // the next cell.
                drawingContext.DrawRectangle(backgroundBrush, transparentPen, new Rect(leftX, currentBarMiddleY, LifeWidth, (ActualHeight - (currentBarMiddleY))));
                drawingContext.DrawLine(solidBluePen, new Point(leftX, currentBarMiddleY), new Point(leftX, ActualHeight));
                drawingContext.DrawLine(solidBluePen, new Point(leftX + LifeWidth, currentBarMiddleY), new Point(leftX + LifeWidth, ActualHeight));
                drawingContext.DrawLine(solidBluePen, new Point(leftX, currentBarMiddleY), new Point(leftX + LifeWidth, currentBarMiddleY));
            }

            // Labels sit above this y; several cases below raise it to clear their loop or double
            // line.
            double currentTextTopY = currentBarMiddleY;
            // Lines that cross the whole cell run 12 units past its right edge.
            double rightX = ActualWidth + imageTopMargin;

            // Calls and starts use the black dash-dot pen and returns use dark gray. Lines coming
            // from the left meet the bar at leftX, and lines from the right meet it at leftX plus
            // LifeWidth.
            switch (Cell.Type)
            {
                // Start of a bloc
                case SequentialCellType.StartLink:
                    drawingContext.DrawLine(blackPen, new Point(0, currentBarMiddleY), new Point(rightX, currentBarMiddleY));
                    break;
                // End of a bloc
                case SequentialCellType.EndLink:
                    // A pass-through end row is drawn half a bar higher than the start rows.
                    currentBarMiddleY = currentBarMiddleY - (barHeight / 2);
                    drawingContext.DrawLine(darkGrayPen, new Point(0, currentBarMiddleY), new Point(rightX, currentBarMiddleY));
                    break;
                // Line of a bloc
                case SequentialCellType.InLineLink:
                    // An inline pass-through draws both the call, half a bar higher, and the
                    // return in one row.
                    drawingContext.DrawLine(blackPen, new Point(0, currentBarMiddleY - (barHeight / 2)), new Point(rightX, currentBarMiddleY - (barHeight / 2)));
                    drawingContext.DrawLine(darkGrayPen, new Point(0, currentBarMiddleY), new Point(rightX, currentBarMiddleY));
                    break;
                case SequentialCellType.StartToLeft:
                    drawingContext.DrawLine(blackPen, new Point(0, currentBarMiddleY), new Point(leftX, currentBarMiddleY));
                    break;
                case SequentialCellType.StartToRight:
                    drawingContext.DrawLine(blackPen, new Point(leftX + LifeWidth, currentBarMiddleY), new Point(rightX, currentBarMiddleY));
                    break;
                case SequentialCellType.EndFromLeft:
                    DrawingContextHelper.DrawArrow(drawingContext, darkGrayPen, ArrowSize, new Point(0, currentBarMiddleY), new Point(leftX, currentBarMiddleY));
                    break;
                case SequentialCellType.EndFromRight:

                    DrawingContextHelper.DrawArrow(drawingContext, darkGrayPen, ArrowSize, new Point(rightX, currentBarMiddleY), new Point(leftX + LifeWidth, currentBarMiddleY));
                    break;
                case SequentialCellType.EndToLeft:
                    drawingContext.DrawLine(darkGrayPen, new Point(0, currentBarMiddleY), new Point((leftX), currentBarMiddleY));
                    break;
                case SequentialCellType.EndToRight:
                    drawingContext.DrawLine(darkGrayPen, new Point(leftX + LifeWidth, currentBarMiddleY), new Point(rightX, currentBarMiddleY));
                    break;
                case SequentialCellType.StartItSelf:
                    // Self-call loop: out to the right at half a bar above the row, down to the
                    // row, and an arrow back to the bar's right edge. The label moves up to the
                    // loop's top.
                    drawingContext.DrawLine(blackPen, new Point(leftX + LifeWidth / 2, currentBarMiddleY - (barHeight / 2)), new Point(leftX + 1.5 * LifeWidth, currentBarMiddleY - (barHeight / 2)));
                    drawingContext.DrawLine(blackPen, new Point(leftX + 1.5 * LifeWidth, currentBarMiddleY - (barHeight / 2)), new Point(leftX + 1.5 * LifeWidth, currentBarMiddleY));
                    DrawingContextHelper.DrawArrow(drawingContext, blackPen, ArrowSize, new Point(leftX + 1.5 * LifeWidth, currentBarMiddleY), new Point(leftX + LifeWidth, currentBarMiddleY));
                    currentTextTopY = currentBarMiddleY - (barHeight / 2);
                    break;
                case SequentialCellType.EndItSelf:
                    // Self-return loop: out from the bar at the row, down half a bar, and an arrow
                    // back to the middle of the bar.
                    drawingContext.DrawLine(darkGrayPen, new Point(leftX + LifeWidth, currentBarMiddleY), new Point(leftX + 1.5 * LifeWidth, currentBarMiddleY));
                    drawingContext.DrawLine(darkGrayPen, new Point(leftX + 1.5 * LifeWidth, currentBarMiddleY), new Point(leftX + 1.5 * LifeWidth, currentBarMiddleY + (barHeight / 2)));
                    DrawingContextHelper.DrawArrow(drawingContext, darkGrayPen, ArrowSize, new Point(leftX + 1.5 * LifeWidth, currentBarMiddleY + (barHeight / 2)), new Point(leftX + LifeWidth / 2, currentBarMiddleY + (barHeight / 2)));
                    currentTextTopY = currentBarMiddleY;
                    break;
                case SequentialCellType.InLineItSelf:
                    // Compact self-call in one row, lifted 4 units, ending in a small half-height
                    // activation box drawn below it.
                    drawingContext.DrawLine(blackPen, new Point(leftX + LifeWidth / 2, currentBarMiddleY - (barHeight / 2) - 2 * strokeThickness2), new Point(leftX + LifeWidth + LifeWidth / 2, currentBarMiddleY - (barHeight / 2) - 2 * strokeThickness2));
                    drawingContext.DrawLine(blackPen, new Point(leftX + LifeWidth + LifeWidth / 2, currentBarMiddleY - (barHeight / 2) - 2 * strokeThickness2), new Point(leftX + LifeWidth + LifeWidth / 2, currentBarMiddleY - (2 * strokeThickness2)));
                    DrawingContextHelper.DrawArrow(drawingContext, blackPen, ArrowSize, new Point(leftX + LifeWidth + LifeWidth / 2, currentBarMiddleY - (2 * strokeThickness2)), new Point(leftX + LifeWidth / 2 + LifeWidth / 2, currentBarMiddleY - (2 * strokeThickness2)));
                    drawingContext.DrawRectangle(backgroundBrush, solidBluePen, new Rect(leftX, currentBarMiddleY - 2 * strokeThickness2, LifeWidth, 0.5 * barHeight));
                    currentTextTopY = currentBarMiddleY - (barHeight / 2) - 2 * strokeThickness2;
                    break;
                case SequentialCellType.StartFromRight:
                    DrawingContextHelper.DrawArrow(drawingContext, blackPen, ArrowSize, new Point(rightX, currentBarMiddleY), new Point(leftX + LifeWidth, currentBarMiddleY));
                    break;
                case SequentialCellType.StartFromLeft:
                    DrawingContextHelper.DrawArrow(drawingContext, blackPen, ArrowSize, new Point(0, currentBarMiddleY), new Point(leftX, currentBarMiddleY));
                    break;
                case SequentialCellType.InLineToLeft:
                    // The call line runs half a bar above the row and the return arrow at the row;
                    // the label goes above the higher line.
                    drawingContext.DrawLine(blackPen, new Point(0, currentBarMiddleY - (barHeight / 2)), new Point((leftX), (currentBarMiddleY - (barHeight / 2))));
                    DrawingContextHelper.DrawArrow(drawingContext, darkGrayPen, ArrowSize, new Point(0, currentBarMiddleY), new Point((leftX), currentBarMiddleY));
                    currentTextTopY = currentBarMiddleY - (barHeight / 2);
                    break;
                case SequentialCellType.InLineToRight:
                    drawingContext.DrawLine(blackPen, new Point(leftX + LifeWidth, (currentBarMiddleY - (barHeight / 2))), new Point(rightX, currentBarMiddleY - (barHeight / 2)));
                    DrawingContextHelper.DrawArrow(drawingContext, darkGrayPen, ArrowSize, new Point(rightX, currentBarMiddleY), new Point(leftX + LifeWidth, currentBarMiddleY));
                    currentTextTopY = currentBarMiddleY - (barHeight / 2);
                    break;
                case SequentialCellType.InLineFromLeft:
                    // The arrow reaches a half-height box that starts at the middle of the current
                    // bar, and the return line leaves from that same x.
                    DrawingContextHelper.DrawArrow(drawingContext, blackPen, ArrowSize, new Point(0, (currentBarMiddleY - (barHeight / 2))), new Point(leftX + LifeWidth / 2, (currentBarMiddleY - (barHeight / 2))));
                    drawingContext.DrawLine(darkGrayPen, new Point(0, (currentBarMiddleY)), new Point(leftX + LifeWidth / 2, (currentBarMiddleY)));
                    drawingContext.DrawRectangle(backgroundBrush, solidBluePen, new Rect(leftX + LifeWidth / 2, (currentBarMiddleY - (barHeight / 2)), LifeWidth, barHeight / 2));
                    currentTextTopY = currentBarMiddleY - (barHeight / 2);
                    break;
                case SequentialCellType.InLineFromRight:
                    DrawingContextHelper.DrawArrow(drawingContext, blackPen, ArrowSize, new Point(rightX, (currentBarMiddleY - (barHeight / 2))), new Point(leftX + LifeWidth + LifeWidth / 2, (currentBarMiddleY - (barHeight / 2))));
                    drawingContext.DrawLine(darkGrayPen, new Point(leftX + LifeWidth + LifeWidth / 2, (currentBarMiddleY)), new Point(rightX, (currentBarMiddleY)));
                    drawingContext.DrawRectangle(backgroundBrush, solidBluePen, new Rect(leftX + LifeWidth / 2, (currentBarMiddleY - (barHeight / 2)), LifeWidth, barHeight / 2));
                    currentTextTopY = currentBarMiddleY - (barHeight / 2);
                    break;
                // Empty cells show only the lifeline and the nested bars drawn earlier.
                case SequentialCellType.Empty:
                    break;
                default:
                    break;
            }

            // Start message when this column is the message's start, end message when it is the
            // end, and both joined by " -> " when both match. Example: "call" and "result" give
            // "call -> result".
            string labelContent = string.Empty;

            if (((ISequentialMessage)Cell).StartColumn == Cell.CurrentColumn)
            {
                labelContent = labelContent + Cell.StartMessage;
            }
            if (((ISequentialMessage)Cell).EndColumn == Cell.CurrentColumn)
            {
                if (!string.IsNullOrEmpty(labelContent))
                {
                    labelContent = labelContent + " -> ";
                }

                labelContent = labelContent + Cell.EndMessage;
            }

            if (!string.IsNullOrEmpty(labelContent))
            {
                // The text's top is placed fontSize plus 2 above the chosen y, so it sits just
                // above its line, 2 units right of the bar.
                double newTextTopY = currentTextTopY - fontSize - fontHeightReduction;

                Typeface typeface = new Typeface("Arial");
                // Formats with the culture of the dispatcher's thread, not the current thread's.
                FormattedText formattedText = new FormattedText(labelContent, Dispatcher.Thread.CurrentCulture, FlowDirection.LeftToRight, typeface, fontSize, messageBrush);
                drawingContext.DrawText(formattedText, new Point(leftX + LifeWidth + 2, newTextTopY));
            }
        }
    }

    #pragma warning restore 1591
}
