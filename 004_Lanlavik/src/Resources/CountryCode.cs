namespace Lanlavik.Resources
{
    /// <summary>
    /// Countries, named by their ISO 3166-1 alpha-2 code (so a code string parses to its value).
    /// </summary>
    public enum CountryCode
    {
        /// <summary>No or an unknown country.</summary>
        Unknown = 0,
        /// <summary>France.</summary>
        FR,
        /// <summary>Spain.</summary>
        ES,
        /// <summary>Italy.</summary>
        IT,
        /// <summary>Portugal.</summary>
        PT,
        /// <summary>Germany.</summary>
        DE,
        /// <summary>Switzerland.</summary>
        CH,
        /// <summary>Belgium.</summary>
        BE,
        /// <summary>Netherlands.</summary>
        NL,
        /// <summary>Canada.</summary>
        CA,
        /// <summary>United States.</summary>
        US,
        // The callers' names of the codes above.
        /// <summary>France.</summary>
        France = FR,
        /// <summary>France.</summary>
        FRANCE = FR,
        /// <summary>Spain.</summary>
        Spain = ES,
        /// <summary>Italy.</summary>
        Italy = IT,
        /// <summary>Portugal.</summary>
        Portugal = PT,
        /// <summary>Germany.</summary>
        Germany = DE,
        /// <summary>Switzerland.</summary>
        Switzerland = CH,
        /// <summary>Belgium.</summary>
        Belgium = BE,
        /// <summary>Netherlands.</summary>
        NE = NL,
        /// <summary>Canada.</summary>
        CANADA = CA,
    }
}
