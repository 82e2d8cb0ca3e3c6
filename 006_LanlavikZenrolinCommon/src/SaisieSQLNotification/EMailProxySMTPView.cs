/*
 * Describes an SMTP server record (host name, label, account name and password) as a view over the
 * EMailProxySMTP entity, with one shared static descriptor per field. A static constructor builds
 * the descriptors and hooks two whole-record events. One event fills a new entity with empty
 * strings, and the other files an error when the host name is missing. The instance properties
 * read and write through those shared descriptors, so every view of this type uses the same
 * descriptor objects. SQLNotificationView reaches this view through its ServerMessenger reference.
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
    /// Typed view over an EMailProxySMTP entity. The base class supplies GetValue, SetValue and the
    /// Entity that the validation rule reports against.
    /// </summary>
    public class EMailProxySMTPView : global::Lanlavik.Windows.Data.EntityViewBase<global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.EMailProxySMTP>
    {
        /// <summary>
        /// Whole-record descriptor. The static constructor attaches this view's per-record rules to
        /// its SetDefaultValues and Validating events.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.EMailProxySMTP, global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.EMailProxySMTPView> EMailProxySMTPViewInstance;
        
        /// <summary>
        /// Descriptor for the host name. Its Name is also the key under which a missing-host
        /// violation is filed, so changing the string passed at construction changes where that
        /// error is attached.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.EMailProxySMTP, global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.EMailProxySMTPView, string> HostNameProperty;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.EMailProxySMTP, global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.EMailProxySMTPView, string> LabelProperty;
        
        /// <summary>
        /// Descriptor for the account name, spelled UserAcount here and in the property that
        /// exposes it.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.EMailProxySMTP, global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.EMailProxySMTPView, string> UserAcountProperty;
        
        /// <summary>
        /// Descriptor for the account password, held as a plain string like the other three fields.
        /// Its only default is an empty string, and it has no validation rule.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.EMailProxySMTP, global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.EMailProxySMTPView, string> PasswordAcountProperty;
        
        /// <summary>
        /// Runs once, before the type is first used. Each descriptor is assigned here before the
        /// handlers are attached, and the Validating handler reads HostNameProperty, so that field
        /// is always set by the time a record is validated.
        /// </summary>
        static EMailProxySMTPView()
        {
            EMailProxySMTPView.EMailProxySMTPViewInstance = new global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.EMailProxySMTP, global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.EMailProxySMTPView>();
            EMailProxySMTPView.HostNameProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.EMailProxySMTP, global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.EMailProxySMTPView, string>("HostName");
            EMailProxySMTPView.LabelProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.EMailProxySMTP, global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.EMailProxySMTPView, string>("Label");
            EMailProxySMTPView.UserAcountProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.EMailProxySMTP, global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.EMailProxySMTPView, string>("UserAcount");
            EMailProxySMTPView.PasswordAcountProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.EMailProxySMTP, global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.EMailProxySMTPView, string>("PasswordAcount");
            EMailProxySMTPView.EMailProxySMTPViewInstance.SetDefaultValues += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<EMailProxySMTP, EMailProxySMTPView>>(EMailProxySMTPView.EMailProxySMTPViewInstance_SetDefaultValues);
            // Only the host name is checked on validation; label, account and password are
            // accepted whatever they hold.
            EMailProxySMTPView.EMailProxySMTPViewInstance.Validating += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<EMailProxySMTP, EMailProxySMTPView>>(EMailProxySMTPView.EMailProxySMTPViewInstance_Validating);
        }
        
        /// <summary>
        /// Fills a newly created entity with empty strings so that none of the four text fields
        /// starts unset.
        /// </summary>
        private static void EMailProxySMTPViewInstance_SetDefaultValues(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.EMailProxySMTP, global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.EMailProxySMTPView> e)
        {
            // Because HostName starts empty, a record left without a typed host fails the check in
            // the Validating handler below.
            e.NewEntity.HostName = string.Empty;
            e.NewEntity.Label = string.Empty;
            e.NewEntity.UserAcount = string.Empty;
            e.NewEntity.PasswordAcount = string.Empty;
        }
        
        private static void EMailProxySMTPViewInstance_Validating(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.EMailProxySMTP, global::Lanlavik.Zenrolin.Common.SaisieSQLNotification.EMailProxySMTPView> e)
        {
            // IsNullOrEmpty treats null and "" as missing but lets a host made only of spaces
            // through. For example, " " passes while "" is reported.
            if (string.IsNullOrEmpty(e.EntityView.HostName))
            {
                // Files one Error-level violation on the HostName entry of this entity in the
                // business result, with the ServerHostError kind and the text key
                // "Exceptions.SMTPServerNameWrong". The handler records the problem rather than
                // throwing.
                e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[EMailProxySMTPView.HostNameProperty.Name].Violations.Add(BusinessErrorKindsIM.ServerHostError, Lanlavik.Data.BusinessViolationLevel.Error, "Exceptions.SMTPServerNameWrong");
            }
        }
        
        /// <summary>
        /// Each property below reads and writes through its static descriptor instead of through a
        /// backing field of its own.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string HostName
        {
            get
            {
                return this.GetValue<string>(EMailProxySMTPView.HostNameProperty);
            }
            set
            {
                this.SetValue<string>(EMailProxySMTPView.HostNameProperty, value);
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Label
        {
            get
            {
                return this.GetValue<string>(EMailProxySMTPView.LabelProperty);
            }
            set
            {
                this.SetValue<string>(EMailProxySMTPView.LabelProperty, value);
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string UserAcount
        {
            get
            {
                return this.GetValue<string>(EMailProxySMTPView.UserAcountProperty);
            }
            set
            {
                this.SetValue<string>(EMailProxySMTPView.UserAcountProperty, value);
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string PasswordAcount
        {
            get
            {
                return this.GetValue<string>(EMailProxySMTPView.PasswordAcountProperty);
            }
            set
            {
                this.SetValue<string>(EMailProxySMTPView.PasswordAcountProperty, value);
            }
        }
        
        /// <summary>
        /// Parameterless constructor with an empty body. All setup is static, so a new view adds no
        /// state of its own beyond what the base class holds.
        /// </summary>
        public EMailProxySMTPView()
        {
        }
    }
}
