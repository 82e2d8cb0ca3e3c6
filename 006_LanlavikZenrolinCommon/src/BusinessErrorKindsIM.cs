namespace Lanlavik.Zenrolin.Common
{
    /// <summary>
    /// Business error kinds of the IM maintenance tool.
    /// </summary>
    public sealed class BusinessErrorKindsIM : Lanlavik.Data.BusinessErrorKinds
    {
        private BusinessErrorKindsIM()
        {
        }

        /// <summary>Base of the IM errors (after the applications' bases).</summary>
        static int _imErrorBase = GetNewBaseId(ApplicationBase, 28000001, 1000000);

        /// <summary>Error of the database administration.</summary>
        public static readonly int GestionBaseErrorBase = GetNewId(_imErrorBase, 1);
        /// <summary>Wrong server host name.</summary>
        public static readonly int ServerHostError = GetNewId(_imErrorBase, 2);
        /// <summary>Wrong e-mail name or address.</summary>
        public static readonly int EMailWrong = GetNewId(_imErrorBase, 3);
        /// <summary>A download job could not be cancelled, suspended or resumed.</summary>
        public static readonly int CancelJobsError = GetNewId(_imErrorBase, 4);
    }
}
