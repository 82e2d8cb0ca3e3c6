using System.Collections.ObjectModel;

namespace Lanlavik.Windows.Controls
{
	/// <summary>
	/// A collection of <see cref="WizardPage"/>
	/// </summary>
    public class WizardPageCollection: ObservableCollection<WizardPage>
    {
    }

}
