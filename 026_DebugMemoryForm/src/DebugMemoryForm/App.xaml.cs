namespace DebugMemoryForm
{
    using MemoryAudit.Application;

    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : System.Windows.Application
    {
    }
}
