using System;

namespace Lanlavik.Reporting.Designing
{
    /// <summary>
    /// Représente le résultat de designeur native au runtime.
    /// </summary>    
    [Serializable]
    internal class DesignResult
    {

        #region Properties

        /// <summary>
        /// Une erreure a surgi durant l'affichage du designeur native
        /// </summary>
        public bool HasError { get; set; }

        /// <summary>
        /// Le Message de l'exception si HadErrors == true
        /// </summary>
        public string MessageError { get; set; }

        /// <summary>
        /// Le type de l'exception
        /// </summary>
        public string ExceptionType { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public DesignResult() {
            // Starts as a success with empty strings, not null, so the error fields can be read
            // without null checks; the class is Serializable, so it can be marshalled as a whole.
            HasError = false;
            MessageError = string.Empty;
            ExceptionType = string.Empty;
        }

        #endregion
    }
}
