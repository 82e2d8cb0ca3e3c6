/*
 * Hosts two sows-group views, static and dynamic, in one content area and opens the static view
 * once the form has loaded. The constructor wraps xcontentPresenter in a single
 * UIContentPresenter, and both buttons carry it in their command parameters, so either command
 * shows its view in that same area. On closing, everything shown in the presenter is closed and
 * the closing handler unhooks itself.
 */
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Progiciel.Windows.Host;
using Lanlavik.Windows;
using Lanlavik.Windows.Host;
using System.ComponentModel;

namespace Lanlavik.Porc.Core.Breeding.SowsGroups
{
    /// <summary>
    /// Interaction logic for InputGeneralSowsGroup.xaml
    /// </summary>
    public partial class InputGeneralSowsGroup : UIForm
    {
        private UIContentPresenter _presenter;

        /// <summary>
        /// Get IsScrollableDefault value.
        /// </summary>
        /// <value>IsScrollableDefault value.</value>
        public override bool IsScrollableDefault
        {
            get
            {
                return false;
            }
        }

        public InputGeneralSowsGroup()
        {
            InitializeComponent();

            Loaded += InputGeneralSowsGroup_Loaded;
            this.Closing += InputGeneralSowsGroup_Closing;

            // Must be built before the command parameters below, which both hold this presenter.
            _presenter = new UIContentPresenter(this.xcontentPresenter);

            this.xStaticSowsGroup.CommandParameter = new UIManagerContext(null, _presenter);
            this.xDynamicSowsGroup.CommandParameter = new UIManagerContext(null, _presenter);
        }

        void InputGeneralSowsGroup_Closing(object sender, CancelEventArgs e)
        {
            // Closes every view opened through the shared presenter before the form goes away.
            _presenter.CloseAll();

            this.Closing -= InputGeneralSowsGroup_Closing;
        }

        void InputGeneralSowsGroup_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Reuses the static button's command parameter, so the first view goes into the shared
            // presenter just as a click on that button would.
            UIFormProxy<InputStaticSowsGroupFormProxy>.ShowCommand.Execute(this.xStaticSowsGroup.CommandParameter);
        }
    }
}
