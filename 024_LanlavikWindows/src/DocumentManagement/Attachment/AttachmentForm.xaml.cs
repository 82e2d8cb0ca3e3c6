using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.IO;

namespace Lanlavik.Windows.DocumentManagement.Attachment
{
    /// <summary>
    /// Interaction logic for AttachmentForm.xaml
    /// </summary>
    public partial class AttachmentForm : UIFormBase
    {
        public AttachmentForm()
        {
            InitializeComponent();

            ParamChanged += AttachmentForm_ParamChanged;

            // The Module setter stores the module in InternalModule and the getter casts it back,
            // so InternalModule must always hold an AttachmentModule.
            Module = new AttachmentModule();
        }

        internal new AttachmentModule Module
        {
            get
            {
                return (AttachmentModule)InternalModule;
            }
            private set
            {
                InternalModule = value;
            }
        }

        /// <summary>
        /// Indique le paramètre scrollable de la vue XAML.
        /// Valeur par défaut utilisée si le paramètre Scrollable n'a pas été renseigné dans la vue XAML.
        /// </summary>
        /// <value>
        /// true si not scrollable, false sinon.
        /// </value>
        public override bool IsScrollableDefault
        {
            get
            {
                return false;
            }
        }

        void AttachmentForm_ParamChanged(object sender, ParamChangeEventArgs e)
        {
            // Assumes only an AttachmentForm raises this event; any other sender fails the cast.
            var form = (AttachmentForm)sender;

            // The context is initialized before FormTitle is read for the window title.
            form.Module.InitializeContext();

            UIManager.SetTitle(form, form.Module.FormTitle);
        }
    }
}
