using System.Runtime.CompilerServices;
using Lanlavik.Zenrolin.Common;

// The plug-in class that MaintPluginManager creates, and the support forms and modules that the diagnostic tools
// (DiagnosticInfo) load from this assembly by name: all compiled in the library, forwarded from here.
[assembly: LanlavikPluginAssembly("Lanlavik.Zenrolin.Support.SupportPlugin")]
[assembly: TypeForwardedTo(typeof(Lanlavik.Zenrolin.Support.SupportPlugin))]
[assembly: TypeForwardedTo(typeof(Lanlavik.Zenrolin.Support.GestionConnexionReseauForm))]
[assembly: TypeForwardedTo(typeof(Lanlavik.Zenrolin.Support.GestionConnexionReseauModule))]
[assembly: TypeForwardedTo(typeof(Lanlavik.Zenrolin.Support.GestionSQLServerForm))]
[assembly: TypeForwardedTo(typeof(Lanlavik.Zenrolin.Support.GestionSQLServerModule))]
[assembly: TypeForwardedTo(typeof(Lanlavik.Zenrolin.Support.GestionServicesForm))]
[assembly: TypeForwardedTo(typeof(Lanlavik.Zenrolin.Support.GestionServicesModule))]
