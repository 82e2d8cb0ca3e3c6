namespace Lanlavik.Zenrolin.Common
{
    /// <summary>
    /// Display settings of the application that the WPF settings form edits (<see cref="SaisieGestionWPF.GestionWPFView"/>).
    /// </summary>
    public class GestionWPF
    {
        public string RenderMode { get; set; }
    }
}
