using Lanlavik.Windows;
using Lanlavik.Windows.Input;
using Action = Lanlavik.Windows.Input.Action;

namespace Lanlavik.Zenrolin.Common.Menus
{
    /// <summary>
    /// Main menu of the IM tool: one item per maintenance form, opening it.
    /// </summary>
    public class MainAction : Action
    {
        public MainAction()
        {
            Items.Add(FormItem<GestionBaseForm>());
            Items.Add(FormItem<BackupInfoForm>());
            Items.Add(FormItem<BackupHistoryViewerForm>());
            Items.Add(FormItem<FileSetViewerForm>());
            Items.Add(FormItem<SaisieSQLNotificationForm>());
            Items.Add(FormItem<UpdateDownloadForm>());
            Items.Add(FormItem<TemporaryCleaningForm>());
            Items.Add(FormItem<SubsituteDrive>());
            Items.Add(FormItem<HtmlHelpForm>());
        }

        /// <summary>
        /// An item that opens a new form of the type; its header is the resource "Main.{form type name}".
        /// </summary>
        internal static Action FormItem<TForm>() where TForm : UIFormBase, new()
        {
            return new Action { Header = ApplicationResources.Instance.GetString("Main." + typeof(TForm).Name), Command = new DelegateCommand(parameter => new TForm().Show()) };
        }
    }
}
