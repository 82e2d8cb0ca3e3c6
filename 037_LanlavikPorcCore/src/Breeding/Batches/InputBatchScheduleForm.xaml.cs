/*
 * Creates an InputBatchScheduleModule through UIModuleFactory, keeps it in the base class's
 * InternalModule slot and exposes it again through the typed Module property. Construction runs in
 * a fixed order: the layout is loaded so the xNavigation field is set, then the module is created,
 * and then the navigation control is given the module's NavigationManager so both use the same
 * manager. The form also reports that it is not scrollable by default. Apart from xNavigation, the
 * control fields are declared here but not read by this code.
 */
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows.Data;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Breeding.Batches
{
    /// <summary>
    /// Logique d'interaction pour InputBatchScheduleForm.xaml
    /// </summary>
    public partial class InputBatchScheduleForm : UIForm
    {
        #region Class members

        /// <summary>
        /// Every control field below is internal and carries a CA1823 suppression so the analyzer
        /// does not flag it. They refer to named controls of the form's layout, and the constructor
        /// relies on InitializeComponent having set xNavigation. xInputBatchScheduleForm is typed
        /// as this same form class.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal InputBatchScheduleForm xInputBatchScheduleForm;
        /// <summary>
        /// xNavigation is the only field this file reads. The constructor assigns its
        /// NavigationManager, so the field must be non-null once InitializeComponent returns, or
        /// that assignment throws NullReferenceException.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal NavigationControl xNavigation;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedExpander xBatchScheduleParameters;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.Lookup xBatchFarrowing;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedButton xAverageValues;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedTextBox xGroupNumber;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedTextBox xRegularInterval;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedTextBox xIrregularInterval;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedTextBox xIrregularGroupNo;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedTextBox xIrregularGroupNo1;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.Lookup xDayOfWeekCovering;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedTextBox xCoveringDayNumber;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.Lookup xDayOfWeekFarrowing;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedTextBox xFarrowingDayNumber;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.Lookup xDayOfWeekWeaning;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.Lookup xBatchFormat1;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.Lookup xBatchFormat2;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.Lookup xBatchFormat3;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.Lookup xBatchFormat4;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.Lookup xBatchFormat5;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedButton xBatchScheduleInit;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedButton xAddWithNewParameters;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedExpander xBatchProjection;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedTextBox xWeaningAgeRegular;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedButton xAddBatch;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedButton xDeleteBatch;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedButton xPrintSchedule;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.Lookup xIncrement;
        /// <summary>
        /// The grid is followed by its nine column fields: three date picker columns for covering,
        /// farrowing and weaning dates, then six text columns.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedDataGrid xBatchGrid;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedDataGridDatePickerColumn xCoveringDate;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedDataGridDatePickerColumn xFarrowingDate;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedDataGridDatePickerColumn xWeaningDate;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedDataGridTextColumn xGroupNo;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedDataGridTextColumn xName;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedDataGridTextColumn xCoveredSow;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedDataGridTextColumn xFarrowingSow;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedDataGridTextColumn xWeanedSow;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedDataGridTextColumn xInterval;

        #endregion Class members

        #region UIForm methods

        ///<summary>
        /// Méthode chargée de l'initialisation de l'objet <see cref="UIModule"/>
        /// </summary>
        private void InitializeModule()
        {
            // CreateModule is called with the module type that the Module getter casts to. Storing
            // the result in InternalModule is what makes Module non-null for the constructor's
            // final step, so this must run before it.
            InternalModule = UIModuleFactory.CreateModule<InputBatchScheduleModule>();
        }

        #endregion UIForm methods

        #region Properties


        /// <summary>
        /// Gets or sets the <see cref="UIModule"/> of the form.
        /// </summary>
        /// <value>The module.</value>
        public InputBatchScheduleModule Module
        {
            // Module has no backing field of its own and always reads InternalModule, so the two
            // never diverge. The cast yields null while InternalModule is null and throws
            // InvalidCastException if InternalModule holds a different module type.
            get
            {
                return (InputBatchScheduleModule)InternalModule;
            }
            // Setting Module only replaces InternalModule. xNavigation keeps the NavigationManager
            // it was given in the constructor, so replacing the module later does not change the
            // manager that control holds.
            set
            {
                InternalModule = value;
            }
        }

        /// <summary>
        /// Indique que le formulaire n'est pas défilable par défaut
        /// </summary>
        public override bool IsScrollableDefault
        {
            // A constant false means every instance of this form reports itself as not scrollable
            // by default, whatever its content size.
            get
            {
                return false;
            }
        }

        #endregion Properties

        #region Constructors

        public InputBatchScheduleForm()
        {
            InitializeComponent();
            InitializeModule();
            // This line depends on the two calls before it. Without InitializeComponent,
            // xNavigation would be null; without InitializeModule, Module would be null. Either
            // case throws NullReferenceException here.
            xNavigation.NavigationManager = Module.NavigationManager;
        }

        #endregion Constructors
    }
}
