/*
 * Maps a group action onto a RibbonControlGroup whose Controls hold the ribbon elements of its
 * child actions. Content alignment is bound two-way from this action to each group.
 * GenerateRibbonElement builds the group and, when asked, each child's element, recursively.
 * ControlCollectionChanged then keeps every group visual and the root's minimized ribbon in step
 * with later additions, removals and resets of the child collection, and finalizes each removed
 * child once.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Lanlavik.Windows.Input.Primitives;
using Microsoft.Windows.Controls.Ribbon;
using System.Windows.Controls.Primitives;
using System.Collections.Specialized;

namespace Lanlavik.Windows.Input
{
    /// <summary>
    /// Group d'un ensemble de PrimitiveControlAction associé à un ToolBarMenu
    /// c'est simplement une aggrégation de controls exposée via ControlActionCollection
    /// </summary>
    public class ToolBarControlGroupAction : ToolBarControlAction
    {

        /// <summary>
        /// Gets the ribbon element type.
        /// </summary>
        internal override Type GetRibbonElementType()
        {
            // InitializeRibbonElement and ControlCollectionChanged both require the generated
            // element to be a RibbonControlGroup.
            return typeof(RibbonControlGroup);
        }

        #region HorizontalContentAlignmentProperty
        /// <summary>
        /// HorizontalContentAlignment Dependency Property
        /// </summary>
        public static readonly DependencyProperty HorizontalContentAlignmentProperty =
            DependencyProperty.Register("HorizontalContentAlignment", typeof(HorizontalAlignment), typeof(ToolBarControlGroupAction),
                new UIPropertyMetadata(HorizontalAlignment.Left));

        #region HorizontalContentAlignmentProperty
        /// <summary>
        /// Defaults to Left and is bound two-way to the group's HorizontalContentAlignment.
        /// </summary>
        public HorizontalAlignment HorizontalContentAlignment
        {
            get { return (HorizontalAlignment)GetValue(HorizontalContentAlignmentProperty); }
            set { SetValue(HorizontalContentAlignmentProperty, value); }
        }
        #endregion HorizontalContentAlignmentProperty
        #endregion HorizontalContentAlignmentProperty

        #region VerticalContentAlignmentProperty
        /// <summary>
        /// VerticalContentAlignment Dependency Property
        /// </summary>
        public static readonly DependencyProperty VerticalContentAlignmentProperty =
            DependencyProperty.Register("VerticalContentAlignment", typeof(VerticalAlignment), typeof(ToolBarControlGroupAction),
                new UIPropertyMetadata(VerticalAlignment.Top));

        #region VerticalContentAlignmentProperty
        /// <summary>
        /// Defaults to Top and is bound two-way to the group's VerticalContentAlignment.
        /// </summary>
        public VerticalAlignment VerticalContentAlignment
        {
            get { return (VerticalAlignment)GetValue(VerticalContentAlignmentProperty); }
            set { SetValue(VerticalContentAlignmentProperty, value); }
        }
        #endregion VerticalContentAlignmentProperty
        #endregion VerticalContentAlignmentProperty


        public override void Refresh()
        {
            base.Refresh();
            this.PartialRefresh();
        }

        /// <summary>
        /// Initializes the ribbon element.
        /// </summary>
        /// <param name="element">The element.</param>
        internal override void InitializeRibbonElement(FrameworkElement element)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }
            RibbonControlGroup controlGroup = element as RibbonControlGroup;
            if (controlGroup == null)
            {
                throw new ArgumentException("element should be of type RibbonControlGroup");
            }
            // Unlike the button and combo box actions, the base initialization runs before any
            // check of the command, and no command is set here.
            base.InitializeRibbonElement(element);

            Binding binding;

            #region HorizontalContentAlignmentProperty
            binding = new Binding("HorizontalContentAlignment");
            binding.Source = this;
            binding.Mode = BindingMode.TwoWay;
            // The fallback applies only when the binding cannot produce a value. The vertical
            // fallback below is Center, not the property's default of Top.
            binding.FallbackValue = HorizontalAlignment.Left;
            controlGroup.SetBinding(ContentControl.HorizontalContentAlignmentProperty, binding);
            #endregion HorizontalContentAlignmentProperty
            #region VerticalContentAlignmentProperty
            binding = new Binding("VerticalContentAlignment");
            binding.Source = this;
            binding.Mode = BindingMode.TwoWay;
            binding.FallbackValue = VerticalAlignment.Center;
            controlGroup.SetBinding(ContentControl.VerticalContentAlignmentProperty, binding);
            #endregion VerticalContentAlignmentProperty
        }

        /// <summary>
        /// Generates the group and, when generateChild is true, each child's element with the same
        /// flag, so nested groups are built to any depth. The result is null when the base element
        /// is not a RibbonControlGroup.
        /// </summary>
        protected internal override FrameworkElement GenerateRibbonElement(bool generateChild)
        {
            RibbonControlGroup ribbonGroupSimple;
            ribbonGroupSimple = base.GenerateRibbonElement(generateChild) as RibbonControlGroup;
            if (generateChild && ribbonGroupSimple != null)
            {
                foreach (ToolBarControlActionBase subMenu in this.Controls)
                {
                    // A child element that is not an IRibbonControl is added as null by the
                    // as-cast.
                    ribbonGroupSimple.Controls.Add(subMenu.GenerateRibbonElement(generateChild) as IRibbonControl);
                }
            }
            return ribbonGroupSimple;
        }

        /// <summary>
        /// The same pattern as in the combo box action, with one difference: a removed child is
        /// finalized inside the loop, once the last group visual has been handled.
        /// </summary>
        protected override void ControlCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            ToolBarRootAction rootAction = ToolBarRootAction.GetRootOfToolBarActionBase(this);
            // With no visuals yet, the group element is generated here so that the changes below
            // have a container.
            if (this.VisualList.Count == 0)
            {
                // Rappeler tout le workflow car peut être non-initialisé
                this.AutoGenerateRibbonElement();
            }

            // The foreach casts each visual to RibbonControlGroup and throws InvalidCastException
            // if any visual is of another type.
            foreach (RibbonControlGroup ribbonGroup in this.VisualList)
            {
                switch (e.Action)
                {
                    case NotifyCollectionChangedAction.Add:
                        if (e.NewItems != null)
                        {
                            foreach (ToolBarControlActionBase newItem in e.NewItems)
                            {
                                if (newItem != null)
                                {
                                    // Adding the minimized control only while handling the first
                                    // visual gives one minimized entry per new child, whatever the
                                    // number of group visuals.
                                    if (rootAction != null && ReferenceEquals(ribbonGroup, this.VisualList[0]) && ToolBarRootAction.GetIsVisibleInMinimizedMode(newItem))
                                    {
                                        IMinimizedToolBarControlAction minimizedAction = newItem as IMinimizedToolBarControlAction;
                                        if (minimizedAction != null)
                                        {
                                            rootAction.MinimizedRibbon.Items.Add(minimizedAction.GetMinimizedRibbonControl());
                                        }
                                    }
                                    // Each group visual receives its own generated element for the
                                    // new child.
                                    ribbonGroup.Controls.Add(newItem.GenerateRibbonElement() as IRibbonControl);
                                }
                            }
                        }
                        break;
                    case NotifyCollectionChangedAction.Remove:
                        if (e.OldItems != null)
                        {
                            foreach (ToolBarControlActionBase oldItem in e.OldItems)
                            {
                                if (oldItem != null)
                                {
                                    if (rootAction != null && ToolBarRootAction.GetIsVisibleInMinimizedMode(oldItem))
                                    {
                                        IMinimizedToolBarControlAction minimizedAction = oldItem as IMinimizedToolBarControlAction;
                                        if (minimizedAction != null)
                                        {
                                            rootAction.MinimizedRibbon.Items.Remove(minimizedAction.GetMinimizedRibbonControl());
                                        }
                                    }
                                    // Each of the child's visuals is removed in reverse order,
                                    // then the child is finalized once, after the last group
                                    // visual.
                                    for (int i = oldItem.VisualList.Count - 1; i >= 0; i--)
                                    {
                                        ribbonGroup.Controls.Remove(oldItem.VisualList[i] as IRibbonControl);
                                    }
                                    // With three group visuals, a removed child is finalized
                                    // during the third iteration, after its visuals have been
                                    // removed from all three groups.
                                    if (ReferenceEquals(ribbonGroup, this.VisualList[this.VisualList.Count - 1]))
                                    {
                                        oldItem.DoFinalize();
                                    }
                                }

                            }
                        }
                        break;
                    case NotifyCollectionChangedAction.Reset:
                        // Reset only clears each group's Controls; the minimized ribbon and the
                        // children's finalization are left as they are.
                        ribbonGroup.Controls.Clear();
                        break;
                }
            }
        }


        private void PartialRefresh()
        {
        }

    }
}
