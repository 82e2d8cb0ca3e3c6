using System;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.Progiciel.Data.Licence;

namespace Lanlavik.Progiciel.Windows.Startup.UI
{
    /// <summary>
    /// Represents a view of DomainInitializationInfo business object.
    /// </summary>
    public class DomainInitializationInfoView : EntityViewBase<DomainInitializationInfo>
	{
		#region Static fields

		#region DomainInitializationViewInstance

		/// <summary>
		/// Describes the DomainInitializationViewInstance property.
		/// </summary>
		public static readonly EntityInstanceProperty<DomainInitializationInfo, DomainInitializationInfoView> DomainInitializationViewInstance =
			new EntityInstanceProperty<DomainInitializationInfo, DomainInitializationInfoView>();

		#endregion

		#region DomainAdminProperty

		/// <summary>
		/// Describes the DomainAdmin property.
		/// </summary>
		public static readonly EntityReferenceProperty<DomainInitializationInfo, DomainInitializationInfoView, User, UserView> DomainAdminProperty =
			new EntityReferenceProperty<DomainInitializationInfo, DomainInitializationInfoView, User, UserView>("DomainAdmin");

		#endregion

		#region ExistingAdminUserIdProperty

		/// <summary>
		/// Describes the ExistingAdminUserId property.
		/// </summary>
		public static readonly ViewValueProperty<DomainInitializationInfo, DomainInitializationInfoView, Guid> ExistingAdminUserIdProperty =
			new ViewValueProperty<DomainInitializationInfo, DomainInitializationInfoView, Guid>("ExistingAdminUserId",
				ViewPropertyOptions.NotRecordable);

		#endregion

        #region LicenseInfoProperty

        /// <summary>
        /// Describes the LicenseInfo property.
        /// </summary>
        public static readonly EntityValueProperty<DomainInitializationInfo, DomainInitializationInfoView, PurchasedLicence> LicenseInfoProperty =
            new EntityValueProperty<DomainInitializationInfo, DomainInitializationInfoView, PurchasedLicence>("LicenceInfo");

        #endregion

        #region LicenseFileProperty

        /// <summary>
        /// Describes the LicenseFile property.
        /// </summary>
        public static readonly ViewValueProperty<DomainInitializationInfo, DomainInitializationInfoView, string> LicenseFileProperty =
            new ViewValueProperty<DomainInitializationInfo, DomainInitializationInfoView, string>("LicenseFile");

        #endregion

        #region LicenseCodeProperty

        /// <summary>
        /// Describes the LicenseCode property.
        /// </summary>
        public static readonly ViewValueProperty<DomainInitializationInfo, DomainInitializationInfoView, string> LicenceCodeProperty =
            new ViewValueProperty<DomainInitializationInfo, DomainInitializationInfoView, string>("LicenceCode");

		#endregion

		#endregion

		#region Associated events

		/// <summary>
		/// The static constructor runs once per type, so the default-value handler is attached
		/// exactly once for all instances.
		/// </summary>
		static DomainInitializationInfoView()
		{
			DomainInitializationViewInstance.SetDefaultValues +=
				DomainInitializationViewInstance_SetDefaultValues;
		}

		/// <summary>
		/// Handles the SetDefaultValues event of the DomainInitializationViewInstance property.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs&lt;Lanlavik.Progiciel.Data.Domain.DomainInitializationInfo, Lanlavik.Progiciel.Windows.Startup.UI.DomainInitializationInfoView&gt;"/> instance containing the event data.</param>
		private static void DomainInitializationViewInstance_SetDefaultValues(object sender,
			EntityInstancePropertySetDefaultValuesEventArgs<DomainInitializationInfo, DomainInitializationInfoView> e)
		{
			// New entities are flagged as recordable, so the edits made in the wizard can be saved
			// through the manager.
			e.IsRecordable = true;
			// Each new entity gets an empty User as DomainAdmin, so DomainAdmin has an entity
			// behind it from the first step.
			e.NewEntity.DomainAdmin = new User();
		}


		#endregion

		#region Properties

		#region DomainAdmin

		/// <summary>
		/// Gets the domain admin.
		/// </summary>
		/// <value>The domain admin.</value>
		public UserView DomainAdmin
		{
			// DomainAdmin has no setter. The admin User is supplied by the default-value handler,
			// and only its fields are edited through the returned UserView.
			get { return GetValue(DomainAdminProperty); }
		}

		#endregion

		#region ExistingAdminUserId

        /// <summary>
        /// Gets or sets the existing admin user id.
        /// </summary>
        /// <value>The existing admin user id.</value>
		public Guid ExistingAdminUserId
		{
			// ExistingAdminUserId is view-only and registered as NotRecordable, so changing it
			// does not go into the recorded edits.
			get { return GetValue(ExistingAdminUserIdProperty); }
			set { SetValue(ExistingAdminUserIdProperty, value); }
		}

        #endregion

        #region LicenceInfo

        /// <summary>
        /// Gets or sets information about the licence.
        /// </summary>
        public PurchasedLicence LicenceInfo
        {
            // The descriptor uses the name "LicenceInfo" even though the field is named
            // LicenseInfoProperty. The string must match the DomainInitializationInfo member name,
            // not the field name.
            get { return GetValue(LicenseInfoProperty); }
            set { SetValue(LicenseInfoProperty, value); }
        }

        #endregion

        #region LicenseFile

        /// <summary>
        /// Gets or sets the name of the license file.
        /// </summary>
        /// <value>The name of the license file.</value>
        public string LicenseFile
        {
            // LicenseFile holds only the chosen file name on the view. It is set through the Open
            // command and tested for emptiness by the wizard's CanNext and CanFinish checks.
            get { return GetValue(LicenseFileProperty); }
            set { SetValue(LicenseFileProperty, value); }
        }

        #endregion

        #region LicenceCode

        /// <summary>
        /// Gets or sets the licence code.
        /// </summary>
        /// <value>The licence code.</value>
        public string LicenceCode
        {
            // LicenceCode is view-only. The wizard checks it with LicenceId.Check before it allows
            // Next or Finish from the licence step.
            get { return GetValue(LicenceCodeProperty); }
            set { SetValue(LicenceCodeProperty, value); }
        }

        #endregion
        #endregion
    }
}
