using System.Runtime.CompilerServices;
using Lanlavik.ServiceModel;

// The one library carries the contracts and the services of the parts; the programs' start projects and the tests
// reach its internal classes (e.g. the patch installer's Patcher).
[assembly: AssemblyContracts]
[assembly: InternalsVisibleTo("PatchInstaller")]
[assembly: InternalsVisibleTo("DiagnosticSynchro")]
[assembly: InternalsVisibleTo("PorcServer")]
[assembly: InternalsVisibleTo("Lanlavik.Tests")]
[assembly: InternalsVisibleTo("PorcClient")]

// The library's XAML namespace: the PAML transformer's XAML (prefix "i", PamlTemplateBase.LanlavikNamespace) and the
// forms that name it reach the IW.Windows types through it.
[assembly: System.Windows.Markup.XmlnsDefinition("http://www.lanlavik.com/windows/presentation", "Lanlavik.Windows")]
[assembly: System.Windows.Markup.XmlnsDefinition("http://www.lanlavik.com/windows/presentation", "Lanlavik.Windows.Controls")]
[assembly: System.Windows.Markup.XmlnsDefinition("http://www.lanlavik.com/windows/presentation", "Lanlavik.Windows.Data")]
[assembly: System.Windows.Markup.XmlnsDefinition("http://www.lanlavik.com/windows/presentation", "Lanlavik.Windows.Input")]
[assembly: System.Windows.Markup.XmlnsDefinition("http://www.lanlavik.com/windows/presentation", "Lanlavik.Windows.Lookups")]
[assembly: System.Windows.Markup.XmlnsDefinition("http://www.lanlavik.com/windows/presentation", "Lanlavik.Windows.Rights")]
[assembly: System.Windows.Markup.XmlnsDefinition("http://www.lanlavik.com/windows/presentation", "Lanlavik.Windows.Transformer.Paml")]
