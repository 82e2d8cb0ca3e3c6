using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Data;

namespace Lanlavik.Zenrolin.Common.SaisieSQLNotification
{
    public class EMailNotificationView : EntityViewBase<EMailNotification>
    {
        #region Properties

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<EMailNotification, EMailNotificationView> EMailNotificationViewInstance = new EntityInstanceProperty<EMailNotification, EMailNotificationView>();
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<EMailNotification, EMailNotificationView, string> OwnerNameProperty = new EntityValueProperty<EMailNotification, EMailNotificationView, string>("OwnerName");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string OwnerName
        {
            get {
                return GetValue(OwnerNameProperty);
            }
            set {
                SetValue(OwnerNameProperty, value);
            }
        }

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<EMailNotification, EMailNotificationView, string> OwnerURLProperty = new EntityValueProperty<EMailNotification, EMailNotificationView, string>("OwnerURL");
        /// <summary>Obtient ou définit la valeur associée à la propriété <c>OwnerURL</c>.</summary>
        /// <value>Valeur de la propriété.</value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
       public string OwnerURL
        {
            get
            {
                return GetValue(OwnerURLProperty);
            }
            set
            {
                SetValue(OwnerURLProperty, value);
            }
        }

		#endregion

        #region Methods

		/// <summary>Méthode statique.</summary>
		static EMailNotificationView()
        {
        	#region Event Subscriptions
            EMailNotificationViewInstance.SetDefaultValues += EMailNotificationViewInstance_SetDefaultValues;
            EMailNotificationViewInstance.Validating += EMailNotificationViewInstance_Validating; 
        	#endregion
        }

        private static void EMailNotificationViewInstance_SetDefaultValues (object sender, EntityInstancePropertySetDefaultValuesEventArgs<EMailNotification, EMailNotificationView> e)
        {
            e.NewEntity.OwnerName = string.Empty;
            e.NewEntity.OwnerURL = string.Empty;
        }

        private static void EMailNotificationViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<EMailNotification, EMailNotificationView> e)
        {

            if (string.IsNullOrEmpty(e.EntityView.OwnerName))
            {
                e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[OwnerNameProperty.Name].Violations.Add(
                    BusinessErrorKindsIM.EMailWrong,
                    BusinessViolationLevel.Error,
                    "Exceptions.OwnerEMailNameWrong");
            }
            if (string.IsNullOrEmpty(e.EntityView.OwnerURL))
            {
                e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[OwnerURLProperty.Name].Violations.Add(
                    BusinessErrorKindsIM.EMailWrong,
                    BusinessViolationLevel.Error,
                    "Exceptions.OwnerEMailURLWrong");
                return;
            }
            BusinessResult businessResult;
            BusinessHelper.CheckEmail(e.EntityView.OwnerURL, out businessResult, BusinessViolationLevel.Error);
            if (businessResult.HasViolations())
            {
                e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[OwnerURLProperty.Name].Violations.Add(
                    BusinessErrorKindsIM.EMailWrong,
                    BusinessViolationLevel.Error, "Exceptions.OwnerEMailURLWrong");
            }

        }

		/// <summary>Initialise une nouvelle instance de la classe <see cref="EMailNotificationView"/>.</summary>
		public EMailNotificationView()
        {
        }

		#endregion
    }
}
