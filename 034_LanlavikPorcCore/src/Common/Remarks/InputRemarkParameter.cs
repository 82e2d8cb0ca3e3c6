namespace Lanlavik.Porc.Core.Common.Remarks
{
    /// <summary>
    /// Représentation des paramètres d'entrées d'une saisie des remarques.
    /// </summary>
    public class InputRemarkParameter
    {
        /// <summary>
        /// Obtient ou définit un objet <see cref="RemarkValues"/> des valeurs des remarques à modifier.
        /// </summary>
        public RemarkValues RemarkValues { get; set; }

        /// <summary>
        /// Obtient ou définit un booléen indiquant si la saisie des valeurs de remarques doit être en lecture seule ou non.
        /// </summary> 
        public bool IsReadOnly { get; set; }
    }
}
