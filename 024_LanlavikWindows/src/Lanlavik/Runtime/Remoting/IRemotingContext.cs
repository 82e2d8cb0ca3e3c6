namespace Lanlavik.Runtime.Remoting
{
    using System;
    using System.Globalization;

    /// <summary>
    /// Values that travel with a remote call: the calling user and the language.
    /// </summary>
    public interface IRemotingContext
    {
        String UserId { get; set; }

        String Password { get; set; }

        CultureInfo Language { get; set; }
    }
}
