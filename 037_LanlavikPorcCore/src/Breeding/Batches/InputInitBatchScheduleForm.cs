/*
 * Opens a modal input dialog bound to an InputInitBatchScheduleModule, hands it the caller's
 * BatchSchedule and, once the user validates, copies the entered values into a new Batch.
 * ShowModal has to set the module's BatchSchedule before showing the dialog. The proxy-opener
 * method instead gives the module a minimal schedule whose BatchFormat is an empty string.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data;
using Lanlavik.Windows;

namespace Lanlavik.Porc.Core.Breeding.Batches
{
    /// <summary>
    /// Interaction logic for InputInitBatchScheduleForm.xaml
    /// </summary>
    public partial class InputInitBatchScheduleForm : UIForm
    {
        /// <summary>
        /// Initialisation du module pour InputInitBatchScheduleForm
        /// </summary>
        private void InitializeModule()
        {
            // The module comes from the factory and is kept in InternalModule; the Module property
            // reads it back with "as", so it yields null if InternalModule holds another module
            // type.
            this.InternalModule = UIModuleFactory.CreateModule<InputInitBatchScheduleModule>();
        }

        /// <summary>
        /// Pour l'InputInitBatchScheduleForm, module d'entrées de données
        /// </summary>
        public InputInitBatchScheduleModule Module
        {
            get { return this.InternalModule as InputInitBatchScheduleModule; }
            set { this.InternalModule = value; }
        }

        /// <summary>
        /// Pas de barre de défilement verticale pour les formulaires de saisie
        /// </summary>
        public override bool IsScrollableDefault
        {
            get { return false; }
        }

        /// <summary>
        /// Constructeur par défaut de InputInitBatchScheduleForm
        /// </summary>
        public InputInitBatchScheduleForm()
        {
            this.InitializeComponent();
            this.InitializeModule();
        }

        /// <summary>
        /// Never returns null: when the parameter is not a BatchSchedule or the dialog is not
        /// validated, the result is the Batch from the parameterless constructor, with no new Id
        /// and no copied values.
        /// </summary>
        public object ShowModal(object parameters)
        {
            var batchSchedule =  parameters as BatchSchedule;
            var batch = new Batch();
            
            if (batchSchedule != null)
            {
                this.Module.BatchSchedule = batchSchedule;
                const bool insertionMode = false;
                if (this.ShowDialog(insertionMode) == DialogResult.Validate)
                {
                    batch.Id = Guid.NewGuid();
                    // GetValueOrDefault means an empty date or count field becomes its type's
                    // default value instead of throwing.
                    batch.EventDate = this.Module.CurrentEntity.FirstDate.GetValueOrDefault();
                    batch.GroupNo = this.Module.CurrentEntity.GroupNo.GetValueOrDefault();
                    batch.NumberOfCovering = this.Module.CurrentEntity.NumberOfCovering.GetValueOrDefault();
                    batch.NumberOfFarrowing = this.Module.CurrentEntity.NumberOfFarrowing.GetValueOrDefault();
                    batch.NumberOfWeaning = this.Module.CurrentEntity.NumberOfWeaning.GetValueOrDefault();
                    batch.Figure99 = this.Module.CurrentEntity.Figure99;
                    batch.Figure999 = this.Module.CurrentEntity.Figure999;
                    batch.Letter = this.Module.CurrentEntity.Letter;
                    // The new batch is created as sequence number 1, with no interval set.
                    batch.Interval = null;
                    batch.SequenceNo = 1;
                }
            }
            return batch;
        }
    
        /// <summary>
        /// Méthode d'initialisation proxy opener pour form ext
        /// </summary>
        [Lanlavik.ComponentModel.UIFormProxyOpenerInitializeMethodAttribute()]
        public void UIFormProxyOpenerTest()
        {
            Module.BatchSchedule = new BatchSchedule() {BatchFormat = String.Empty};
        }
    }
}
