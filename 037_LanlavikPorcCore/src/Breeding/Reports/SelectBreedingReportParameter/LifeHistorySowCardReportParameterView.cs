namespace Lanlavik.Porc.Core.Breeding.Reports.SelectBreedingReportParameter
{
    using System.Collections.Generic;
    using Lanlavik.Data;
    using Lanlavik.Porc.Common.Administration;
    using Lanlavik.Porc.Core.Administration;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.Rights;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Progiciel.Data.Licence;
    using Lanlavik.Progiciel.ServiceModel;
    using static Lanlavik.Porc.Core.BusinessErrorKindsCore;


    /// <summary>
    /// Add business rule for Sow card report
    /// </summary>
    public partial class LifeHistorySowCardReportParameterView
    {
        /// <summary>
        /// Les quatre cartes de truies ne sont toujours pas géré par les droits licence comme les autres cartes 
        /// donc pour faire patienter les clients on affiche la ligne épidémiologique 
        /// en attendant d'autre solution pour la droit
        /// </summary>
        public RightType ShowHealthParameters
        {
            get
            {
                // Health parameters are shown only when the installed licence includes the
                // PigletListing module; without it the whole health block is hidden rather than
                // made read-only.
                if (!LicenseHelper.HasLicenseModule(ClientContext.Current.InstalledLicence, LicenseModule.PigletListing))
                {
                    return RightType.Hidden;
                }

                return RightType.ReadWrite;
            }
        }

        /// <summary>
        /// Chapitres « Parité de … à … » et « Nature des soins » en lecture seule après avoir coché Masquer historique 
        /// </summary>
        [DependOn(nameof(HideHealthHistory))]
        [DependOn(nameof(HealthHistoryAllParities))]
        public RightType HealthHistoryParitiesNumberRightType
        {
            get
            {

                // A null flag counts as unchecked, so the parity number is editable unless history
                // is hidden or all parities are chosen.
                if ((this.HideHealthHistory != true) && (this.HealthHistoryAllParities != true))
                {
                    return RightType.ReadWrite;
                }
                else
                {
                    return RightType.ReadOnly;
                }
            }
        }

        /// <summary>
        /// Chapitres « Parité de … à … » et « Nature des soins » en lecture seule après avoir coché Masquer historique 
        /// </summary>
        [DependOn(nameof(HideHealthHistory))]
        public RightType HealthHistoryNatureRightType
        {
            get
            {
                // The treatment-kind boxes lock only when history is hidden; choosing all parities
                // leaves them editable.
                if (this.HideHealthHistory != true)
                {
                    return RightType.ReadWrite;
                }
                else
                {
                    return RightType.ReadOnly;
                }
            }
        }

        /// <summary>
        /// Build LifeHistorySowCardReportParameterView
        /// </summary>
        public LifeHistorySowCardReportParameterView()
        {
            /// SetInputProperty du HealthHistoryParityNumber avant d'appeler InitView
            /// donc on ne peut pas le faire dans l'InitView de la classe ReportParameterDetailView
            POValuePropertyDescriptorHelper.SetInputProperty(HealthHistoryParityNumberProperty, POPropertyType.PositiveTwoDigitsIntegerValue);
            // These handlers clear or reset dependent fields, so the right-type properties above
            // only lock fields whose values have already been cleared.
            HideHealthHistoryProperty.Changed += this.HideHealthHistoryProperty_Changed;
            HealthHistoryAllParitiesProperty.Changed += this.HealthHistoryAllParitiesProperty_Changed;
            LifeHistorySowCardReportParameterViewInstance.Validating += this.LifeHistorySowCardReportParameterViewInstance_Validating;
        }

        /// <summary>
        /// Vider les donnée dependent du champ 'Masquer historique' s'il est coché ou decoché
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">PropertyChangedEventArgs</param>
        private void HideHealthHistoryProperty_Changed(
            object sender,
            Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<LifeHistorySowCardReportParameter, LifeHistorySowCardReportParameterView, bool?> e)
        {
            // Hiding the history clears every dependent field, including all three treatment
            // kinds, so the validation below cannot fail on values the user can no longer edit.
            if (e.CurrentValue == true)
            {
                this.HealthHistoryAllParities = false;
                this.HealthHistoryParityNumber = default(int?);
                this.ShowIndividualTreatments = false;
                this.ShowCollectiveTreatments = false;
                this.ShowPigletTreatments = false;
            }
            else
            {
                // Unchecking or clearing to null re-ticks all three treatment kinds, so the second
                // validation rule passes by default.
                this.ShowIndividualTreatments = true;
                this.ShowCollectiveTreatments = true;
                this.ShowPigletTreatments = true;
            }
        }

        /// <summary>
        /// Vider les donnée dependent du champ 'Afficher toutes les paritées' s'il est coché
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">PropertyChangedEventArgs</param>
        private void HealthHistoryAllParitiesProperty_Changed(
            object sender,
            Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<LifeHistorySowCardReportParameter, LifeHistorySowCardReportParameterView, bool?> e)
        {
            if (e.CurrentValue == true)
            {
                // All parities and hide history exclude each other; setting one to false here
                // fires the other's handler, which does nothing for a false value.
                this.HideHealthHistory = false;
                this.HealthHistoryParityNumber = default(int?);
            }
        }

        /// <summary>
        /// Validation des réglés de gestion
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">PropertyChangedEventArgs</param>
        private void LifeHistorySowCardReportParameterViewInstance_Validating(object sender, Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<LifeHistorySowCardReportParameter, LifeHistorySowCardReportParameterView> e)
        {
            // A null parity number and zero are treated alike, so with history shown and not all
            // parities, a number of at least one is required.
            if ((this.HideHealthHistory != true) && (this.HealthHistoryAllParities != true) && (this.HealthHistoryParityNumber.GetValueOrDefault() == 0))
            {
                e.EntityView.CheckBusinessError(() => this.HideHealthHistory, ErrorReports.HistoryMandatory, "Core.Breeding.Reports.SelectBreedingReportParameterForm.HistoryMandatory");
                // Only one error is raised per pass; the treatment-kind check waits until a parity
                // choice is valid.
                return;
            }

            // When history is shown, at least one treatment kind must be ticked, a null tick
            // counting as unticked.
            if ((this.HideHealthHistory != true) && (this.ShowIndividualTreatments != true) && (this.ShowCollectiveTreatments != true) && (this.ShowPigletTreatments != true))
            {
                e.EntityView.CheckBusinessError(() => this.ShowIndividualTreatments, ErrorReports.HealthTreatmentNatureMandatory, "Core.Breeding.Reports.SelectBreedingReportParameterForm.HealthTreatmentNatureMandatory");
            }
        }
    }
}
