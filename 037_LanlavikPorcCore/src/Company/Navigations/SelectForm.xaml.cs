/*
 * Shows a per-user choice of navigation view and hosts the matching selection form inside this
 * form's content presenter. The constructor loads the user's saved default view from the
 * navigation service and assigns it to View. Each change to View, whether from that load or from a
 * binding, goes through View_PropertyChanged, which shows the matching form. Only changes made
 * after construction are saved back as the user's default. Closing the form closes everything
 * shown in the presenter.
 */
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Company.Navigations.Filters;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Progiciel.Windows.Host;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Input;

namespace Lanlavik.Porc.Core.Company.Navigations
{
    /// <summary>
    /// Logique d'interaction pour SelectForm.xaml
    /// </summary>
    public partial class SelectForm : UIForm
    {
        /// <summary>
        /// Registered as two-way by default, so a bound selector in the XAML writes its choice back
        /// into View without declaring the binding mode.
        /// </summary>
        public static readonly DependencyProperty ViewProperty = DependencyProperty.Register(
            "View",
            typeof (NavigationSelectionView),
            typeof (SelectForm),
            new FrameworkPropertyMetadata(default(NavigationSelectionView),
                                          FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                                          View_PropertyChanged));

        private readonly UIContentPresenter _presenter;

        /// <summary>
        /// Stays false while the constructor applies the loaded default, so that value is shown but
        /// not immediately saved back.
        /// </summary>
        private bool _isInitialized;

        public SelectForm()
        {
            InitializeComponent();
            Closing += SelectForm_Closing;
            // The presenter must exist before View is assigned below, because UpdateView shows
            // forms into it.
            _presenter = new UIContentPresenter(xContentPresenter);
            var res = ServiceProviderHelper<INavigationService>.Instance.LoadDefaultValues(
                UserContext.Current.Id);
            // If loading fails, View keeps its default value and no form is shown. WPF raises no
            // change callback when the new value equals the current one, so a loaded value equal
            // to the default also shows nothing.
            if (res.IsSuccess)
                View = res.Value;
            // Lets the XAML bind directly to View and the other members of this form.
            DataContext = this;
            _isInitialized = true;
        }

        private void SelectForm_Closing(object sender, CancelEventArgs e)
        {
            // Closes the forms UpdateView placed in the presenter, then detaches the handler so it
            // runs once.
            _presenter.CloseAll();
            Closing -= SelectForm_Closing;
        }

        public override bool IsScrollableDefault
        {
            get { return false; }
        }

        public override bool DialogHostWithBorder
        {
            get { return false; }
        }

        public NavigationSelectionView View
        {
            get { return (NavigationSelectionView) GetValue(ViewProperty); }
            set { SetValue(ViewProperty, value); }
        }

        private static void View_PropertyChanged(DependencyObject d,
                                                 DependencyPropertyChangedEventArgs e)
        {
            // The callback is static, so the form instance is recovered from the dependency
            // object.
            var selectForm = (SelectForm) d;
            var selectionView = (NavigationSelectionView) e.NewValue;
            selectForm.UpdateView(selectionView);
            // Saves only after construction has finished, so the initial load is not written
            // straight back.
            if (selectForm._isInitialized)
                ServiceProviderHelper<INavigationService>.Instance.SaveDefaultValues(
                    UserContext.Current.Id, selectionView);
        }

        private void UpdateView(NavigationSelectionView selectionView)
        {
            // A value matching none of the three cases shows no form.
            switch (selectionView)
            {
                case NavigationSelectionView.FarmGroup:
                    // Each case builds the matching selection form and shows it through this
                    // form's presenter. The using block disposes the local instance once Show
                    // returns.
                    using (var form = new SelectFarmGroupForm())
                    {
                        form.Show(new UIManagerContext(null, _presenter));
                    }
                    break;
                case NavigationSelectionView.Farm:
                    using (var form = new SelectFarmForm())
                    {
                        form.Show(new UIManagerContext(null, _presenter));
                    }
                    break;
                case NavigationSelectionView.ProductionUnit:
                    using (var form = new SelectProductionUnitForm())
                    {
                        form.Show(new UIManagerContext(null, _presenter));
                    }
                    break;
            }
        }
    }
}
