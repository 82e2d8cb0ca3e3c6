using System;
using System.Configuration;
using System.IO;
using System.Security.Cryptography;
using System.Security.Permissions;
using System.Xml;

namespace Lanlavik.Configuration
{
   /// <summary>
   /// Fournisseur des paramètres d'installation.
   /// </summary>
   public class SetupProvider : ParameterProviderBase
   {
       /// <summary>
       /// Every property read and write is delegated to this provider, which is bound to the file
       /// name resolved when the instance is created; later changes to DefaultConfigFileName do not
       /// affect an existing instance.
       /// </summary>
       private ParameterProviderBase _innerProvider = new ParameterConfigFileProvider(SetupConfigFileName, false);

       #region statics

       public SetupProvider()
       {
       }

       private static String _defaultConfigFileName = "Parameter.Setup.Config";

       /// <summary>
       /// Retourne ou définit le nom par défaut du fichier de configuration.
       /// </summary>
       public static String DefaultConfigFileName
       {
           get { return _defaultConfigFileName; }
           set { _defaultConfigFileName = value; }
       }

       /// <summary>
       /// Retourne le nom absolu du fichier de configuration de l'application client.
       /// </summary>
       public static String SetupConfigFileName
       {
           get
           {
               // A "Dev." prefixed copy in the same directory takes precedence over the regular
               // file, so a developer can override settings without touching the shipped file.
               String developConfigFileName = "Dev." + DefaultConfigFileName;

               // The check happens on every read of this property, so adding or removing the
               // developer copy changes which file later providers use.
               if (File.Exists(Path.Combine(SetupInformations.SetupConfigDirectory, developConfigFileName)))
               {
                   return Path.Combine(SetupInformations.SetupConfigDirectory, developConfigFileName);
               }
               else
               {
                   return Path.Combine(SetupInformations.SetupConfigDirectory, DefaultConfigFileName);
               }
           }
       }
       #endregion

       #region Implements SettingsProvider
       public override SettingsPropertyValueCollection GetPropertyValues(SettingsContext context, SettingsPropertyCollection collection)
       {
           return _innerProvider.GetPropertyValues(context, collection);
       }

       public override void SetPropertyValues(SettingsContext context, SettingsPropertyValueCollection collection)
       {
           _innerProvider.SetPropertyValues(context, collection);
       }

       /// <summary>
       /// Previous versions, reset and upgrade are not supported; callers get
       /// NotImplementedException.
       /// </summary>
       [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
       public override SettingsPropertyValue GetPreviousVersion(SettingsContext context, SettingsProperty property)
       {
           throw new NotImplementedException();
       }

       [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
       public override void Reset(SettingsContext context)
       {
           throw new NotImplementedException();
       }

       [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
       public override void Upgrade(SettingsContext context, SettingsPropertyCollection properties)
       {
           throw new NotImplementedException();
       }
       #endregion
   }

   /// <summary>
   /// Structure interne utilisée pour conserver les valeurs de configuration.
   /// </summary>
   internal struct StoredSetting
   {
       #region Variables locales

       /// <summary>
       /// Holds how a setting is serialized together with its raw XML node.
       /// </summary>
       internal SettingsSerializeAs SerializeAs;
       internal XmlNode Value;
       #endregion

       #region constructors

       /// <summary>
       /// Constructeur de la stucture
       /// </summary>
       /// <param name="serializeAs"></param>
       /// <param name="value"></param>
       internal StoredSetting(SettingsSerializeAs serializeAs, XmlNode value)
       {
           SerializeAs = serializeAs;
           Value = value;
       }
       #endregion
   }

   /// <summary>
   /// Utilitaire pour éviter les problèmes d'encodage lors
   ///  de l'utilisation de variables xml.
   /// </summary>
   internal class XmlEscaper
   {
       #region Variables locales

       /// <summary>
       /// A single detached element is reused for every call, so one instance should not be shared
       /// across threads.
       /// </summary>
       private XmlDocument doc = new XmlDocument();
       private XmlElement temp;
       #endregion

       #region contructor

       /// <summary>
       /// Constructeur de la classe
       /// </summary>
       internal XmlEscaper()
       {
           temp = doc.CreateElement("temp");
       }
       #endregion

       #region Fonctions publiques

       /// <summary>
       /// Précise si la chaine est utilisable en xml.
       /// </summary>
       /// <param name="xmlString"></param>
       /// <returns></returns>
       internal string Escape(string xmlString)
       {
           // Null and empty strings are returned unchanged rather than passed through the XML
           // element.
           if (String.IsNullOrEmpty(xmlString))
           {
               return xmlString;
           }
           // Assigning InnerText and reading InnerXml turns markup characters into entities, for
           // example "a<b" becomes "a&lt;b".
           temp.InnerText = xmlString;
           return temp.InnerXml;
       }

       /// <summary>
       /// Enlève les caractères non utilisables
       /// </summary>
       /// <param name="escapedString"></param>
       /// <returns></returns>
       internal string Unescape(string escapedString)
       {
           if (String.IsNullOrEmpty(escapedString))
           {
               return escapedString;
           }
           // Parses the text as XML content, so malformed markup throws an XmlException.
           temp.InnerXml = escapedString;
           return temp.InnerText;
       }
       #endregion
   }
}
