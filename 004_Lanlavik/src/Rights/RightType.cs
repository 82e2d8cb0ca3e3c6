namespace Lanlavik.Rights
{
    /// <summary>
    /// Right granted on a function; a lower value is more restrictive.
    /// </summary>
    public enum RightType
    {
        /// <summary>No right: the function is not available.</summary>
        None = 0,
        /// <summary>Read only.</summary>
        ReadOnly = 1,
        /// <summary>All rights.</summary>
        All = 2,
        /// <summary>
        /// Administration function.
        /// </summary>
        Admin = 3,
        /// <summary>
        /// Function called through the API.
        /// </summary>
        ApiRight = 4,
        /// <summary>Right not worked out yet (a view's initial state).</summary>
        Undefined = 5,
        /// <summary>Shown but disabled.</summary>
        DISABLED = 6,
        /// <summary>Details only (the IM tool's right without the support code).</summary>
        Details = 7,
        /// <summary>The container's right (a field's own right restricts nothing).</summary>
        Inherit = 8,
        /// <summary>The container's right (callers' name in the period results' columns).</summary>
        Inherited = 9,
        /// <summary>The column's own right (a period results column shown).</summary>
        Native = 10,
        /// <summary>No right unless given explicitly (the return analysis filter with one production unit).</summary>
        NoneAndExplicitOnly = 11,
        /// <summary>Read and updated (the sows-to-cover report's choices).</summary>
        ReadAndUpdated = 12,
        /// <summary>A function enabled but not shown (the ribbon's life-history sow card).</summary>
        EnabledAndHidden = 13,
        /// <summary>Read only, its tool tip shown (the covering input's boar breed once a boar is set).</summary>
        ToolTip = 14,
        /// <summary>The field does not exist here: hidden (the fertility analysis filter).</summary>
        NotExists = None,
        /// <summary>No right (callers' name).</summary>
        Forbidden = None,
        /// <summary>Every right (callers' name).</summary>
        Allowed = All,
        RightWriteCode = All,
        Authorized = All,
        FullAccess = All,
        Read = ReadOnly,
        R = ReadOnly,
        Administrator = Admin,
        Editable = All,
        Denied = None,
        Consultation = ReadOnly,
        ReadWrite = All,
        Write = All,
        /// <summary>Colonne ou champ montré (nom des appelants).</summary>
        Show = ReadOnly,
        Hide = None,
        Invisible = None,
        Hidden = None,
        NoRight = None,
        NoAccess = None,
        Writable = All,
        FullControl = All,
        Modification = All,
        WRITING = All,
        Nothing = None,
        AutorizeSignature = All,
        Optional = All,
        Adding = All,
        Available = All,
        Basic = ReadOnly,
        Consult = ReadOnly,
        Disabled = None,
        Edit = All,
        Edition = All,
        Enabled = All,
        Full = All,
        Gettable = ReadOnly,
        Granted = All,
        Inactive = DISABLED,
        Input = All,
        List = ReadOnly,
        Locked = ReadOnly,
        Mandatory = 15,
        Modify = All,
        No = None,
        Normal = All,
        Null = None,
        Readonly = ReadOnly,
        Required = All,
        Secured = ReadOnly,
        Unavailable = None,
        Update = All,
        Visible = ReadOnly,
        Writing = All,
        Yes = All,
        edit = All,
        hidden = None,
        Display = ReadOnly,
        Access = All,
        Modifiable = All,
        NotApplicable = None,
        Masked = None,
        VisibleButProtected = ReadOnly,
        MaximalAccess = All,
        Give = All,
        AllAccess = All,
        Deny = None,
        Unauthorized = None,
        NotVisible = None,
        ExecuteWriteRead = All,
        Ignored = None,
        Ignore = None,
        Call = ReadOnly,
        Allow = All,
        ManyEstablishments = All,
        Profile = ReadOnly,
        Management = All,
        /// <summary>The user may fill the field in or not (callers' name).</summary>
        UserAuthorized = All,
        /// <summary>Not offered (callers' name).</summary>
        Cancelled = None,
        AccessAllowed = All,
        AllowModifyMandatoryWithoutDiscreetness = All,
        Default = All,
        Empty = None,
        Enable = All,
        Enter = All,
        Forbiden = None,
        MonoSelection = All,
        NoSelection = ReadOnly,
        ReadAndWrite = All,
        Search = ReadOnly,
        View = ReadOnly,
        Readable = ReadOnly,
        FullEdit = All,
        Reading = ReadOnly,
        Action = All,
        ExtendedMandatory = Mandatory,
        Active = All,
        Unlocked = All,
        AllowWrite = All,
        PersistentWrite = All,
        NormalAccess = All,
        ReadAccess = ReadOnly,
        Check = ReadOnly,
    }
}
