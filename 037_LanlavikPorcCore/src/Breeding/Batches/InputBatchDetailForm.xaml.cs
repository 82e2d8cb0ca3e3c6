using System;
using System.Windows;
using Lanlavik.Windows;

namespace Lanlavik.Porc.Core.Breeding.Batches
{
	/// <summary>
	/// Interaction logic for InputBatchDetailForm.xaml
	/// </summary>
	public partial class InputBatchDetailForm
	{
        #region Dependency Properties
        /// <summary>
        /// Date de sevrage.
        /// </summary>
        public static readonly DependencyProperty WeaningDateProperty = DependencyProperty.Register( "WeaningDate", typeof( DateTime ), typeof( InputBatchDetailForm ), new PropertyMetadata( ) );

        /// <summary>
        /// Première date de saillie/insémination.
        /// </summary>
        public static readonly DependencyProperty FirstCoveringDateProperty = DependencyProperty.Register( "FirstCoveringDate", typeof( DateTime ), typeof( InputBatchDetailForm ), new PropertyMetadata( ) );

        /// <summary>
        /// Dernière date de saillie/insémination.
        /// </summary>
        public static readonly DependencyProperty LastCoveringDateProperty = DependencyProperty.Register( "LastCoveringDate", typeof( DateTime ), typeof( InputBatchDetailForm ), new PropertyMetadata( ) );
        #endregion

        #region Properties
        /// <summary>
        /// Obtient la valeur qui détermine si la fenêtre est scrollable. (False)
        /// </summary>
        public override bool IsScrollableDefault
        {
	        // The detail dialog is never scrollable, whatever the base default is.
	        get
	        {
		        return false;
	        }
        }
        /// <summary>
        /// Date de sevrage.
        /// </summary>
        public DateTime WeaningDate
        {
            get{ return ( DateTime )GetValue( WeaningDateProperty );}
            set{ SetValue( WeaningDateProperty, value );}
        }
        /// <summary>
        /// Première date de saillie/insémination.
        /// </summary>
        public DateTime FirstCoveringDate
        {
            get { return ( DateTime )GetValue( FirstCoveringDateProperty );}
            set { SetValue( FirstCoveringDateProperty, value );}
        }
        /// <summary>
        /// Dernière date de saillie/insémination.
        /// </summary>
        public DateTime LastCoveringDate
        {
            get { return ( DateTime )GetValue( LastCoveringDateProperty ); }
            set { SetValue( LastCoveringDateProperty, value ); }
        }
        #endregion
        /// <summary>
        /// Constructeur 
        /// </summary>
        public InputBatchDetailForm()
        {
            // The data context is the form itself, so the XAML binds straight to the three date
            // properties.
            InitializeComponent( );

            DataContext = this;
            // The dates are filled from the parameter handed to the form rather than through the
            // constructor.
            PrepareParamChanged += InputBatchDetail_PrepareParamChanged;
        }

        #region Methods
        /// <summary>
        /// PrepareParamChanged 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InputBatchDetail_PrepareParamChanged( object sender , ParamChangeEventArgs e )
        {
            // A parameter of any other type, or null, is ignored and the dates keep their previous
            // values, which are DateTime.MinValue by default.
            var detailParams = e.Param as BatchDetailParameter;
            if( detailParams != null )
            {
                // The three dates are copied as given; nothing checks that the first covering date
                // comes before the last one.
                WeaningDate = detailParams.WeaningDate;
                FirstCoveringDate = detailParams.FirstCoveringDate;
                LastCoveringDate = detailParams.LastCoveringDate;       
            }
        }
        #endregion
    }
        /// <summary>
        /// Parameter Class.
        /// </summary>
        public class BatchDetailParameter
        {
            /// <summary>
            /// Date de sevrage.
            /// </summary>
            public DateTime WeaningDate { get; set; }
            /// <summary>
            /// Première date de saillie/insémination.
            /// </summary>
            public DateTime FirstCoveringDate { get; set; }
            /// <summary>
            /// Dernière date de saillie/insémination.
            /// </summary>
            public DateTime LastCoveringDate { get; set; }
        }
}
