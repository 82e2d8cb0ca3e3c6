namespace Lanlavik.Windows.Transformer.Paml.Designer
{
    /// <summary>
    /// Non documenté
    /// </summary>
    public class AssociateInputSettingCommandParam
    {
        /// <summary>
        /// Non documenté
        /// </summary>
        public IElementBaseView InputView { get; set; }

        /// <summary>
        /// Non documenté
        /// </summary>
        public string SettingId { get; set; }
    }
}
