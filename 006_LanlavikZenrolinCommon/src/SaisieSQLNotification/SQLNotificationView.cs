/*
 * Describes an SQL notification setting as a view over the SQLNotification entity. It holds four
 * links to other records: a Gestion_Base database, an EMailProxySMTP server, and two
 * EMailNotification entries used as sender and receiver. Alongside these are two nullable flags,
 * two nullable integer times, a mail account and a port. The static constructor creates one shared
 * descriptor per field and hooks a single handler that seeds SaveTime, CheckTime and Port on each
 * new entity. The reference properties are read-only and return the other type's view, so the SMTP
 * server is seen through EMailProxySMTPView and carries that view's host-name rule. This view
 * registers no validation handler of its own.
 */
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Reporting;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;

namespace Lanlavik.Zenrolin.Common.SaisieSQLNotification
{
    /// <summary>
    /// Typed view over an SQLNotification entity. Scalar fields have getters and setters, while
    /// references to other records have getters only.
    /// </summary>
    public class SQLNotificationView : global::Lanlavik.Windows.Data.EntityViewBase<global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.SQLNotification>
    {
        /// <summary>
        /// Whole-record descriptor. This view uses only its SetDefaultValues event.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.SQLNotification, global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.SQLNotificationView> SQLNotificationViewInstance;
        
        /// <summary>
        /// Reference descriptor to a Gestion_Base record. It is typed with both the entity and its
        /// view, so the getter can hand back a Gestion_BaseView.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.SQLNotification, global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.SQLNotificationView, global::Lanlavik.Zenrolin.Common.GestionBase.Gestion_Base, global::Lanlavik.Zenrolin.Common.GestionBase.Gestion_BaseView> ServerDataBaseProperty;
        
        /// <summary>
        /// Reference to the SMTP server record. Reading it yields an EMailProxySMTPView, whose
        /// Validating rule requires a host name on that record.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.SQLNotification, global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.SQLNotificationView, global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.EMailProxySMTP, global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.EMailProxySMTPView> ServerMessengerProperty;
        
        /// <summary>
        /// Sender and Receiver both point at EMailNotification records with identical type
        /// arguments. The two descriptors are told apart only by the name given at construction.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.SQLNotification, global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.SQLNotificationView, global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.EMailNotification, global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.EMailNotificationView> SenderProperty;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.SQLNotification, global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.SQLNotificationView, global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.EMailNotification, global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.EMailNotificationView> ReceiverProperty;
        
        /// <summary>
        /// Nullable flag. The default handler does not touch it, so a new record keeps whatever
        /// value the entity itself starts with.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.SQLNotification, global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.SQLNotificationView, global::System.Nullable<bool>> MustCheckBackupsProperty;
        
        /// <summary>
        /// Second nullable flag, also left untouched by the default handler and not linked to
        /// MustCheckBackups by any rule here.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.SQLNotification, global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.SQLNotificationView, global::System.Nullable<bool>> MustSaveDataBaseProperty;
        
        /// <summary>
        /// Nullable integer time value. The default handler gives new records 21 here and 22 for
        /// CheckTime.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.SQLNotification, global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.SQLNotificationView, global::System.Nullable<int>> SaveTimeProperty;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.SQLNotification, global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.SQLNotificationView, global::System.Nullable<int>> CheckTimeProperty;
        
        /// <summary>
        /// Mail account text, which the default handler does not set.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.SQLNotification, global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.SQLNotificationView, string> MailAccountProperty;
        
        /// <summary>
        /// Port is held as a string rather than a number, so its default is the text "25" and no
        /// numeric range is checked here.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.SQLNotification, global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.SQLNotificationView, string> PortProperty;
        
        /// <summary>
        /// Runs once, before the type is first used. Every descriptor is assigned before the
        /// handler is attached, and that handler writes only to the new entity and refers to no
        /// descriptor.
        /// </summary>
        static SQLNotificationView()
        {
            // Each name passed below, such as "ServerDataBase" or "Sender", matches a public
            // property of this view, one descriptor per property.
            SQLNotificationView.SQLNotificationViewInstance = new global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.SQLNotification, global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.SQLNotificationView>();
            SQLNotificationView.ServerDataBaseProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.SQLNotification, global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.SQLNotificationView, global::Lanlavik.Zenrolin.Common.GestionBase.Gestion_Base, global::Lanlavik.Zenrolin.Common.GestionBase.Gestion_BaseView>("ServerDataBase");
            SQLNotificationView.ServerMessengerProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.SQLNotification, global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.SQLNotificationView, global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.EMailProxySMTP, global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.EMailProxySMTPView>("ServerMessenger");
            SQLNotificationView.SenderProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.SQLNotification, global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.SQLNotificationView, global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.EMailNotification, global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.EMailNotificationView>("Sender");
            SQLNotificationView.ReceiverProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.SQLNotification, global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.SQLNotificationView, global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.EMailNotification, global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.EMailNotificationView>("Receiver");
            SQLNotificationView.MustCheckBackupsProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.SQLNotification, global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.SQLNotificationView, global::System.Nullable<bool>>("MustCheckBackups");
            SQLNotificationView.MustSaveDataBaseProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.SQLNotification, global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.SQLNotificationView, global::System.Nullable<bool>>("MustSaveDataBase");
            SQLNotificationView.SaveTimeProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.SQLNotification, global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.SQLNotificationView, global::System.Nullable<int>>("SaveTime");
            SQLNotificationView.CheckTimeProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.SQLNotification, global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.SQLNotificationView, global::System.Nullable<int>>("CheckTime");
            SQLNotificationView.MailAccountProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.SQLNotification, global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.SQLNotificationView, string>("MailAccount");
            SQLNotificationView.PortProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.SQLNotification, global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.SQLNotificationView, string>("Port");
            // Only SetDefaultValues is hooked. Unlike EMailProxySMTPView there is no Validating
            // handler, so this view adds no rule of its own when a record is checked.
            SQLNotificationView.SQLNotificationViewInstance.SetDefaultValues += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<SQLNotification, SQLNotificationView>>(SQLNotificationView.SQLNotificationViewInstance_SetDefaultValues);
        }
        
