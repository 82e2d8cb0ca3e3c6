namespace Lanlavik.Porc.Core.Mobility
{
    using System.Diagnostics.CodeAnalysis;
    using Lanlavik.Data;

    /// <summary>
    /// Authentication mode.
    /// </summary>
    public enum MobileAuthenticationMode
    {
        /// <summary>
        /// No authentication.
        /// </summary>
        None = 0,

        /// <summary>
        /// Login only.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Login", Justification = "Acceptable")]
        LoginOnly = 1,

        /// <summary>
        /// Password only.
        /// </summary>
        PasswordOnly = 2,

        /// <summary>
        /// Login and password.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Login", Justification = "Acceptable")]
        LoginAndPassword = 3,

        /// <summary>
        /// Fixed logon: the server gives the only user's login, the mobile asks the password only.
        /// </summary>
        FixedLogon = PasswordOnly,

        /// <summary>
        /// Not settled: the mobile asks login and password.
        /// </summary>
        Unknown = 4,
    }

    /// <summary>
    /// Type of data = kind
    /// </summary>
    public enum MobileDataKind
    {
        /// <summary>
        /// The stored codes are single letters, and the display key is empty.
        /// </summary>
        [EnumValueDescription("", "T")]
        Tattooing,

        [EnumValueDescription("", "S")]
        Specific,
        /// <summary>Numéro de tatouage.</summary>
        TattooingNumber = Tattooing,
        /// <summary>Numéro spécifique.</summary>
        SpecificNumber = Specific,
    }

    /// <summary>
    /// MobileEventUpdateKind
    /// </summary>
    public enum MobileEventUpdateKind
    {
        /// <summary>
        /// None has no description attribute, so unlike the others it carries no stored letter
        /// code; its value is 0.
        /// </summary>
        None,

        /// <summary>
        /// The letters U, B and C are stored codes. The enum values follow declaration order, 1 to
        /// 3.
        /// </summary>
        [EnumValueDescription("", "U")]
        Update,

        [EnumValueDescription("", "B")]
        Blank,

        [EnumValueDescription("", "C")]
        Copy,

        /// <summary>Nothing to update (MobileSyncService).</summary>
        Nothing = None,
        /// <summary>Set the current event's date (U).</summary>
        SetCurrentEventDate = Update,
        /// <summary>Clear the date (B).</summary>
        ClearDate = Blank,
        /// <summary>Update that sets the covering date and so its batch (U).</summary>
        BATCHUPDATE = Update,
    }

    /// <summary>
    /// Type of data to send to the mobile.
    /// </summary>
    public enum MobileInputKind
    {
        /// <summary>
        /// There are no attributes, so only the implicit values 0, 1 and 2 identify these members;
        /// keep the order.
        /// </summary>
        None,

        Mandatory,

        Optional,

        /// <summary>The field is not input (the names MobileSyncService gives None).</summary>
        Disable = None,
        Forbidden = None,
        NotChecked = None,
        NoInput = None,
        Skip = None,
        /// <summary>Input required, prefilled with the last value (the names MobileSyncService gives Mandatory).</summary>
        Recopied = Mandatory,
        Checked = Mandatory,
        UseListRequired = Mandatory,
        /// <summary>Input free (Optional).</summary>
        Editable = Optional,
    }
}
