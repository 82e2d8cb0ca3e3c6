namespace Lanlavik.Progiciel.Windows
{
    using Lanlavik.Windows;

    /// <summary>
    /// Base of the forms of the IP applications: a <see cref="UIFormBase"/> (module, closing, parameters).
    /// </summary>
    public class UIForm : UIFormBase
    {
    }
}
