using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Progiciel.Configuration;
using Lanlavik.Progiciel.Data.Licence.CheckVolumes;

namespace Lanlavik.Progiciel.Data.About
{
	public class AboutInformation
	{
		public string ApplicationImageName
		{
			// ReSharper disable ConvertToAutoProperty
			get { return _applicationImageName; }
			// ReSharper restore ConvertToAutoProperty
			set { _applicationImageName = value; }
		}
		/// <summary>
		/// Default image name used when no caller sets one.
		/// </summary>
		private string _applicationImageName = "IconeCleMolette";

		/// <summary>
		/// Nom du produit algorithmique
		/// </summary>
		public string ApplicationShortTitle
		{
			// ReSharper disable ConvertToAutoProperty
			get { return _applicationShortTitle; }
			// ReSharper restore ConvertToAutoProperty
			set { _applicationShortTitle = value; }
		}
		private string _applicationShortTitle = string.Empty;

		public string ApplicationVersion { get; internal set; }

		/// <summary>
		/// An int here, while AboutFormatedInformation carries the revision as a string.
		/// </summary>
		public int ApplicationRevision { get; internal set; }

		public string UserLogOn
		{
			// ReSharper disable ConvertToAutoProperty
			get { return _userLogOn; }
			// ReSharper restore ConvertToAutoProperty
			set { _userLogOn = value; }
		}
		private string _userLogOn = string.Empty;
		
		/// <summary>
		/// Fonctionalités (Paies, Paysan, avance de Trésorerie)
		/// </summary>
		public Collection<string> Activities { get { return _activities; } }
		/// <summary>
		/// Informations affichées dans la partie "Fonctionalitée" 
		/// </summary>
		private readonly Collection<string> _activities = new Collection<string>();
		

		public Collection<string> Modules { get { return _modules; } }
		/// <summary>
		/// Informations affichées dans la partie "Fonctionalitée" de la borde; les modules présent dans le produit
		/// </summary>
		private readonly Collection<string> _modules = new Collection<string>();

		public Collection<string> Copyrights { get { return _copyrights; } }
		/// <summary>
		/// Informations affichées dans la partie "Copyright" de la borde
		/// </summary>
		private readonly Collection<string> _copyrights = new Collection<string>();

		/// <summary>
		/// Created once and read-only; callers fill it in place rather than replace it.
		/// </summary>
		public UsedVolumeCollection Volumetries { get { return _volumetries; } }
		/// <summary>
		/// Informations affichées dans la partie "Volumétrie"
		/// </summary>
		private readonly UsedVolumeCollection _volumetries = new UsedVolumeCollection();

		public Collection<ApplicationInformationElement> ApplicationAdditionalInformation { get { return _applicationAdditionalInformation; } }
		/// <summary>
		/// Informations affichées dans la partie "Votre Serveur"
		/// </summary>
		private readonly Collection<ApplicationInformationElement> _applicationAdditionalInformation = new Collection<ApplicationInformationElement>();

		/// <summary>
		/// The analyser warning is suppressed because the value comes from static command-line
		/// settings.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
		public bool IsDemoServicesUsed
		{
			// A missing UseDemoServices setting reads as false.
			get { return CommandLineParameters.Default.Test.UseDemoServices.GetValueOrDefault(); }
		}
	}
}
