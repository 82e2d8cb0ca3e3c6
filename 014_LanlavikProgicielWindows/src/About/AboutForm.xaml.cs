/*
 * Backs the About window: the constructor gathers application information once into two instance
 * objects, and the XAML bindings then read properties that either come from those objects or
 * format localized resource strings with values read from the installed licence in the current
 * client context on every access. Instance properties depend on the constructor having run, while
 * the static ones depend only on ClientContext.Current being set. Most licence-based properties
 * dereference the context without null checks. Volumetries is the exception: it returns null when
 * the context or licence is missing, and VolumeControlVisibility turns that null into a hidden
 * volume control.
 */
using Lanlavik.Data;
using Lanlavik.Progiciel.Data.About;
using Lanlavik.Progiciel.Data.Licence;
using Lanlavik.Progiciel.Data.Licence.CheckVolumes;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Windows;
using System;
using System.CodeDom.Compiler;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using System.Windows.Media;

namespace Lanlavik.Progiciel.Windows.About
{
	/// <summary>
	/// Comportements de la fenêtre "A propos".
	/// </summary>
	public partial class AboutForm : UIFormBase
	{
		#region Propriétés

		/// <summary>
		/// Informations à partir du service + client context.
		/// </summary>
        AboutInformation AboutInfoSup { get; set; }

        /// <summary>
        /// Informations au formatées.
        /// </summary>
        AboutFormatedInformation AboutFormatedInfoSup { get; set; }

        /// <summary>
        /// Cache for UsedServicesLabel; null until the label is first read, then reused for the
        /// life of the form.
        /// </summary>
        string _usedServicesLabel;
        /// <summary>
        /// Titre de la fenêtre.
        /// </summary>
        public string WindowTitle
        {
            // Reads the formatted object built in the constructor; reading it before that
            // assignment would dereference null.
            get { return AboutFormatedInfoSup.WindowTitle; }
        }

        /// <summary>
        /// Image de l'application.
        /// </summary>
        public ImageSource ApplicationImage
        {
            get
            {
                // The image is resolved on each read by looking up the resource key named in the
                // application information, then cast to ImageSource.
                return (ImageSource)Lanlavik.Progiciel.Windows.Application.Current.FindResource(AboutInfoSup.ApplicationImageName);
            }
        }

        /// <summary>
        /// Titre de l'application.
        /// </summary>
        public string Application
        {
            get { return AboutFormatedInfoSup.ApplicationTitle; }
        }

        /// <summary>
        /// Version de l'application.
        /// </summary>
        public static string Version
        {
            get { return AboutInformationRules.FormatedVersion; }
        }
        public  static Visibility RevisionVisibility 
        {
            get 
            {
                 // A null or empty formatted revision collapses the revision row, so it takes no
                 // layout space.
                 if (String.IsNullOrEmpty(Revision))
                     return Visibility.Collapsed;
                return Visibility.Visible;             
            }
        }
        public static string Revision
        {
            get { return AboutInformationRules.FormatedRevision; }
            
        }

        /// <summary>
        /// Utilisateur.
        /// </summary>
        public string User
        {
            get { return AboutInformationRules.FormatUser(AboutInfoSup.UserLogOn); }
        }

        public static string LicenseGroupBoxHeader
        {
            get
            {
                // The default header is replaced by the internal-licence header when the installed
                // licence is a provider licence.
                string header = FrameworkResources.Instance.GetString("About.AboutForm.LicenseHeader");
                if (ClientContext.Current.InstalledLicence.IsProviderLicence)
                    header = FrameworkResources.Instance.GetString("About.AboutForm.InternalLicenseHeader");

                return header;
            }
        }

        public static string LicenseNumber
        {
            get { return String.Format(CultureInfo.CurrentCulture, FrameworkResources.Instance.GetString("About.AboutForm.LicenceNumberLabel"), ClientContext.Current.InstalledLicence.LicenceId); }
        }

        public static string UserCode
        {
            get { return String.Format(CultureInfo.CurrentCulture, FrameworkResources.Instance.GetString("About.AboutForm.AttributedToLabel"), ClientContext.Current.InstalledLicence.ClientId); }
        }

