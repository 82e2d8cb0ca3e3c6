/*
 * Defines the option and mode enumerations that the controls take as settings. Several are [Flags]
 * sets whose composite members are bit unions of the single-bit ones. Many enums declare extra
 * names that reuse another member's value, so that several callers' names map to one value. Where
 * names share a value, the runtime cannot tell them apart: ToString returns only one of the names,
 * and a switch may not list two of them as separate cases.
 */
using System;
using System.ComponentModel;
using Lanlavik.Data;

namespace Lanlavik.Windows.Controls
{
    public enum ActionControlMode
    {
        Menu = 0,
        TreeView = 1,
        /// <summary>Group of the task bar.</summary>
        TaskBar = 2,
    }

    public enum BevelDirection
    {
        Left = 0,
        Right = 1,
        None = 2,
    }

    /// <summary>
    /// Each value is a single bit, so kinds combine; for example SpinButtons | List is 5, and
    /// Default (0) means no bit is set.
    /// </summary>
    [Flags]
    public enum ButtonKinds
    {
        Default = 0,
        SpinButtons = 1,
        Complement = 2,
        List = 4,
        Save = 8,
        Cancel = 16,
        Primary = 32,
        Normal = 64,
        Consultation = 128,
        Modification = 256,
    }

    public enum DataInformationBlockDisplayMode
    {
        None = 0,
        FilterChange = 1,
        DataChange = 2,
    }

    /// <summary>
    /// A column chooses one of these through IColumnWithDataTypeForFilter.
    /// </summary>
    public enum DataTypeForFilter
    {
        StringOrList = 0,
        Boolean = 1,
        Numeric = 2,
        Date = 3,
        Unknown = 4,
    }

    public enum ExtendedButtonIconPlacement
    {
        Left = 0,
        Right = 1,
    }

    public enum ExtendedButtonSizeKind
    {
        Small = 0,
        Big = 1,
        DatagridRow = 2,
    }

    public enum ExtendedButtonType
    {
        OKButton = 0,
        CancelButton = 1,
        ApplyButton = 2,
        YesButton = 3,
        NoButton = 4,
        CustomButton = 5,
        VideoButton = 6,
        LineHelpUrlButton = 7,
        UpButton = 8,
        DownButton = 9,
    }

    public enum ExtendedDatePickerDisplayMode
    {
        Default = 0,
        ButtonOnly = 1,
    }

    public enum ExtendedExpanderMode
    {
        Standard = 0,
        Filter = 1,
        Hosted = 2,
        Mixed = 3,
    }

    public enum ExtendedGroupBoxFontKind
    {
        Dark = 0,
        Light = 1,
        Theme = 2,
    }

    public enum ExtendedGroupBoxKind
    {
        Standard = 0,
        Expander = 1,
        Child = 2,
    }

    /// <summary>
    /// This is not a flags set. Its many names collapse onto four values: 0 (Authorized), 1
    /// (Unauthorized), 2 (ShowOnly) and 3 (SignsIncluded), so code that branches on this type only
    /// ever sees those four.
    /// </summary>
    public enum FilterCharMode
    {
        Authorized = 0,
        Unauthorized = 1,
        BeginningOnly = Authorized,
        IgnoreAfterFirst = Authorized,
        Include = Authorized,
        IsDigit = Authorized,
        Left = Authorized,
        OnlyAuthorizedChar = Authorized,
        Allow = Authorized,
        NotAllow = Unauthorized,
        Blacklist = Unauthorized,
        Excluding = Unauthorized,
        AuthorizedChars = Authorized,
        Exclude = Unauthorized,
        Remove = Unauthorized,
        AlphaNumerical = Authorized,
        Append = Authorized,
        AllForthPositions = Authorized,
        ShowOnly = 2,
        Deny = Unauthorized,
        ExceptChar = Unauthorized,
        ForbidCharacters = Unauthorized,
        RemoveInvalid = Unauthorized,
        SignsIncluded = 3,
    }

    [EnumDescription("Controls")]
    public enum FilterOperator
    {
        /// <summary>
        /// Written as Lanlavik.Resources.ResourcesSource on purpose. Inside this namespace the short
        /// name would resolve to Lanlavik.Windows.ResourcesSource. The last argument of each
        /// attribute is the member's own value as text.
        /// </summary>
        [EnumValueDescription("LessThanOrEqualLabel", Lanlavik.Resources.ResourcesSource.Framework, "0")]
        LessThanOrEqual = 0,
        [EnumValueDescription("GreaterThanOrEqualLabel", Lanlavik.Resources.ResourcesSource.Framework, "1")]
        GreaterThanOrEqual = 1,
        [EnumValueDescription("EqualLabel", Lanlavik.Resources.ResourcesSource.Framework, "2")]
        Equal = 2,
        [EnumValueDescription("BetweenLabel", Lanlavik.Resources.ResourcesSource.Framework, "3")]
        Between = 3,
    }

