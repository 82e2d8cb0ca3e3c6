/*
 * A WPF control that shows tattooing rows for either females or males, as chosen by the nullable
 * IsFemaleTattooings dependency property. Each change of that property sets the subtitle, switches
 * write rights between the female icon and the male icon and castrated column, and rebinds the
 * grid, navigator and filtered count to the matching collection of the data context. The first
 * change also loads previewed remark definitions and adds remark input columns to the grid,
 * guarded by a flag.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Data;
using Lanlavik.ComponentModel;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Rights;
using Lanlavik.Windows.Controls;
using Lanlavik.Porc.Core.Genetic.Inputs.Tattooings;
using Lanlavik.Porc.Core.Common.Remarks;




namespace Lanlavik.Porc.Core.Genetic.Inputs.Tattooings {
    /// <summary>
    /// Interaction logic for TattooingControl.xaml
    /// </summary>
    public partial class TattooingControl : UIControl {

        #region Fields

        /// <summary>
        /// Set after the first remark load so later property changes do not add the columns a
        /// second time; it is set even when the load fails, so there is no retry.
        /// </summary>
        private Boolean _existRemarks = false;

        #endregion


        #region Dependency Property
        /// <summary>
        /// IsFemaleTattooings
        /// </summary>
        public static readonly DependencyProperty IsFemaleTattooingsProperty = DependencyProperty.Register("IsFemaleTattooings", typeof(Boolean?), typeof(TattooingControl), new UIPropertyMetadata(null, IsFemaleTattooingsChanged));
        /// <summary>
        /// The default is null, so nothing is bound until the property is first set; null and false
        /// both take the male branch because GetValueOrDefault returns false.
        /// </summary>
        static private void IsFemaleTattooingsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            TattooingControl uc = d as TattooingControl;
            if (uc != null) {
                if (uc.IsFemaleTattooings.GetValueOrDefault() == true) {
                    uc.xSubTitle.Text = ApplicationResources.Instance.GetString("Core.Genetic.Inputs.Tattooings.TattooingControl.SubTitleFemale");
                    FunctionManager.SetOverrideRightType(uc.xIconFemale, RightType.Write);
                    FunctionManager.SetOverrideRightType(uc.xIconMale, RightType.None);
                    FunctionManager.SetOverrideRightType(uc.xColIsCastrated, RightType.None);
                    uc.CreateDataLink(uc.xTattooingGrid, ExtendedDataGrid.ItemsSourceProperty, "FemalesTattooings");
                    uc.CreateDataLink(uc.xNavigator, Navigator.DataContextProperty, "FemalesTattooings");
                    uc.CreateDataLink(uc.xFilteredCount, ExtendedTextBlock.TextProperty, "FemalesTattooings.FilteredCount");
                }
                else {
                    uc.xSubTitle.Text = ApplicationResources.Instance.GetString("Core.Genetic.Inputs.Tattooings.TattooingControl.SubTitleMale");
                    FunctionManager.SetOverrideRightType(uc.xIconFemale, RightType.None);
                    FunctionManager.SetOverrideRightType(uc.xIconMale, RightType.Write);
                    FunctionManager.SetOverrideRightType(uc.xColIsCastrated, RightType.Write);
                    uc.CreateDataLink(uc.xTattooingGrid, ExtendedDataGrid.ItemsSourceProperty, "MalesTattooings");
                    uc.CreateDataLink(uc.xNavigator, Navigator.DataContextProperty, "MalesTattooings");
                    uc.CreateDataLink(uc.xFilteredCount, ExtendedTextBlock.TextProperty, "MalesTattooings.FilteredCount");
                }
                // Remark columns follow the sex at the first change only, so switching from female
                // to male later keeps the female remark columns.
                if (!uc._existRemarks) {
                    uc.CreateRemarks();
                }
            }
        }

        ///<summary>
        ///IsFemaleTattooings CLR wrapper
        ///</summary>
	    public Boolean? IsFemaleTattooings {
	        get { return(Boolean?)GetValue(IsFemaleTattooingsProperty); }
	        set {
                SetValue(IsFemaleTattooingsProperty, value);
	        }
	    }

        #endregion

        #region Constructor
        public TattooingControl() {
            this.InitializeComponent();
        }
        #endregion



        #region Functions

        private void CreateRemarks() {
            // The remark sub-concept follows the current sex: true gives Tattooing, while false or
            // null gives TattooingMale.
            BusinessResult<System.Collections.Generic.List<PreviewedRemarkValue>> previewedRemarksRes = ((IObjectProvider)new ObjectContext(null))
                .InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description)
                .LoadRemarkValuesPreviewed(RemarkConceptKind.Livestock, IsFemaleTattooings.GetValueOrDefault() ? RemarkSubConceptKind.Tattooing : RemarkSubConceptKind.TattooingMale);
            // When the load fails, the grid keeps only its XAML columns.
            if (previewedRemarksRes.IsSuccess) {
                // The previewed columns bind under the "RemarkValues" path, and one more column
                // for other remarks follows them.
                RemarkColumnHelper.GeneratePreviewedRemarksInputColumns(xTattooingGrid, previewedRemarksRes.Value,
                    "RemarkValues");
                RemarkColumnHelper.GenerateOtherRemarksInputColumn(xTattooingGrid);
                
            }
            _existRemarks = true;
        }
        #endregion

        
   }
}
