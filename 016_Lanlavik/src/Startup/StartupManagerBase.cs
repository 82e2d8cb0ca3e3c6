/*
 * Abstract base for startup managers that reach an IServicesLocationProvider through object
 * descriptions. The constructor passes the supplied description to TranslateFor for the shared
 * static ServiceLocationProviderDescription, and the ServicesLocationProvider property resolves
 * that same description with InstanceFor. Subclasses call InitializeServicesLocation to run the
 * provider's InitializeServices, and they must implement Closing.
 */
using System.Diagnostics.CodeAnalysis;
using Lanlavik.ComponentModel;


namespace Lanlavik.Startup
{
	public abstract class StartupManagerBase : DescriptableObjectContextOwnerBase
	{
		#region Fields
		public static RefObjectDescription<IServicesLocationProvider> ServiceLocationProviderDescription = new RefObjectDescription<IServicesLocationProvider>();
		#endregion Fields

		#region Constructors
		/// <summary>
		/// Creates new <see cref="StartupManagerBase"/> instance.
		/// </summary>
		public StartupManagerBase(IObjectDescription servicesLocationProviderDescription)
		{
			TranslateFor(ServiceLocationProviderDescription, servicesLocationProviderDescription);
		}
		#endregion Constructors

		#region Properties

		/// <summary>
		/// Gets  or sets true if application is in debug mode else false.
		/// </summary>
		public bool IsDebugMode { get; set; }

		protected IServicesLocationProvider ServicesLocationProvider
		{
			get { return InstanceFor(ServiceLocationProviderDescription); }
		}

		#endregion Properties

		#region Methods

		public abstract void Closing();

		protected void InitializeServicesLocation()
		{
			ServicesLocationProvider.InitializeServices();
		}
		#endregion Methods
	}
}
