/*
 * A WPF control whose only state of its own is a boolean IsModal dependency property, false unless
 * set, with its layout loaded from the matching XAML.
 */
namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions {
    using System.Diagnostics.CodeAnalysis;
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Controls;

    /// <summary>
    /// Interaction logic for BodyConditionDetailControl.xaml
    /// </summary>
    public partial class BodyConditionDetailControl : UIControl {

        #region Champs

        #region Dependency Property

        #region IsModal

        /// <summary>
        /// The name "IsModal" must match the CLR wrapper below, or XAML bindings and styles won't
        /// find it.
        /// </summary>
        public static readonly DependencyProperty IsModalProperty = DependencyProperty.Register("IsModal", typeof(bool), typeof(BodyConditionDetailControl), new PropertyMetadata(false));

        public Boolean IsModal {
            get { return (Boolean)GetValue(IsModalProperty); }
            set { SetValue(IsModalProperty, value); }
        }

        #endregion

        #endregion


        #endregion

        #region Constructeur

        public BodyConditionDetailControl() {
            // Builds the visual tree from the XAML; without it the control renders empty.
            InitializeComponent();
        }

        #endregion
    }
}
