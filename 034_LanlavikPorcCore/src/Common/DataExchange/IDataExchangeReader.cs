namespace Lanlavik.Porc.Core.Common.DataExchange
{
    #region using directives

    using System;
    using System.IO;
    using Lanlavik.Data;

    #endregion using directives

    /// <summary>
    /// IDataExchangeReadercomponent interface.
    /// </summary>
    public interface IDataExchangeReader : IDisposable
    {
        #region Properties

        /// <summary>
        /// Gets RepositoryEditorName.
        /// </summary>       
        string RepositoryEditorName { get; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Check if file stored on the stream is accepted by the reader or not.
        /// </summary>
        /// <returns>The business result corresponding to this check.</returns>
        BusinessResult Check();

        /// <summary>
        /// Initialization.
        /// </summary>
        /// <param name="stream">Le flux contenant le fichier a à vérifier.</param>
        void Initialize(Stream stream);

        #endregion Methods
    }
}
