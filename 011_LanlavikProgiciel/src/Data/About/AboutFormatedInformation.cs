using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Lanlavik.Progiciel.Data.About
{
	/// <summary>
	/// Fournit un ensemble d'informations pré-formatées pour le dialog d'About
	/// </summary>
	[DataContract]
	public class AboutFormatedInformation
	{
		/// <summary>
		/// DataContractSerializer does not run constructors, so a deserialized instance gets its
		/// two collections only from the serialized data.
		/// </summary>
		public AboutFormatedInformation(string applicationShortTitle)
		{
			_applicationShortTitle = applicationShortTitle;
			_applicationAdditionalInformation = new Collection<ApplicationInformationElement>();
			_copyrights = new Collection<string>();
		}

		/// <summary>
		/// Nom du produit algorithmique
		/// </summary>
		[DataMember]
		public string ApplicationShortTitle
		{
			// ReSharper disable ConvertToAutoProperty
			get { return _applicationShortTitle; }
			// ReSharper restore ConvertToAutoProperty
			set { _applicationShortTitle = value; }
		}
		private string _applicationShortTitle = string.Empty;

		[DataMember]
		public string WindowTitle { get; internal set; }

		[DataMember]
		public string ApplicationTitle { get; internal set; }

		[DataMember]
		public string ApplicationVersion { get; internal set; }

		[DataMember]
		public string ApplicationRevision { get; internal set; }

		[DataMember]
		public string UserLogOn { get; internal set; }

		public IEnumerable<ApplicationInformationElement> ApplicationAdditionalInformation { get { return _applicationAdditionalInformation; } }
		/// <summary>
		/// Informations complémentaires sur l'application
		/// </summary>
		[DataMember(Name = "AdditionalInformations")]
		private  Collection<ApplicationInformationElement> _applicationAdditionalInformation;

		public Collection<string> Copyrights { get { return _copyrights; } }
		/// <summary>
		/// Informations affichées dans la partie "Copyright" de la borde
		/// </summary>
		[DataMember(Name = "Copyrights")]
		private Collection<string> _copyrights;

		public void AddApplicationInformationElement(ApplicationInformationElement applicationInformationElement)
		{
			// Null elements and elements whose Info is null or empty are dropped silently; Label
			// is not checked, and duplicates are kept.
			if (applicationInformationElement != null && !string.IsNullOrEmpty(applicationInformationElement.Info))
			{
				_applicationAdditionalInformation.Add(applicationInformationElement);
			}
		}

		public void AddCopyright(string  value)
		{
			if (!string.IsNullOrEmpty(value))
			{
				_copyrights.Add(value);
			}
		}
	}
}