    public enum FilterPluginDisplayMode
    {
        Text = 0,
        Columns = 1,
    }

    public enum GradualAction
    {
        Increment = 0,
        Decrement = 1,
    }

    /// <summary>
    /// LoadEntities, KeyToEntity and TextToEntity are the three bits, and All is 1|2|4 = 7. Every
    /// other name aliases one of those bits, so for example Load | User is 5, and
    /// All.HasFlag(Button) is true because Button is 2.
    /// </summary>
    [Flags]
    public enum InitializeTrigger
    {
        None = 0,
        LoadEntities = 1,
        KeyToEntity = 2,
        TextToEntity = 4,
        All = 7,
        BeforeLookup = LoadEntities,
        CurrentButtonClick = KeyToEntity,
        ElementLoaded = LoadEntities,
        Explicit = KeyToEntity,
        InitializeViewBindings = LoadEntities,
        Load = LoadEntities,
        Static = LoadEntities,
        User = TextToEntity,
        Button = CurrentButtonClick,
        Constructor = LoadEntities,
        GetList = LoadEntities,
        OnFirstAccess = LoadEntities,
        GotFocus = LoadEntities,
        /// <summary>
        /// EditorActive chains through GotFocus to LoadEntities, so its value is 1.
        /// </summary>
        EditorActive = GotFocus,
    }

    public enum LookupColumnPropertyBinding
    {
        SelectionKeyBinding = 0,
        SelectionKeysBinding = 1,
        /// <summary>
        /// Id is another name for 0, the same value as SelectionKeyBinding.
        /// </summary>
        Id = SelectionKeyBinding,
    }

    public enum LookupDisplayMode
    {
        Default = 0,
        TextOnly = 1,
        ButtonOnly = 2,
        ButtonWithText = 3,
        Image = 4,
        Date = 5,
        Custom = 6,
        InForm = 7,
        /// <summary>
        /// Hidden from editor completion but still a valid value at run time.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        TextBlock = 8,
    }

    /// <summary>
    /// AllowUnknownValue (6) holds the OnlyKnownValue bit 2 plus 4, and AddUnknownValue (14) adds 8
    /// on top of 6, so each mode contains the bits of the ones before it. Auto and Default are 0,
    /// so HasFlag(Auto) is true for every value, and only an equality test picks them out.
    /// </summary>
    [Flags]
    public enum LookupInputMode
    {
        [EditorBrowsable(EditorBrowsableState.Never)]
        Auto = 0,
        Denied = 1,
        OnlyKnownValue = 2,
        AllowUnknownValue = 6,
        AddUnknownValue = 14,
        Default = Auto,
        EditableText = AllowUnknownValue,
        /// <summary>
        /// CanChooseMultiple (16) lies outside the bits of the other modes, so it can be OR-ed onto
        /// any of them; for example EditableText | CanChooseMultiple is 22.
        /// </summary>
        CanChooseMultiple = 16,
    }

    public enum LookupSelectionMode
    {
        [EditorBrowsable(EditorBrowsableState.Never)]
        [EnumValueDescription("Auto")]
        Auto = 0,
        [EnumValueDescription("Mono-sélection")]
        Single = 1,
        [EnumValueDescription("Multi-sélection")]
        Extended = 2,
    }

    public enum LookupTextChangeTrigger
    {
        Unknow = 0,
        AutoCompletion = 1,
        Selection = 2,
        User = 3,
        Updating = 4,
        /// <summary>
        /// The By-prefixed names are aliases of the four triggers above, not new values.
        /// </summary>
        ByTheSelectionMechanism = Selection,
        ByAutoComplation = AutoCompletion,
        ByUpdateSelectedText = Updating,
        ByUser = User,
    }

    [Flags]
    public enum MasterDataGridSynchronizationOptions
    {
        None = 0,
        ColumnsWidth = 1,
        ColumnsDisplayIndex = 2,
        ColumnsVisibility = 4,
        /// <summary>
        /// Columns is 1|2|4 = 7, the three column settings together. The scroll, sort, group,
        /// index, right-type and frozen options are separate bits from 8 to 512.
        /// </summary>
        Columns = 7,
        VerticalScroll = 8,
        HorizontalScroll = 16,
        SortColumns = 32,
        GroupColumns = 64,
        CurrentIndex = 128,
        OverrideRightType = 256,
        FrozenColumnCount = 512,
    }

