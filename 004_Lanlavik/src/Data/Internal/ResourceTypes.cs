namespace Lanlavik.Data.Internal
{
    /// <summary>
    /// The resources the message of a business violation is read from.
    /// </summary>
    public enum ResourceTypes
    {
        /// <summary>The application resources (ApplicationResources).</summary>
        ApplicationResources = 0,
        /// <summary>The framework resources (FrameworkResources).</summary>
        Framework = 1,
        /// <summary>The framework resources (IP name).</summary>
        FrameworkResource = Framework,
        /// <summary>A message key of the application resources, given as is when no resource holds it.</summary>
        StaticMessage = 2,
        /// <summary>The application's business-result messages.</summary>
        BusinessResult = 3,
        /// <summary>A message key of the application resources (generic messages).</summary>
        Generic = 4,
        // The callers' names of the resources above: the framework's names read the framework
        // resources, the names of non-localized texts give the key as is, all others read the
        // application resources.
        /// <summary>The framework resources.</summary>
        FrameworkResources = Framework,
        /// <summary>The framework resources.</summary>
        FRAMEWORK_RES = Framework,
        /// <summary>The framework resources.</summary>
        FrameworkV2 = Framework,
        /// <summary>A text given as is when no resource holds it.</summary>
        None = StaticMessage,
        /// <summary>A text given as is when no resource holds it.</summary>
        NonLocalizable = StaticMessage,
        /// <summary>The application resources.</summary>
        Backup = ApplicationResources,
        /// <summary>The application resources.</summary>
        BusinessErrorKind = ApplicationResources,
        /// <summary>The application resources.</summary>
        BusinessMessages = ApplicationResources,
        /// <summary>The application resources.</summary>
        BusinessResourceName = ApplicationResources,
        /// <summary>The application resources.</summary>
        Code = ApplicationResources,
        /// <summary>The application resources.</summary>
        Common = ApplicationResources,
        /// <summary>The application resources.</summary>
        Culture = ApplicationResources,
        /// <summary>The application resources.</summary>
        Data = ApplicationResources,
        /// <summary>The application resources.</summary>
        DataAnnotations = ApplicationResources,
        /// <summary>The application resources.</summary>
        Error = ApplicationResources,
        /// <summary>The application resources.</summary>
        Errors = ApplicationResources,
        /// <summary>The application resources.</summary>
        Exception = ApplicationResources,
        /// <summary>The application resources.</summary>
        FRFRResource = ApplicationResources,
        /// <summary>The application resources.</summary>
        File = ApplicationResources,
        /// <summary>The application resources.</summary>
        Form = ApplicationResources,
        /// <summary>The application resources.</summary>
        Global = ApplicationResources,
        /// <summary>The application resources.</summary>
        Global1 = ApplicationResources,
        /// <summary>The application resources.</summary>
        LabelsAndMessages = ApplicationResources,
        /// <summary>The application resources.</summary>
        Lanlavik = ApplicationResources,
        /// <summary>The application resources.</summary>
        LocalizedResource = ApplicationResources,
        /// <summary>The application resources.</summary>
        Martini = ApplicationResources,
        /// <summary>The application resources.</summary>
        Message = ApplicationResources,
        /// <summary>The application resources.</summary>
        Metadata = ApplicationResources,
        /// <summary>The application resources.</summary>
        Module = ApplicationResources,
        /// <summary>The application resources.</summary>
        Msg = ApplicationResources,
        /// <summary>The application resources.</summary>
        Protection = ApplicationResources,
        /// <summary>The application resources.</summary>
        Reporting = ApplicationResources,
        /// <summary>The application resources.</summary>
        Resource = ApplicationResources,
        /// <summary>The application resources.</summary>
        Resources = ApplicationResources,
        /// <summary>The application resources.</summary>
        ServerLabel = ApplicationResources,
        /// <summary>The application resources.</summary>
        SoftwareLabel = ApplicationResources,
        /// <summary>The application resources.</summary>
        Startup = ApplicationResources,
        /// <summary>The application resources.</summary>
        String = ApplicationResources,
        /// <summary>The application resources.</summary>
        SystemErrors = ApplicationResources,
        /// <summary>The application resources.</summary>
        Text = ApplicationResources,
        /// <summary>The application resources.</summary>
        UserMessage = ApplicationResources,
        /// <summary>The application resources.</summary>
        UserProtectionIdentifierFormat = ApplicationResources,
        /// <summary>The application resources.</summary>
        Windows = ApplicationResources,
    }
}