        public static string Country
        {
            get
            {
                string country = FindCountry();
                return String.Format(CultureInfo.CurrentCulture, FrameworkResources.Instance.GetString("About.AboutForm.CountryNameLabel"), country);
            }
        }

        /// <summary>
        /// Builds a culture name from the licence language and country and returns the country part
        /// of that culture's native name. For example, language fr and country FR give fr-FR, whose
        /// native name "français (France)" reduces to France. When the language is empty, the
        /// country value alone is passed to CreateSpecificCulture.
        /// </summary>
        internal static string FindCountry()
        {
            string country = ClientContext.Current.InstalledLicence.Country;
            string language = ClientContext.Current.InstalledLicence.Language;
            if (!string.IsNullOrEmpty(language))
            {
                country = language + "-" + country;
            }
            CultureInfo c = CultureInfo.CreateSpecificCulture(country);

            country = c.NativeName;
            // Keeps only the text between the first opening and first closing parenthesis; a name
            // without parentheses is returned whole.
            if (country.Contains("("))
            {
                int first = country.IndexOf("(", StringComparison.OrdinalIgnoreCase);
                int last = country.IndexOf(")", StringComparison.OrdinalIgnoreCase);
                country = country.Substring(first + 1, last - first - 1);
                // When the parenthesized part lists several items, only the text before the first
                // comma is kept, so "A, B" becomes "A".
                if (country.Contains(","))
                {
                    int firstEnd = country.IndexOf(",", StringComparison.OrdinalIgnoreCase);
                    country = country.Substring(0, firstEnd);
                }

            }
            return country;
        }

        public static string Domain
        {
            get
            {
                string domainName = ClientContext.Current.InstalledLicence.Domain.Name;
                // Demo licences get the demo suffix appended to the domain name before it is
                // formatted alongside the domain id.
                if (ClientContext.Current.InstalledLicence.IsDemo)
                    domainName += FrameworkResources.Instance.GetString("About.AboutForm.DemoLabel");
                return String.Format(CultureInfo.CurrentCulture, FrameworkResources.Instance.GetString("About.AboutForm.DomainLabel"), ClientContext.Current.InstalledLicence.Domain.Id, domainName);
            }
        }

        public static string SolutionType
        {
            get
            {
                // The client kind enum value is turned into its localized display name before
                // formatting.
                string solutionName = EnumHelper.GetResourceString(ClientContext.Current.InstalledLicence.ClientKind);
                return String.Format(CultureInfo.CurrentCulture, FrameworkResources.Instance.GetString("About.AboutForm.SolutionTypeLabel"), solutionName);
            }
        }

        /// <summary>
        /// Liste des activités enregistrées dans le document de démarrage Automate.
        /// </summary>
        public Collection<string> Activities
        {
            get { return AboutInfoSup.Activities; }
        }

        /// <summary>
        /// Liste des modules installés dans le document de démarrage Automate.
        /// </summary>
        public Collection<string> Modules
        {
            get { return AboutInfoSup.Modules; }
        }

        /// <summary>
        /// Liste des éléments du copyright.
        /// </summary>
        public Collection<string> Copyright
        {
            get { return AboutInfoSup.Copyrights; }
        }

        public static UsedVolumeCollection Volumetries
        {
            get
            {
                // Recomputed on every read. Serialized used-volume data takes precedence; without
                // it, the licence's volume list is copied through CheckUsedVolumesCore.
                if (ClientContext.Current != null && ClientContext.Current.InstalledLicence != null)
                {
                    if (ClientContext.Current.InstalledLicence.UsedVolumesData != null)
                    {
                        UsedVolumesData data = UsedVolumesDataContainer.Read(ClientContext.Current.InstalledLicence.UsedVolumesData);
                        return data.UsedVolumes;
                    }
                    else
                        return CheckUsedVolumesCore.CopyVolumes(ClientContext.Current.InstalledLicence.Volumes);
                }

                return null;
            }
        }

        public static Visibility VolumeControlVisibility
        {
            get
            {
                // Reads Volumetries again, so the data is deserialized or copied a second time;
                // Hidden keeps the control's layout space while not showing it.
                if (Volumetries == null)
                {
                    return Visibility.Hidden;
                }
                else return Visibility.Visible;
            }
        }