    /// <summary>
    /// 15 covers the four navigation bits, 240 covers Append, Delete, Post and Cancel, and 3584 =
    /// 512|1024|2048 is the data grid extras. AllButtons (511) stops at Refresh and so leaves out
    /// Copy, while AllButtonsForDataGrid (4095) sets all twelve bits.
    /// </summary>
    [Flags]
    public enum NavigatorButtons
    {
        None = 0,
        First = 1,
        Previous = 2,
        Next = 4,
        Last = 8,
        NavigateButtons = 15,
        Append = 16,
        Delete = 32,
        Post = 64,
        Cancel = 128,
        AppendButtons = 240,
        Refresh = 256,
        Copy = 512,
        /// <summary>
        /// Others shares 256 with Refresh, so the two cannot be told apart at run time.
        /// </summary>
        Others = 256,
        PasteInExcel = 1024,
        GroupedTyping = 2048,
        DataGridButtons = 3584,
        AllButtons = 511,
        AllButtonsForDataGrid = 4095,
        /// <summary>
        /// The names the PO modules give: navigation on the left, the standard edit buttons (with or
        /// without adding and deleting), saving and leaving, the default buttons of a list.
        /// </summary>
        Left = NavigateButtons,
        /// <summary>
        /// Standard is 240 | 256 = 496, and StandardStored is 64 | 128 | 256 = 448, which leaves
        /// out the Append and Delete bits.
        /// </summary>
        Standard = AppendButtons | Refresh,
        StandardStored = Post | Cancel | Refresh,
        All = AllButtonsForDataGrid,
        Save = Post,
        Exit = Cancel,
        DefaultListButtons = AllButtons,
    }

    public enum Placement
    {
        Left = 0,
        Right = 1,
    }

    public enum PresentationMode
    {
        Visual = 0,
        Xaml = 1,
        Both = 2,
    }

    public enum QueryTrigger
    {
        /// <summary>
        /// Hidden from editor completion.
        /// </summary>
        [EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        System = 0,
        ButtonClicked = 1,
        OptionChanged = 2,
        LostFocus = 3,
    }

    internal enum RangeValueControl
    {
        LessThan = 0,
        GreaterThan = 1,
        Ok = 2,
    }

    public enum ScrollingStepMode
    {
        Normal = 0,
        PowerOfTwo = 1,
        Stairs = 2,
    }

    public enum SearchOperatorType
    {
        /// <summary>
        /// The values are spaced powers of two, but the type has no Flags attribute, so a combined
        /// value has no name and prints as a plain number.
        /// </summary>
        Equals = 2,
        Contains = 4,
        StartsWith = 32,
        EqualsCaseInsensitive = 32768,
    }

    public enum SwapperMode
    {
        SinglePanel = 0,
        DoublePanel = 1,
        HelpPanel = 2,
        FloatingPanel = 3,
        /// <summary>One panel (callers' name).</summary>
        Single = SinglePanel,
        /// <summary>Two panels side by side (callers' name).</summary>
        HorizontalDouble = DoublePanel,
        /// <summary>Two panels one above the other.</summary>
        VerticalDouble = 4,
    }

    public enum SwapperSelector
    {
        Primary = 0,
        Secondary = 1,
        Current = 2,
        DefaultSelector = 3,
        /// <summary>The left (first) panel (callers' name).</summary>
        Left = Primary,
        /// <summary>The right (second) panel (callers' name).</summary>
        Right = Secondary,
    }

    public enum TabControlMode
    {
        External = 0,
        Internal = 1,
        ColoredInternal = 2,
    }

    /// <summary>
    /// Only two distinct values exist: Normal, RealView and Expanded are 0, and Minimized, Popup
    /// and Collapsed are 1.
    /// </summary>
    public enum TaskBarMode
    {
        Normal = 0,
        Minimized = 1,
        /// <summary>Docked in its column, with the width the user gave it (callers' name).</summary>
        RealView = Normal,
        /// <summary>Collapsed, shown over the forms when opened (callers' name).</summary>
        Popup = Minimized,
        /// <summary>Expanded (callers' name).</summary>
        Expanded = Normal,
        /// <summary>Collapsed (callers' name).</summary>
        Collapsed = Minimized,
    }

    /// <summary>
    /// Numeric and Number both resolve to Integer (4), and DecimalNumeric is Decimal (6);
    /// NumericAllowSignedInteger and DateTime are the distinct values 9 and 10.
    /// </summary>
    public enum TextType
    {
        Default = 0,
        String = 1,
        Date = 2,
        Double = 3,
        Integer = 4,
        Time = 5,
        Decimal = 6,
        Financial = 7,
        Reference = 8,
        NumericAllowSignedInteger = 9,
        DateTime = 10,
        Numeric = Integer,
        DecimalNumeric = Decimal,
        Number = Numeric,
    }

    public enum ToggleButtonPosition
    {
        Auto = 0,
        Internal = 1,
        External = 2,
    }

    public enum ToolBarMode
    {
        Minimized = 0,
        Normal = 1,
        /// <summary>Classic tool bar (model 2000).</summary>
        ToolBar = 2,
        /// <summary>Ribbon (model 2010).</summary>
        Ribbon = 3,
    }

    public enum TreeSearchMode
    {
        BreathSearch = 0,
        PrefixDepthSearch = 1,
        PostfixDepthSearch = 2,
        LeafOnlySearch = 3,
        IterativeDepthSearch = 4,
    }

    public enum WaitControlDisplayMode
    {
        CancelButtonOnLeft = 0,
    }
}
