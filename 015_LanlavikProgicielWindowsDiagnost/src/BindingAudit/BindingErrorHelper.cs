using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Media;

namespace Lanlavik.Progiciel.Windows.Diagnostics.BindingAudit
{
    /// <summary>
    /// Binding errors of a form: the bindings of its elements whose path does not resolve or whose value is in error,
    /// marked on the form by an adorner (a red frame with the count) while <c>ShowErrors</c> is on.
    /// </summary>
    public static class BindingErrorHelper
    {
        public static readonly DependencyProperty ShowErrorsProperty =
            DependencyProperty.RegisterAttached("ShowErrors", typeof(bool), typeof(BindingErrorHelper), new FrameworkPropertyMetadata(false));

        public static bool GetShowErrors(DependencyObject element)
        {
            return (bool)element.GetValue(ShowErrorsProperty);
        }

        public static void SetShowErrors(DependencyObject element, bool value)
        {
            element.SetValue(ShowErrorsProperty, value);
        }

        /// <summary>
        /// Number of bindings in error in the element and its visual children.
        /// </summary>
        public static int GetErrorsCount(DependencyObject element)
        {
            int count = 0;
            foreach (DependencyObject child in Descendants(element))
            {
                LocalValueEnumerator values = child.GetLocalValueEnumerator();
                while (values.MoveNext())
                {
                    BindingExpressionBase expression = BindingOperations.GetBindingExpressionBase(child, values.Current.Property);
                    if (expression != null && (expression.Status == BindingStatus.PathError || expression.Status == BindingStatus.UpdateTargetError || expression.Status == BindingStatus.UpdateSourceError || expression.HasError))
                    {
                        count++;
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// Marks the element with the number of binding errors found.
        /// </summary>
        public static void ShowResultByAdorner(UIElement element, int errorsCount)
        {
            AdornerLayer layer = AdornerLayer.GetAdornerLayer(element);
            if (layer != null)
            {
                CleanResultByAdorner(element);
                layer.Add(new BindingErrorAdorner(element, errorsCount));
            }
        }

        /// <summary>
        /// Removes the mark.
        /// </summary>
        public static void CleanResultByAdorner(UIElement element)
        {
            AdornerLayer layer = AdornerLayer.GetAdornerLayer(element);
            Adorner[] adorners = layer != null ? layer.GetAdorners(element) : null;
            if (adorners != null)
            {
                foreach (Adorner adorner in adorners)
                {
                    if (adorner is BindingErrorAdorner)
                    {
                        layer.Remove(adorner);
                    }
                }
            }
        }

        private static IEnumerable<DependencyObject> Descendants(DependencyObject element)
        {
            yield return element;
            int count = VisualTreeHelper.GetChildrenCount(element);
            for (int i = 0; i < count; i++)
            {
                foreach (DependencyObject child in Descendants(VisualTreeHelper.GetChild(element, i)))
                {
                    yield return child;
                }
            }
        }

        /// <summary>
        /// Red frame around the form with the number of binding errors in its corner; the tooltip tells the count.
        /// </summary>
        private class BindingErrorAdorner : Adorner
        {
            private readonly int _errorsCount;

            public BindingErrorAdorner(UIElement element, int errorsCount)
                : base(element)
            {
                _errorsCount = errorsCount;
                BindingErrorHelperToolTip toolTip = new BindingErrorHelperToolTip();
                toolTip.xLabel.Content = errorsCount.ToString(CultureInfo.CurrentCulture);
                ToolTip = toolTip;
            }

            protected override void OnRender(DrawingContext drawingContext)
            {
                Rect frame = new Rect(AdornedElement.RenderSize);
                drawingContext.DrawRectangle(null, new Pen(Brushes.Red, 2), frame);
                FormattedText text = new FormattedText(_errorsCount.ToString(CultureInfo.CurrentCulture), CultureInfo.CurrentCulture, FlowDirection.LeftToRight, new Typeface("Segoe UI"), 14, Brushes.Red);
                drawingContext.DrawText(text, new Point(4, 2));
            }
        }
    }
}
