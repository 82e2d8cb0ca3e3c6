namespace Lanlavik.Progiciel.Windows.Controls
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Input of the support code (SAV): a masked box that gives the typed code to the form's <see cref="SavCodeModule"/>.
    /// </summary>
    public class SavCodeControl : UserControl
    {
        private readonly PasswordBox _codeBox = new PasswordBox { MinWidth = 200, Margin = new Thickness(8) };

        public SavCodeControl()
        {
            Content = _codeBox;
            _codeBox.PasswordChanged += (sender, e) =>
            {
                SavCodeModule module = DataContext as SavCodeModule;
                if (module != null)
                {
                    module.SavCode = _codeBox.Password;
                }
            };
        }
    }
}
