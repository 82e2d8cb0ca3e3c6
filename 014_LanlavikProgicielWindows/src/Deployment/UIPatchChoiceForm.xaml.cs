/*
 * Shows a choice dialog for a pending setup. When a parameter arrives, the form stores it in its
 * module and fills the module's description text and right value from it. The constructor builds
 * the visual tree, then creates the module and makes it the data context, and only then subscribes
 * to parameter changes, so the handler always finds a module in place.
 */
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Windows;
using Lanlavik.Rights;
using Lanlavik.Progiciel.Data.Deployment;

namespace Lanlavik.Progiciel.Windows.Deployment
{
    /// <summary>
    /// Interaction logic for UIPatchChoiceForm.xaml
    /// </summary>
    public partial class UIPatchChoiceForm : UIForm
    {
        private void InitializeModule()
        {
            Module = new UIPatchChoiceModule();
            // Bindings in the markup resolve against the module, not against the form itself.
            DataContext = Module;
        }

        public override bool DialogHostWithBorder
        {
            get { return false; }
        }

        public UIPatchChoiceModule Module
        {
            // The cast fails if InternalModule holds a module of another type.
            get { return (UIPatchChoiceModule)InternalModule; }
            set { InternalModule = value; }
        }

        public UIPatchChoiceForm()
        {
            InitializeComponent();
            InitializeModule();
            ParamChanged += UIPatchChoiceForm_ParamChanged;
        }

        void UIPatchChoiceForm_ParamChanged(object sender, ParamChangeEventArgs e)
        {
            SetupChoiceParameter wParameter = e.Param as SetupChoiceParameter;
            // A parameter of any other type, or null, leaves CurrentEntity unchanged.
            if (wParameter != null)
            {
                Module.CurrentEntity = wParameter;
            }

            Title = FrameworkResources.Instance.GetString("Windows.Deployment.UISetupChoiceForm.FormTitleImportant");
            // The title is set even on this path, but the description and right value keep
            // whatever they held before.
            if (wParameter == null)
            {
                return;
            }
            StringBuilder wBuilder = new StringBuilder();
            // For Awaitable, a header line is followed by one line per package title, so two
            // packages give three lines; any other timing gives a single line.
            if (wParameter.Timing == LaunchTiming.Awaitable)
            {
                wBuilder.AppendLine(FrameworkResources.Instance.GetString("Windows.Deployment.UISetupChoiceForm.AwaitableCorrectiveUpdate"));
                foreach (Lanlavik.Data.Deployment.SetupDescription wDescription in wParameter.SetupDescription.PackagesDescriptions)
                {
                    wBuilder.AppendLine(wDescription.Title);
                }
            }
            else
            {
                wBuilder.AppendLine(FrameworkResources.Instance.GetString("Windows.Deployment.UISetupChoiceForm.CorrectiveUpdate"));
            }
            Module.PatchDescription = wBuilder.ToString();
            Module.LaterRightType = wParameter.Timing == LaunchTiming.Awaitable ? RightType.Write : RightType.None;
        }
    }
}
