/*
 * Windows form for entering SQL notification settings. Its constructor loads the XAML layout and
 * then attaches a new SaisieSQLNotificationModule, which the typed Module property exposes over
 * the base form's InternalModule.
 */
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Progiciel.Configuration;
using Lanlavik.Progiciel.Data.DatabaseUtils;
using Lanlavik.Data.SqlClient;
using Lanlavik.Zenrolin.Common.SaisieSQLNotification;
using Lanlavik.Windows.Controls;
using Lanlavik.Data;

namespace Lanlavik.Zenrolin.Common
{
    /// <summary>
    /// 	<para>Logique d'interaction pour SaisieSQLNotificationForm.xaml</para>
    /// </summary>
    public partial class SaisieSQLNotificationForm : UIForm
    {

        #region Properties

        /// <summary>
        /// Hides the base Module with a typed view: the getter casts InternalModule, so reading it
        /// throws if a module of another type was stored there.
        /// </summary>
        public new SaisieSQLNotificationModule Module
        {
            get { return (SaisieSQLNotificationModule)InternalModule; }
            set { InternalModule = value; }
        }

        #endregion

        #region Methods

        private void InitializeModule()
        {
            Module = new SaisieSQLNotificationModule();
        }

        public SaisieSQLNotificationForm()
        {
            this.InitializeComponent();
            InitializeModule();
        }

        #endregion
    }
}
