using System;
using System.Windows;
using System.Windows.Data;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Health.Inputs.PreloadedHealthTreatments.InputPreloadedHealthTreatment;
using Lanlavik.Porc.Core.Health.Lists;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Porc.Core.Health.Inputs.PreloadedHealthTreatments
{
    /// <summary>
    /// Lets a radio button bind to one TreatmentKind value given as the converter parameter.
    /// </summary>
    [ValueConversion(typeof(TreatmentKind), typeof(Boolean))]

    public class TreatmentKindToBooleanConverter : IValueConverter
    {
        #region methode
        #region Interface Members

        /// <summary>
        /// Convertit le type de soin en une valeur booléenne.
        /// </summary>
        /// <param name="value">Type de soin.</param>
        /// <param name="targetType">Type convertit.</param>
        /// <param name="parameter">Valeur testée.</param>
        /// <param name="culture">Culture courante.</param>
        /// <returns>La valeur convertit en booléen.</returns>
        /// <exception cref="ArgumentNullException">Si le parametre <paramref name="value"/> est null.</exception>
        /// <exception cref="ArgumentNullException">Si le parametre <paramref name="parameter"/> est null.</exception>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                throw new ArgumentNullException("value");
            if (parameter == null)
                throw new ArgumentNullException("parameter");

            // Uses Equals, so the parameter must be the boxed enum value and not its name as a
            // string, or the result is always false.
            return value.Equals(parameter);
        }

        /// <summary>
        /// Convertit une valeur booleene en type de soin.
        /// </summary>
        /// <param name="value">Booléen.</param>
        /// <param name="targetType">Type convertit.</param>
        /// <param name="parameter">Valeur.</param>
        /// <param name="culture">Culture courante.</param>
        /// <returns>Type de soin.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                throw new ArgumentNullException("value");
            if (parameter == null)
                throw new ArgumentNullException("parameter");
            // Unchecking a button returns DoNothing so the kind keeps the value set by the button
            // that was checked.
            if (!value.Equals(true))
                return System.Windows.Data.Binding.DoNothing;

            return parameter;
        }
        #endregion
        #endregion methode
    }

    public partial class InputPreloadedHealthTreatmentForm : Lanlavik.Progiciel.Windows.UIForm
    {
        #region ctr
        /// <summary>
        /// Initialise une nouvelle instance de la classe Lanlavik.Porc.Core.Health.Inputs.PreloadedHealthTreatments.InputPreloadedHealthTreatmentForm.
        /// </summary>
        public InputPreloadedHealthTreatmentForm()
        {
            InitializeComponent();
            // Subscribed in the constructor so the module exists before the parameter is applied
            // and before Loaded runs.
            PrepareParamChanged += InputPreloadedHealthTreatmentForm_PrepareParamChanged;
            xPreloadedTreatmentGrid.PreparingCellForEdit += new EventHandler<Microsoft.Windows.Controls.DataGridPreparingCellForEditEventArgs>(xPreloadedTreatmentGrid_PreparingCellForEdit);
            Loaded += InputPreloadedHealthTreatmentForm_Loaded;
        }
        #endregion ctr

        #region properties
        /// <summary>
        /// Indique que la forme n'est pas défilable par défaut.
        /// </summary>
        public override bool IsScrollableDefault
        {
            // The grid takes the star row, so the form sizes itself rather than scrolling as a
            // whole.
            get { return false; }
        }
        #endregion properties

        #region methode

        #region private
        /// <summary>
        /// Méthode pour initialiser le module Lanlavik.Porc.Core.Health.Inputs.PreloadedHealthTreatments.InputPreloadedHealthTreatmentForm.
        /// </summary>
        private void InitializeModule()
        {
            InternalModule = UIModuleFactory.CreateModule<InputPreloadedHealthTreatmentModule>();
        }
        #endregion

        #region Internal
        /// <summary>
        /// Obtient et définit le module à utiliser.
        /// </summary>
        public Inputs.PreloadedHealthTreatments.InputPreloadedHealthTreatmentModule Module
        {
            get { return (Inputs.PreloadedHealthTreatments.InputPreloadedHealthTreatmentModule)InternalModule; }
            set { InternalModule = value; }
        }
        #endregion
        #endregion methode

        #region event handling

        /// <summary> 
        /// Event handler pour le chargment de la forme.
        /// </summary>
        void InputPreloadedHealthTreatmentForm_Loaded(object sender, RoutedEventArgs e)
        {
            // Relies on a module with a current item already set by the parameter handler; a null
            // IsBreederRequired counts as false and puts focus on the date.
            if (Module.CurrentItem.IsBreederRequired.GetValueOrDefault())
                UIFocusManager.SetFocus(xRegisterNo);
            else
                UIFocusManager.SetFocus(xDefaultTreatmentDate);
        }

        /// <summary>
        /// Evenement déclenché lorsque l'on prépare une cellule la grille des traitements préconfigurés.
        /// </summary>
        void xPreloadedTreatmentGrid_PreparingCellForEdit(object sender, Microsoft.Windows.Controls.DataGridPreparingCellForEditEventArgs e)
        {
            // The date column's editor takes its expected date from the item's TreatmentDateInit
            // when editing starts.
            if (e.Column.Name == "xColTreatmentDate")
            {
                POCommands.InitializeDataGridDatePickerColumnExpectedDateBinding(e.EditingElement, "TreatmentDateInit");
            }
        }

        /// <summary>
        /// Event handler de chargment du module.
        /// </summary>
        void InputPreloadedHealthTreatmentForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            // With a parameter, the module comes from the caller's context so it shares that
            // context's instance; otherwise a fresh module is created and no data is loaded.
            if (e.Param is UIPreloadedHealthTreatmentParameter)
            {
                var preloadedTreatmentParam = (UIPreloadedHealthTreatmentParameter)e.Param;
                Module = preloadedTreatmentParam.Context.InstanceFor<InputPreloadedHealthTreatmentModule>(InputPreloadedHealthTreatmentModule.InputPreloadedHealthTreatmentModuleDescription);
                Module.LoadData(preloadedTreatmentParam.UIPreloadedHealthTreatment);
            }
            else
            {
                InitializeModule();
            }
        }
        #endregion
    }
}