        /// <summary>
        /// Seeds three fields of a new entity. The two flags, the mail account and the four
        /// references are not set here.
        /// </summary>
        private static void SQLNotificationViewInstance_SetDefaultValues(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.SQLNotification, global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.SQLNotificationView> e)
        {
            // Example: a freshly created notification reads SaveTime = 21 and CheckTime = 22
            // through the view until the values are changed.
            e.NewEntity.SaveTime = 21;
            e.NewEntity.CheckTime = 22;
            // Assigned as the text "25", matching the string type of Port, not as an integer.
            e.NewEntity.Port = "25";
        }
        
        /// <summary>
        /// No setter is declared, so code holding only this view cannot repoint the reference. The
        /// getter returns the linked record typed as Gestion_BaseView.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::Lanlavik.Zenrolin.Common.GestionBase.Gestion_BaseView ServerDataBase
        {
            get
            {
                return this.GetValue<global::Lanlavik.Zenrolin.Common.GestionBase.Gestion_BaseView>(SQLNotificationView.ServerDataBaseProperty);
            }
        }
        
        /// <summary>
        /// Returns the SMTP server's view, so its HostName, Label, UserAcount and PasswordAcount
        /// can be read straight through this property, for example view.ServerMessenger.HostName.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.EMailProxySMTPView ServerMessenger
        {
            get
            {
                return this.GetValue<global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.EMailProxySMTPView>(SQLNotificationView.ServerMessengerProperty);
            }
        }
        
        /// <summary>
        /// Sender and Receiver share the EMailNotificationView type, and each getter reads its own
        /// descriptor. Swapping the descriptor in either getter would swap the two records without
        /// any type error.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.EMailNotificationView Sender
        {
            get
            {
                return this.GetValue<global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.EMailNotificationView>(SQLNotificationView.SenderProperty);
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.EMailNotificationView Receiver
        {
            get
            {
                return this.GetValue<global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.EMailNotificationView>(SQLNotificationView.ReceiverProperty);
            }
        }
        
        /// <summary>
        /// Nullable, so the value can be null as well as true or false. Code testing it should
        /// compare with == true or use GetValueOrDefault rather than casting to bool, which throws
        /// on null.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> MustCheckBackups
        {
            get
            {
                return this.GetValue<System.Nullable<bool>>(SQLNotificationView.MustCheckBackupsProperty);
            }
            set
            {
                this.SetValue<System.Nullable<bool>>(SQLNotificationView.MustCheckBackupsProperty, value);
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> MustSaveDataBase
        {
            get
            {
                return this.GetValue<System.Nullable<bool>>(SQLNotificationView.MustSaveDataBaseProperty);
            }
            set
            {
                this.SetValue<System.Nullable<bool>>(SQLNotificationView.MustSaveDataBaseProperty, value);
            }
        }
        
        /// <summary>
        /// Nullable integer. Casting to int throws when the value is null, so readers should test
        /// HasValue or use GetValueOrDefault. A new record starts at 21.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> SaveTime
        {
            get
            {
                return this.GetValue<System.Nullable<int>>(SQLNotificationView.SaveTimeProperty);
            }
            set
            {
                this.SetValue<System.Nullable<int>>(SQLNotificationView.SaveTimeProperty, value);
            }
        }
        
        /// <summary>
        /// Same shape as SaveTime, with a default of 22. No rule here bounds either value or
        /// relates the two.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> CheckTime
        {
            get
            {
                return this.GetValue<System.Nullable<int>>(SQLNotificationView.CheckTimeProperty);
            }
            set
            {
                this.SetValue<System.Nullable<int>>(SQLNotificationView.CheckTimeProperty, value);
            }
        }
        
        /// <summary>
        /// Plain string that the default handler does not fill, so a new record gets nothing from
        /// this view for it.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string MailAccount
        {
            get
            {
                return this.GetValue<string>(SQLNotificationView.MailAccountProperty);
            }
            set
            {
                this.SetValue<string>(SQLNotificationView.MailAccountProperty, value);
            }
        }
        
        /// <summary>
        /// Reads back text such as "25". Callers needing a number must parse it, and nothing in
        /// this view rejects text that is not numeric.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Port
        {
            get
            {
                return this.GetValue<string>(SQLNotificationView.PortProperty);
            }
            set
            {
                this.SetValue<string>(SQLNotificationView.PortProperty, value);
            }
        }
        
        /// <summary>
        /// Parameterless constructor with an empty body. The descriptors and the default handler
        /// are static and shared by all instances.
        /// </summary>
        public SQLNotificationView()
        {
        }
    }
}
