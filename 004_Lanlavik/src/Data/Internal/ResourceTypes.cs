namespace Lanlavik.Data.Internal
{
    /// <summary>
    /// The resources the message of a business violation is read from.
    /// </summary>
    public enum ResourceTypes
    {
        /// <summary>The application resources (ApplicationResources).</summary>
        Application = 0,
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
        /// <summary>A message key of the application resources (messages).</summary>
        Message = 5,
        /// <summary>A message given as is (an exception's message).</summary>
        Exception = 6,
        /// <summary>The format message of a user protection identifier.</summary>
        UserProtectionIdentifierFormat = 7,
    }
}
