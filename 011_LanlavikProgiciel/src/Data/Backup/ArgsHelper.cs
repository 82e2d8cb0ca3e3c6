using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Lanlavik.Data.Backup;
using Lanlavik.Data.Package;
using Lanlavik.Progiciel.Data.Backup;
using Lanlavik.Progiciel.Data.Domain;
using IData = Lanlavik.Data.Package;

namespace Lanlavik.Progiciel.Data.Backup
{
	/// <summary>
	/// Classe technique pour permettre de créer ou préparer un objet BackupDescription pour un backup domaine.
	/// </summary>
	public static class ArgsHelper
	{
		/// <summary>
		/// Identifiant du provider de la description de conteneur.
		/// </summary>
		internal const string IdRootProvider = "E423AF7C-FC2D-11d2-B126-00805FC73204";

		/// <summary>
		/// Identifiant du provider de la description de conteneur contenant un domaine.
		/// </summary>
		private const string IdDomainProvider = "A732D109-6216-4002-8123-10C1CA6703B9";

		/// <summary>
		/// Identifiant du BusinessInfo.
		/// </summary>
		public const string IdBusinessDomain = "3C9707B2-73F2-4E05-9990-CD8FCB526112";

		/// <summary>
		/// Création d'une description Root transmises aux providers
		/// </summary>
		/// <param name="args">Paramètres de création</param>
		public static void CreateDefaultDescription(GenerateArgs args)
		{
			if (args == null)
			{
				throw new ArgumentNullException("args", "The creation of a domain's description cann't be if wasn't given.");
			}

			// An existing BackupDescription is kept with its contents. Any other or null root is
			// replaced by an empty BackupDescription.
			args.ContainerRootDescription  = args.ContainerRootDescription as BackupDescription  ?? new BackupDescription();
			// Always set, even on a kept description. UpdateDescriptionForDomainBackup requires
			// this root to be a BackupDescription.
			args.ContainerRootDescription.IdProvider = new Guid(IdRootProvider);
		}

		/// <summary>
		/// Mise à jour de la descritpion root pour les généraliré applicatif.
		/// </summary>
		/// <param name="args">Paramètres de création</param>
		public static void UpdateDescriptionForDomainBackup(GenerateArgs args)
		{
			// With no filter, the application, client, domain and label fields are left as they
			// are.
			UpdateDescriptionForDomainBackup(args, null);
		}


		/// <summary>
		/// Mise à jour de la descritpion root pour les généraliré applicatif.
		/// </summary>
		/// <param name="args">Paramètres de création</param>
		/// <param name="domainFilter">Identifiant du domain</param>
		[SuppressMessage("Microsoft.Globalization", "CA1309:UseOrdinalStringComparison", MessageId = "System.String.Equals(System.String,System.StringComparison)")]
		public static void UpdateDescriptionForDomainBackup(GenerateArgs args, DomainFilter domainFilter)
		{
			if (args == null)
			{
				throw new ArgumentNullException("args", "The creation of a domain's description cann't be if wasn't given.");
			}

			// Checked before the cast, so a null root and a root of the wrong type raise different
			// exceptions.
			if (args.ContainerRootDescription == null)
			{
				throw new ArgumentException("The creation of a domain's description cann't be if the root description wasn't given.", "args");
			}

			var description = args.ContainerRootDescription as BackupDescription;

			if (description == null)
			{
				throw new PackageException("The root description would be BackupDescription's type.");
			}

			// Fields are copied only when a filter is given. Otherwise values set earlier on the
			// description are used, including IdDomain for the check below.
			if (domainFilter != null)
			{
				description.RadicalApplication = domainFilter.RadicalApplication;
				description.VersionApplication = domainFilter.VersionApplication;
				description.ClientIdentity = domainFilter.ClientIdentity;
				description.IdDomain = domainFilter.IdDomain;
				description.BaseLabel = domainFilter.DatasetLabel;
			}
			
			description.ContentType = BackupContentType.Domain;

			var found = false;
			foreach (ContainerDescription containerDescription in description.ContainerDescriptions)
			{
				// Guid.ToString yields lowercase hex, while the constant is written partly in
				// uppercase. The case-insensitive comparison is what lets them match.
				if (containerDescription.IdProvider.ToString().Equals(
					IdDomainProvider,
					StringComparison.InvariantCultureIgnoreCase))
				{
					found = true;
					break;
				}
			}

			// Adds no second domain container when one already exists. Also adds none when the
			// domain id is zero or negative. Calling the method twice therefore adds at most one.
			if (!found && description.IdDomain > 0)
			{
				// The description is handed to the container's constructor. The container is not
				// added to ContainerDescriptions in this method.
				var container = new ContainerDescription(new Guid(IdDomainProvider), description);
				container.AddBusinessInfo(
					new BusinessInfo(
						new Guid(IdBusinessDomain),
						"Domaine")
							{
								Value = description.IdDomain.ToString(CultureInfo.InvariantCulture)
							});
			}
		}

		/// <summary>
		/// Mise à jour de la descritpion root pour les généraliré applicatif.
		/// </summary>
		/// <param name="args">Paramètres de création</param>
		/// <param name="triggerType">Spécifie le motif de déclenchement de la sauvegarde.</param>
		public static void UpdateDescriptionForDomainBackup(this GenerateArgs args, BackupTriggerType triggerType)
		{
			UpdateDescriptionForDomainBackup(args, null, triggerType);
		}


		/// <summary>
		/// Mise à jour de la descritpion root pour les généraliré applicatif.
		/// </summary>
		/// <param name="args">Paramètres de création</param>
		/// <param name="domainFilter">Identifiant du domaine</param>
		/// <param name="triggerType">Spécifie le motif de déclenchement de la sauvegarde.</param>
		public static void UpdateDescriptionForDomainBackup(GenerateArgs args, DomainFilter domainFilter, BackupTriggerType triggerType)
		{
			// Runs every check first. The cast below cannot yield null, because that call throws
			// unless the root is a BackupDescription.
			UpdateDescriptionForDomainBackup(args, domainFilter);
			var description = (args.ContainerRootDescription as BackupDescription);
			// Set after the domain update, and set even when no filter is given.
			description.TriggerType = triggerType;
		}
	}
}
