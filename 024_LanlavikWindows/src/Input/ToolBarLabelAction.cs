/*
 * Toolbar action shown in the ribbon as a RibbonLabel. InitializeRibbonElement checks that it
 * receives a RibbonLabel, runs the base initialization and makes the label unfocusable. It then
 * binds the label's content, content alignments, width and height two-way to this action, so
 * Header and the four dependency properties declared here drive the label and changes made on the
 * label flow back. Refresh adds nothing beyond the base refresh.
 */
using System.Windows;

using Microsoft.Windows.Controls.Ribbon;

using Microsoft.Windows.Themes;
using System;
using System.Windows.Controls;
using Lanlavik.Windows.Commands;
using System.Windows.Data;
using Lanlavik.Windows.Input.Primitives;

namespace Lanlavik.Windows.Input
{
    /// <summary>
    /// Représente une action de la barre d'outils, et qui se matérialise par un label
    /// </summary>
    public class ToolBarLabelAction : ToolBarControlActionBase
    {
        #region DependencyProperties

        /// <summary>
        /// DependencyProperty for <see cref="HorizontalContentAlignment"/> property.
        /// </summary>
        public static readonly DependencyProperty HorizontalContentAlignmentProperty =
            DependencyProperty.Register("HorizontalContentAlignment", typeof(HorizontalAlignment), typeof(ToolBarLabelAction), new UIPropertyMetadata(HorizontalAlignment.Left));

        /// <summary>
        /// DependencyProperty for <see cref="VerticalContentAlignment"/> property.
        /// </summary>
        public static readonly DependencyProperty VerticalContentAlignmentProperty =
            DependencyProperty.Register("VerticalContentAlignment", typeof(VerticalAlignment), typeof(ToolBarLabelAction), new UIPropertyMetadata(VerticalAlignment.Top));

        /// <summary>
        /// DependencyProperty for <see cref="Width"/> property.
        /// </summary>
        public static readonly DependencyProperty WidthProperty =
                DependencyProperty.Register("Width", typeof(double), typeof(ToolBarLabelAction), new UIPropertyMetadata(Double.PositiveInfinity));

        /// <summary>
        /// DependencyProperty for <see cref="Height"/> property.
        /// </summary>
        public static readonly DependencyProperty HeightProperty =
            DependencyProperty.Register("Height", typeof(double), typeof(ToolBarLabelAction), new UIPropertyMetadata(double.PositiveInfinity));
        #endregion


        #region Overrided methods of ToolBarActionBase

        /// <summary>
        /// Names RibbonLabel as this action's ribbon element type, the type InitializeRibbonElement
        /// insists on.
        /// </summary>
        internal override Type GetRibbonElementType()
        {
            return typeof(RibbonLabel);
        }

        /// <summary>
        /// Base initialization runs before the label's own bindings here, whereas
        /// ToolBarDropDownButtonAction calls it last.
        /// </summary>
        internal override void InitializeRibbonElement(FrameworkElement element)
        {
            if (element == null)
                throw new ArgumentNullException("element");

            // The as-cast also accepts RibbonLabel subclasses; any other type throws
            // ArgumentException before any initialization.
            RibbonLabel ribbonLabel = element as RibbonLabel;
            if (ribbonLabel == null)
                throw new ArgumentException("element should be of type RibbonLabel");

            //Initialize with action properties
            base.InitializeRibbonElement(element);

            // Keeps the label from receiving keyboard focus.
            ribbonLabel.Focusable = false;
            
            // The action's Header becomes the label's Content; because the binding is TwoWay,
            // Content set on the label is written back to Header.
            Binding binding = new Binding("Header");
            binding.Source = this;
            binding.Mode = BindingMode.TwoWay;
            ribbonLabel.SetBinding(RibbonLabel.ContentProperty, binding);

            binding = new Binding("HorizontalContentAlignment");
            binding.Source = this;
            binding.Mode = BindingMode.TwoWay;
            // The fallback applies only when the binding cannot supply a value; it matches the
            // Left default registered for HorizontalContentAlignmentProperty.
            binding.FallbackValue = HorizontalAlignment.Left;
            ribbonLabel.SetBinding(RibbonLabel.HorizontalContentAlignmentProperty, binding);

            binding = new Binding("VerticalContentAlignment");
            binding.Source = this;
            binding.Mode = BindingMode.TwoWay;
            // Center is used only if the binding fails; while the binding resolves, the registered
            // default of Top reaches the label.
            binding.FallbackValue = VerticalAlignment.Center;
            ribbonLabel.SetBinding(RibbonLabel.VerticalContentAlignmentProperty, binding);

            // Height and Width are bound the same way; both are registered on this action with a
            // default of PositiveInfinity.
            binding = new Binding("Height");
            binding.Source = this;
            binding.Mode = BindingMode.TwoWay;
            ribbonLabel.SetBinding(RibbonLabel.HeightProperty, binding);

            binding = new Binding("Width");
            binding.Source = this;
            binding.Mode = BindingMode.TwoWay;
            ribbonLabel.SetBinding(RibbonLabel.WidthProperty, binding);
        }
        #endregion

        #region Overided Primary InternalAction methods
        /// <summary>
        /// Empty, so Refresh behaves exactly like the base refresh.
        /// </summary>
        private void PartialRefresh()
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// Each wrapper reads and writes its DependencyProperty, so a value set here reaches the
        /// label through the bindings made in InitializeRibbonElement.
        /// </summary>
        public HorizontalAlignment HorizontalContentAlignment
        {
            get { return (HorizontalAlignment)GetValue(HorizontalContentAlignmentProperty); }
            set { SetValue(HorizontalContentAlignmentProperty, value); }
        }

        public VerticalAlignment VerticalContentAlignment
        {
            get { return (VerticalAlignment)GetValue(VerticalContentAlignmentProperty); }
            set { SetValue(VerticalContentAlignmentProperty, value); }
        }

        public double Width
        {
            get { return (double)GetValue(WidthProperty); }
            set { SetValue(WidthProperty, value); }
        }

        public double Height
        {
            get { return (double)GetValue(HeightProperty); }
            set { SetValue(HeightProperty, value); }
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
