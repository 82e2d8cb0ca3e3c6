/*
 * Opens a modal dialog that prepares the next batch of an existing batch schedule. ShowModal takes
 * the schedule from a calling batch-schedule module. It seeds the dialog with the schedule's
 * five-part batch format, the last batch's event date and the following group number. It returns
 * the edited entity only when the dialog closes with OK.
 */
using Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.ComponentModel;
using Lanlavik.Windows.Controls;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Batches
{
    /// <summary>
    /// Interaction logic for InputUpdateBatchScheduleForm.xaml
    /// </summary>
    public partial class InputUpdateBatchScheduleForm : UIForm
    {
        #region Methods

        private void InitializeModule()
        {
            InternalModule = UIModuleFactory.CreateModule<InputUpdateBatchScheduleModule>();
        }

        public object ShowModal(object parameters)
        {
            UIUpdateBatchSchedule res = null;
            // Any parameter that is not an InputBatchScheduleModule makes the method return null
            // without showing the dialog.
            var batchScheduleModule = parameters as InputBatchScheduleModule;
            if (batchScheduleModule != null)
            {
                Module.BatchSchedule = batchScheduleModule.CurrentItem.UpdatingEntity;
                // The schedule must hold at least one batch; the last one supplies the starting
                // date and group.
                var batch = Module.BatchSchedule.Batches[Module.BatchSchedule.Batches.Count - 1];
                // The parsed format is read as field, separator, field, separator, field, so it
                // needs at least five entries of those types or the casts fail.
                var list = BatchRule.GetBatchFormat(Module.BatchSchedule.BatchFormat);
                // Group numbers wrap: with GroupNumber 4, a last batch in group 4 gives group 1,
                // and one in group 2 gives group 3.
                Module.CurrentItem.SetValues(new UIUpdateBatchSchedule
                {
                    BatchFormat1 = (BatchFormatField)list[0],
                    BatchFormat2 = (BatchFormatSeparator)list[1],
                    BatchFormat3 = (BatchFormatField)list[2],
                    BatchFormat4 = (BatchFormatSeparator)list[3],
                    BatchFormat5 = (BatchFormatField)list[4],
                    EventDate = batch.EventDate,
                    GroupNo = (byte)(batch.GroupNo == Module.BatchSchedule.GroupNumber ? 1 : batch.GroupNo + 1)
                }, true);
                if (ShowDialog(false) == DialogResult.OK)
                {
                    res = Module.CurrentEntity;
                }
            }
            return res;
        }

        #endregion

        #region Properties

        public InputUpdateBatchScheduleModule Module
        {
            get { return (InputUpdateBatchScheduleModule)InternalModule; }
            set { InternalModule = value; }
        }

        public override bool IsScrollableDefault { get { return false; } }

        #endregion

        #region Constructor

        public InputUpdateBatchScheduleForm()
        {
            InitializeComponent();
            InitializeModule();
        }

        #endregion

        /// <summary>
        /// Gives the module a minimal BatchSchedule when the form is opened through the proxy
        /// opener rather than through ShowModal.
        /// </summary>
        [UIFormProxyOpenerInitializeMethod]
        public void UIFormProxyOpenerTest() {
            Module.BatchSchedule = new BatchSchedule {
                BatchFormat = string.Empty
            };
        }
    }
}