        /// <summary>
        /// Informations additionnelles sur l'application.
        /// </summary>
        public Collection<ApplicationInformationElement> ApplicationAdditionalInformation
        {
            get { return AboutInfoSup.ApplicationAdditionalInformation; }
        }

        public bool IsDemoServicesUsed
        {
            get { return AboutInfoSup.IsDemoServicesUsed; }
        }

        public string UsedServicesLabel
        {
            get
            {
                // Built once per form: the used-servers template is filled with either the demo or
                // the production wording, depending on IsDemoServicesUsed.
                if (_usedServicesLabel == null)
                {
                    string label = FrameworkResources.Instance.GetString("About.AboutForm.UsedServersLabel");
                    if (IsDemoServicesUsed)
                        label = String.Format(CultureInfo.CurrentCulture, label, FrameworkResources.Instance.GetString("About.AboutForm.UsedServersDemo"));
                    else
                        label = String.Format(CultureInfo.CurrentCulture, label, FrameworkResources.Instance.GetString("About.AboutForm.UsedServersProduction"), CultureInfo.InvariantCulture);

                    _usedServicesLabel = label;
                }

                return _usedServicesLabel;
            }
        }

        public static string DataSetLabel
        {
            get { return String.Format(CultureInfo.CurrentCulture, FrameworkResources.Instance.GetString("About.AboutForm.DataSetLabel"), ClientContext.Current.DataSetLabel); }
        }

        public static bool IsDataSetLabelFilled
        {
            // True only when the context holds a non-empty data set label.
            get { return !string.IsNullOrEmpty(ClientContext.Current.DataSetLabel); }
        }

        public static string IsSecondaryLicence
        {
            get
            {
                // The primary and secondary cases use different templates; both also receive the
                // flag as a culture-formatted boolean string.
                if (ClientContext.Current.InstalledLicence.IsSecondaryLicence)
                    return String.Format(CultureInfo.CurrentCulture, FrameworkResources.Instance.GetString("About.AboutForm.SecondaryLicence"), ClientContext.Current.InstalledLicence.IsSecondaryLicence.ToString(CultureInfo.CurrentCulture));
                return String.Format(CultureInfo.CurrentCulture, FrameworkResources.Instance.GetString("About.AboutForm.PrimaryLicence"), ClientContext.Current.InstalledLicence.IsSecondaryLicence.ToString(CultureInfo.CurrentCulture));
            }
        }

        public static string LicenceExpirationDate
        {
            get
            {
                // A missing expiration date still produces the label, with an empty string in
                // place of the short date.
                if (ClientContext.Current.InstalledLicence.ExpirationDate != null)
                {
                    DateTime date = ClientContext.Current.InstalledLicence.ExpirationDate.Value;
                    return String.Format(CultureInfo.CurrentCulture, FrameworkResources.Instance.GetString("About.AboutForm.LicenceExpirationDate"), date.ToShortDateString());
                }
                else
                    return String.Format(CultureInfo.CurrentCulture, FrameworkResources.Instance.GetString("About.AboutForm.LicenceExpirationDate"), "");
            }
        }


        #endregion

        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public AboutForm()
        {
            // Order matters: the information object must be filled before its short title seeds
            // the formatted information, which the rules then complete.
            AboutInformation info = new AboutInformation();
            Lanlavik.Progiciel.Windows.Application.Current.GetApplicationInformation(info);
            AboutInfoSup = info;
            AboutFormatedInfoSup = new AboutFormatedInformation(AboutInfoSup.ApplicationShortTitle);
            AboutInformationRules.UpdateFormatedInformations(AboutFormatedInfoSup);

            // Falls back to the formatted version from the rules when formatting left the
            // application version empty.
            if (string.IsNullOrEmpty(AboutFormatedInfoSup.ApplicationVersion))
                AboutFormatedInfoSup.ApplicationVersion = AboutInformationRules.FormatedVersion;

            // Runs last so that the bindings created by the XAML read the already populated
            // AboutInfoSup and AboutFormatedInfoSup.
            InitializeComponent();
        }
	}
}
