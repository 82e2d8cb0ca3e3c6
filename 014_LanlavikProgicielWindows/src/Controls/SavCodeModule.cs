namespace Lanlavik.Progiciel.Windows.Controls
{
    using Lanlavik.Windows.Data;

    /// <summary>
    /// Module of the support code (SAV) form: the code typed by the user and its check.
    /// The rule of the support code is in no part, so no code is accepted: the admin rights it grants stay refused.
    /// </summary>
    public class SavCodeModule : UICustomModule<SavCodeModule>
    {
        /// <summary>
        /// The support code typed by the user.
        /// </summary>
        public string SavCode { get; set; }

        /// <summary>
        /// Whether the typed code is a valid support code: always false, its rule is in no part.
        /// </summary>
        public bool IsSavCodeOk
        {
            get { return false; }
        }
    }
}
