using System;
using System.IO;
using System.Xml;

namespace Lanlavik.Progiciel.Deployment.Patch
{
	/// <summary>
	/// La couche en cours : celle dont le manifeste (LayerDescription.xml) est à côté de l'assemblage.
	/// </summary>
	public sealed partial class LayerDescription
	{
		/// <summary>
		/// Révision de la couche en cours (0 sans manifeste).
		/// </summary>
		public static int RevisionNumberForCurrentLayer
		{
			get
			{
				LayerDescription current = CurrentLayer;
				return current == null ? 0 : current.Revision;
			}
		}

		/// <summary>
		/// Dernière révision des services qui rompt la compatibilité, pour la couche en cours (0 sans manifeste).
		/// </summary>
		public static int GetLastCompatibilityBreakingServicesRevisionForCurrentLayer()
		{
			LayerDescription current = CurrentLayer;
			return current == null ? 0 : current.LastCompatibilityBreakingServicesRevision;
		}

		/// <summary>
		/// Identifiant du modèle de la couche en cours (vide sans manifeste).
		/// </summary>
		public static Guid GetModeleIdForCurrentLayer()
		{
			LayerDescription current = CurrentLayer;
			return current == null ? Guid.Empty : current.ModeleId;
		}

		private static LayerDescription CurrentLayer
		{
			get
			{
				string folder = Path.GetDirectoryName(typeof(LayerDescription).Assembly.Location) ?? string.Empty;
				return GetLayerDescriptionFromManifest(new FileInfo(Path.Combine(folder, PatchManifestName)));
			}
		}
	}

	/// <summary>
	/// Lecture d'un attribut du manifeste d'une couche.
	/// </summary>
	public static class LayerDescriptionHelper
	{
		/// <summary>
		/// Lit l'attribut de l'élément LayerDescription du manifeste ; false (valeur inchangée) quand le fichier manque ou
		/// que l'attribut ne répond pas à l'exigence.
		/// </summary>
		public static bool TryGetValueInManisfest<TType>(string manifestFile, string attributeName, ref TType value, AttributeRequirement attributeRequirement)
		{
			if (!File.Exists(manifestFile))
			{
				return false;
			}
			try
			{
				var xmlDoc = new XmlDocument();
				xmlDoc.XmlResolver = null;
				xmlDoc.Load(manifestFile);
				var current = xmlDoc.GetElementsByTagName("LayerDescription")[0] as XmlElement;
				if (current == null)
				{
					return false;
				}
				value = current.GetAttributeValue<TType>(attributeName, attributeRequirement);
				return true;
			}
			catch (XmlException)
			{
				return false;
			}
			catch (IOException)
			{
				return false;
			}
		}
	}
}
