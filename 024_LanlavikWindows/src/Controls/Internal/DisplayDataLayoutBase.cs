/*
 * Abstract layout strategy for a DisplayDataControl made of master, filter and slave areas.
 * LoadTemplate takes the ControlTemplate named by XamlTemplate, applies it and picks out the PART_
 * containers and splitters. It wires the end of each splitter drag to FilterResized or
 * SlaveResized, and runs InitVisual once the control is loaded. Subclasses supply the hooks that
 * run before and after loading or unloading, the reactions to visibility and content changes, and
 * the three size properties. UnloadTemplate detaches the splitter handlers between its two hooks.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Lanlavik.Windows.Controls.Internal
{
    public abstract class DisplayDataLayoutBase
    {
        /// <summary>
        /// Starts at 22; subclasses can change it, as the slave-only layout does by setting 0.
        /// </summary>
        private double _minHeaderSize = 22;
        public double MinHeaderSize { get { return _minHeaderSize; } set { _minHeaderSize = value; } }

        private string _xamlTemplate;
        /// <summary>
        /// Resource key of the template. A subclass must set it before LoadTemplate runs, because
        /// the template lookup uses it.
        /// </summary>
        protected string XamlTemplate { get { return _xamlTemplate; } set { _xamlTemplate = value; } }

        public abstract void FilterResized();
        public abstract void SlaveResized();

        public abstract void OnSlaveVisibilityChanged(bool isHidden);
        public abstract void OnFilterVisibilityChanged(bool isHidden);
        public abstract void OnMasterVisibilityChanged(bool isHidden);

        private DisplayDataControl _currDisplayDataControl;
        protected DisplayDataControl CurrentDisplayDataControl { get { return _currDisplayDataControl; } set { _currDisplayDataControl = value; } }

        private ContentControl _filterContainer;
        protected ContentControl FilterContainer { get { return _filterContainer; } set { _filterContainer = value; } }

        private GridSplitter _filterGridSplitter;
        protected GridSplitter FilterGridSplitter { get { return _filterGridSplitter; } set { _filterGridSplitter = value; } }

        private ContentControl _slaveContainer;
        protected ContentControl SlaveContainer { get { return _slaveContainer; } set { _slaveContainer = value; } }

        private GridSplitter _slaveGridSplitter;
        protected GridSplitter SlaveGridSplitter { get { return _slaveGridSplitter; } set { _slaveGridSplitter = value; } }

        private ContentControl _masterContainer;
        protected ContentControl MasterContainer { get { return _masterContainer; } set { _masterContainer = value; } }

        /// <summary>
        /// The type is compared exactly, so a subclass of ExtendedExpander does not count as
        /// expandable, and a missing container gives false.
        /// </summary>
        private bool IsContainerExpandable(Control container)
        {
            return (container != null) && (container.GetType() == typeof(ExtendedExpander));
        }

        /// <summary>
        /// Only the master check is virtual; the filter and slave checks cannot be overridden.
        /// </summary>
        public virtual bool IsMasterExpandable()
        {
            return IsContainerExpandable(MasterContainer);
        }

        public bool IsFilterExpandable()
        {
            return IsContainerExpandable(FilterContainer);
        }

        public bool IsSlaveExpandable()
        {
            return IsContainerExpandable(SlaveContainer);
        }

        protected abstract void BeforeLoadTemplate(DisplayDataControl displayControl);
        protected abstract void AfterLoadTemplate(DisplayDataControl displayControl);

        protected abstract void BeforeUnloadTemplate();
        protected abstract void AfterUnloadTemplate();

        /// <summary>
        /// Order matters: BeforeLoadTemplate, then apply the template, then find the parts, then
        /// AfterLoadTemplate with the parts in place, then InitVisual now or on Loaded.
        /// </summary>
        public void LoadTemplate(DisplayDataControl displayControl)
        {
            BeforeLoadTemplate(displayControl);

            // Theme resources are searched first. When they yield nothing, or something that is
            // not a ControlTemplate, the control's own resources are tried, and
            // FrameworkElement.FindResource throws if the key is missing there too.
            displayControl.Template = Themes.ThemeHelper.FindResource(XamlTemplate) as ControlTemplate;
            if(displayControl.Template == null)
                displayControl.Template = displayControl.FindResource(XamlTemplate) as ControlTemplate;
            // ApplyTemplate builds the template's tree, which FindName needs before it can return
            // the named parts below.
            displayControl.ApplyTemplate();
            CurrentDisplayDataControl = displayControl;

            // A part that is missing or of another type leaves its property null; this is why each
            // splitter is hooked only when it exists.
            FilterContainer = displayControl.Template.FindName("PART_Filter", displayControl) as ContentControl;
            FilterGridSplitter = displayControl.Template.FindName("PART_FilterGridSplitter", displayControl) as GridSplitter;

            if (FilterGridSplitter != null)
                FilterGridSplitter.DragCompleted += FilterGS_DragCompleted;

            SlaveContainer = displayControl.Template.FindName("PART_Slave", displayControl) as ContentControl;
            SlaveGridSplitter = displayControl.Template.FindName("PART_SlaveGridSplitter", displayControl) as GridSplitter;

            if (SlaveGridSplitter != null)
                SlaveGridSplitter.DragCompleted += SlaveGS_DragCompleted;

            MasterContainer = displayControl.Template.FindName("PART_Master", displayControl) as ContentControl;

            AfterLoadTemplate(displayControl);

            // An already loaded control gets InitVisual at once; otherwise a one-shot Loaded
            // handler defers it.
            if (displayControl.IsLoaded)
                InitVisual(displayControl);
            else
                displayControl.Loaded += this.displayControl_Loaded;
        }

        /// <summary>
        /// Mirrors the splitter wiring done by LoadTemplate, between the subclass hooks.
        /// </summary>
        public void UnloadTemplate()
        {
            BeforeUnloadTemplate();
            if (FilterGridSplitter != null)
                FilterGridSplitter.DragCompleted -= FilterGS_DragCompleted;

            if (SlaveGridSplitter != null)
                SlaveGridSplitter.DragCompleted -= SlaveGS_DragCompleted;

            AfterUnloadTemplate();
        }

        /// <summary>
        /// Removes itself after running, so InitVisual runs once per deferral.
        /// </summary>
        private void displayControl_Loaded(object sender, RoutedEventArgs e)
        {
            InitVisual((DisplayDataControl)sender);
            ((DisplayDataControl)sender).Loaded -= this.displayControl_Loaded;
        }

        /// <summary>
        /// The layout reacts only when a splitter drag finishes, not on each intermediate move.
        /// </summary>
        protected void SlaveGS_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            SlaveResized();
        }

        protected void FilterGS_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            FilterResized();
        }

        protected abstract void InitVisual(DisplayDataControl displayControl);

        /// <summary>
        /// The content-change hooks do nothing by default.
        /// </summary>
        public virtual void MasterChanged(FrameworkElement newValue) { }
        public virtual void FilterChanged(FrameworkElement newValue) { }
        public virtual void SlaveChanged(FrameworkElement newValue) { }

        public abstract double FilterSize { get; set; }
        public abstract double MasterSize { get; set; }
        public abstract double SlaveSize { get; set; }

        public abstract void InitFromContent();
    }
}
