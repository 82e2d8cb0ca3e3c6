using System;
using System.IO;
using System.Xml;
using System.Text;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Lanlavik.Progiciel;

namespace Lanlavik.Progiciel.Web.Data.RalsaVio
{
    #region Schéma
    /*<MessageFrameWorkInfos>
    <Versions min="1.0.0.0" max="1.0.0.0" />
    <CustomerId Version="CodeGisa" Value="0001" />
    <SilentMsg Value="true|false" />
    <MsgConvergence Value="true|false" />
    <Content Value="Texte du content" />
    <ImportantMsg Value="true|false" />
    <DisplayContext Value="0|1|2" />
    <ListOS>
        <OS Win32Platform="1" Win32MajorVersion="4" Win32MinorVersion="0" />
        <OS Win32Platform="2" Win32MajorVersion="4" Win32MinorVersion="0" />
        <OS Win32Platform="2" Win32MajorVersion="5" Win32MinorVersion="0" />
        <OS Win32Platform="2" Win32MajorVersion="5" Win32MinorVersion="1" />
        <OS Win32Platform="2" Win32MajorVersion="5" Win32MinorVersion="2" />
        <OS Win32Platform="2" Win32MajorVersion="6" Win32MinorVersion="0" />
        <OS Win32Platform="2" Win32MajorVersion="6" Win32MinorVersion="1" />
    </ListOS>
    </MessageFrameWorkInfos>*/
    #endregion

    /// <summary>
    /// Action permettant de transmettre une InfoAction au poste de travail permettant de savoir ce que l'on doit faire du message ainsi que des caractéristiques pour le contrôle de celui-ci.
    /// Le message doit avoir le format d'alias suivant ".IinfoFl" dans le xml.
    /// </summary>
    public class MessageFrameworkInfos
    {
        #region Fields

        /// <summary>
        /// Correspond à la directive que l'on va entrer dans l'action.<br/>
        /// Version de la structure du xml( Version 1).
        /// </summary>
        internal const string VERSION_SCHEMA_XML_1 = "http://schemas.lanlavik.example/IW/MessageFrameWorkInfos/2007/06";

        /// <summary>
        /// Correspond à la directive que l'on va entrer dans l'action.<br/>
        /// Version de la structure du XML avec virgule flottantes (Version 2).
        /// </summary>
        internal const string VERSION_SCHEMA_XML_2 = "http://schemas.lanlavik.example/IW/MessageFrameWorkInfos/2008/20";

        /// <summary>
        /// Correspond à la directive que l'on va entrer dans l'action.<br/>
        /// Version de la structure du xml 3, prise en compte des messages en périmétrie .net 4.0 (version 3).
        /// </summary>
        internal const string VERSION_SCHEMA_XML_3 = "http://schemas.lanlavik.example/IW/MessageFrameWorkInfos/2014/03";

        #region nom element xml
        private const string ELT_MSG_FRAMEWORKINFOS = "MessageFrameWorkInfos";

        private const string ELT_PRODUCT_VERSIONS = "Versions";

        private const string ATTRIB_VERSION_MIN = "min";

        private const string ATTRIB_VERSION_MAX = "max";

        private const string ELT_LISTOS = "ListOS";

        private const string ELT_OS = "OS";

        private const string ATTRIB_OS_WIN32PLATFORM = "Win32Platform";

        private const string ATTRIB_OS_WIN32MAJORVERSION = "Win32MajorVersion";

        private const string ATTRIB_OS_WIN32MINORVERSION = "Win32MinorVersion";

        private const string ELT_CUSTOMERID = "CustomerId";

        private const string ATTRIB_CUSTOMERID_VERSION = "Version";

        private const string ATTRIB_VALUE = "Value";

        private const string ELT_SILENTMSG = "SilentMsg";

        private const string ELT_MSG_CONVERGENCE = "MsgConvergence";

        private const string ELT_CONTENT = "Content";

        private const string ELT_IMPORTANT_MSG = "ImportantMsg";

        private const string ELT_DISPLAY_CONTEXT = "DisplayContext";

        private const string ELT_MIN_WINDOWS_VERSION = "MinWindowsVersion";

        private const string ELT_MAX_WINDOWS_VERSION = "MaxWindowsVersion";

        private const string ELT_PLATFORM = "Platform";

        #endregion

        /// <summary>
        /// Defaults of 0.0.0 are written as "0.0.0" when never set.
        /// </summary>
        private Version _versionMin = new Version(0, 0, 0);

        private Version _versionMax = new Version(0, 0, 0);

        private List<Platform> _listeOS = new List<Platform>();

        private string _codeGisa = string.Empty;
        private bool _silentMessage = false;
        private string _content = string.Empty;
        private bool _importantMessage = false;
        private bool _isMsgConvergence = false;
        private int _displayContext = 0;
        /// <summary>
        /// "-1" is the value written when no Windows bound has been set.
        /// </summary>
        private string _minWindowsVersion = "-1";
        private string _maxWindowsVersion = "-1";

        private int _platform;

        #endregion

        #region Accesseurs / Mutateurs

        /// <summary>
        /// Obtient ou définit la version minimum du produit (ie 2.1.1.5)<br/>
        /// Pouvant ouvrir le message qui initialise cette valeur.
        /// </summary>
        public Version VersionMin
        {
            get { return this._versionMin; }
            set { this._versionMin = value; }
        }

        /// <summary>
        /// Obtient ou définit la version maximum du produit (ie 2.2.2.5)<br/>
        /// Pouvant ouvrir le message qui initialise cette valeur.
        /// </summary>
        public Version VersionMax
        {
            get { return this._versionMax; }
            set { this._versionMax = value; }
        }

        /// <summary>
        /// Obtient ou définit les systèmes sur lequels l'application doit fonctionner<br/>
        /// Lancer le message sur des plateformes du type <see cref="Platform" />
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        public List<Platform> ListeOS
        {
            // Read only: callers fill the list in place; LoadWithXml clears it only when a ListOS
            // element is present.
            get { return this._listeOS; }
        }

        /// <summary>
        /// Obtient ou définit le code gisa désirant recevoir ce type de messages.<br/>
        /// Si pas renseigné le message sera fonctionnel sur toutes les cibles.
        /// </summary>
        public string CodeGisa
        {
            get { return this._codeGisa; }
            set { this._codeGisa = value; }
        }

        /// <summary>
        /// Obtient ou définit le message silencieux.<br/>
        /// Le message sera activé sans afficher de message à l'utilisateur si réussit il n'y a pas de confirmation.
        /// </summary>
        public bool SilentMessage
        {
            get { return this._silentMessage; }
            set { this._silentMessage = value; }
        }

        /// <summary>
        /// Obtient ou définit si on affiche les scripts Javascript pour le webbrowser inclus dans les messages HTML.
        /// </summary>
        public bool IsMsgConvergence
        {
            get { return this._isMsgConvergence; }
            set { this._isMsgConvergence = value; }
        }

        /// <summary>
        /// Obtient ou définit le contenu du message affiché à chaque revoyement du message dans l'observateur d'évènements.
        /// </summary>
        public string Content
        {
            get { return this._content; }
            set { this._content = value; }
        }

        /// <summary>
        /// Obtient ou définit le message important.<br/>
        /// Le message seras affiché là ou il est envoyé.<br/>
        /// Par exemple :<br/>
        /// + Dans l'événementiel ouvrira l'infoPanel.<br/>
        /// + Dans l'observateur d'évènements, ouvrira une nouvelle fenêtre RalsaVio.
        /// </summary>
        public bool ImportantMessage
        {
            get { return this._importantMessage; }
            set { this._importantMessage = value; }
        }

        /// <summary>
        /// Obtient ou définit le contexte d'affichage du message.<br/>
        /// Valeurs autorisées : 0 <see cref="DisplayContext.PlateformDisplay"/>, 1 <see cref="DisplayContext.MessageListDisplay"/> ou 2 <see cref="DisplayContext.PreferenceFormDisplay"/>
        /// </summary>
        public int DisplayContext
        {
            get { return this._displayContext; }
            set { this._displayContext = value; }
        }

        /// <summary>
        /// Obtient ou définit le OS minimum.<br/>
        /// Le message n'apparaîtra pas en dessous de la version de windows rentrée ici.
        /// </summary>
        public string MinWindowsVersion
        {
            get { return this._minWindowsVersion; }
            set { this._minWindowsVersion = value; }
        }

        /// <summary>
        /// Obtient ou définit le OS maximum.<br/>
        /// Le message n'apparaîtra pas au dessus de la version de windows rentrée ici.
        /// </summary>
        public string MaxWindowsVersion
        {
            get { return this._maxWindowsVersion; }
            set { this._maxWindowsVersion = value; }
        }

        /// <summary>
        /// Obtient ou définit la plateforme sur laquelle on envoie nos messages
        /// (par exemple Isapost).
        /// </summary>
        public int Platform
        {
            get { return this._platform; }
            set { this._platform = value; }
        }

        #endregion

        #region Constructeurs

        /// <summary>
        /// Constructeur par défaut de la classe <see cref="MessageFrameworkInfos"/> .
        /// </summary>
        public MessageFrameworkInfos()
        {
        }
        #endregion

        #region Méthodes

        /// <summary>
        /// Sauvegarde la structure (<see cref="MessageFrameworkInfos"/>) pour être transformée en XML selon le schéma.<br/>
        /// Modèle :
        /// <![CDATA[
        ///       <MessageFrameWorkInfos>
        ///           <Versions min="1.0.0.0" max="1.0.0.0" />
        ///           <CustomerId Version="CodeGisa" Value="0001" />
        ///           <SilentMsg Value="true|false" />
        ///           <MsgConvergence Value="true|false" />
        ///           <Content Value="Texte du content" />
        ///           <ImportantMsg Value="true|false" />
        ///           <DisplayContext Value="0|1|2" />
        ///              <ListOS>
        ///                  <OS Win32Platform="1" Win32MajorVersion="4" Win32MinorVersion="0" />
        ///                  <OS Win32Platform="2" Win32MajorVersion="4" Win32MinorVersion="0" />
        ///                  <OS Win32Platform="2" Win32MajorVersion="5" Win32MinorVersion="0" />
        ///                  <OS Win32Platform="2" Win32MajorVersion="5" Win32MinorVersion="1" />
        ///                  <OS Win32Platform="2" Win32MajorVersion="5" Win32MinorVersion="2" />
        ///                  <OS Win32Platform="2" Win32MajorVersion="6" Win32MinorVersion="0" />
        ///                  <OS Win32Platform="2" Win32MajorVersion="6" Win32MinorVersion="1" />
        ///               </ListOS>
        ///       </MessageFrameWorkInfos>
        /// ]]>
        /// </summary>
        /// <returns>La chaîne XML résultante.</returns>
        public string SaveAsXml()
        {
            StringBuilder strXml = new StringBuilder();

            XmlWriterSettings xws = new XmlWriterSettings();
            // The writer targets a StringBuilder, so the output stays a UTF-16 string; this
            // Encoding setting does not change the returned text.
            xws.Encoding = Encoding.UTF8;
            xws.OmitXmlDeclaration = true;

            XmlWriter xw = XmlWriter.Create(strXml, xws);

            try
            {
                // Racine..
                xw.WriteStartElement(ELT_MSG_FRAMEWORKINFOS);
                // Always writes the newest schema, even though LoadWithXml also accepts the two
                // older ones.
                xw.WriteAttributeString("xmlns", "iwea", null, VERSION_SCHEMA_XML_3);

                // Les versions min & Max
                xw.WriteStartElement(ELT_PRODUCT_VERSIONS);
                xw.WriteAttributeString(ATTRIB_VERSION_MIN, VersionMin.ToString());
                xw.WriteAttributeString(ATTRIB_VERSION_MAX, VersionMax.ToString());
                xw.WriteEndElement();

                #region Liste des OS
                // ListOS is skipped when empty, so an empty list and an absent one look the same
                // on reading.
                if (ListeOS.Count > 0)
                {
                    xw.WriteStartElement(ELT_LISTOS);
                    foreach (Platform os in ListeOS)
                    {
                        xw.WriteStartElement(ELT_OS);

                        xw.WriteAttributeString(ATTRIB_OS_WIN32PLATFORM, os.Win32Platform.ToString(CultureInfo.InvariantCulture));
                        xw.WriteAttributeString(ATTRIB_OS_WIN32MAJORVERSION, os.Win32MajorVersion.ToString(CultureInfo.InvariantCulture));
                        xw.WriteAttributeString(ATTRIB_OS_WIN32MINORVERSION, os.Win32MinorVersion.ToString(CultureInfo.InvariantCulture));
                        xw.WriteEndElement();
                    }
                    xw.WriteEndElement();
                }
                #endregion

                #region CODE GISA
                // GISA
                xw.WriteStartElement(ELT_CUSTOMERID);
                xw.WriteAttributeString(ATTRIB_CUSTOMERID_VERSION, "CodeGisa");
                // A null CodeGisa makes WriteAttributeString write an empty value.
                xw.WriteAttributeString(ATTRIB_VALUE, CodeGisa);
                xw.WriteEndElement();
                #endregion

                #region Message Silencieux
                xw.WriteStartElement(ELT_SILENTMSG);
                // bool.ToString yields "True" or "False", matching the bool.TrueString comparison
                // used when reading.
                xw.WriteAttributeString(ATTRIB_VALUE, SilentMessage.ToString());
                xw.WriteEndElement();
                #endregion

                #region Message de convergence (ie afficher script javascript pour webb browser)
                xw.WriteStartElement(ELT_MSG_CONVERGENCE);
                xw.WriteAttributeString(ATTRIB_VALUE, IsMsgConvergence.ToString());
                xw.WriteEndElement();
                #endregion

                #region le message
                xw.WriteStartElement(ELT_CONTENT);
                xw.WriteAttributeString(ATTRIB_VALUE, Content);
                xw.WriteEndElement();
                #endregion

                #region Message Important
                xw.WriteStartElement(ELT_IMPORTANT_MSG);
                xw.WriteAttributeString(ATTRIB_VALUE, ImportantMessage.ToString());
                xw.WriteEndElement();
                #endregion

                #region Context d'affichage
                xw.WriteStartElement(ELT_DISPLAY_CONTEXT);
                xw.WriteAttributeString(ATTRIB_VALUE, DisplayContext.ToString(CultureInfo.InvariantCulture));
                xw.WriteEndElement();
                #endregion

                #region Filtrage par OS

                #region Version du systeme Minimum
                xw.WriteStartElement(ELT_MIN_WINDOWS_VERSION);
                xw.WriteAttributeString(ATTRIB_VALUE, MinWindowsVersion.ToString());
                xw.WriteEndElement();
                #endregion

                #region Version du systeme Maximum
                xw.WriteStartElement(ELT_MAX_WINDOWS_VERSION);
                xw.WriteAttributeString(ATTRIB_VALUE, MaxWindowsVersion.ToString());
                xw.WriteEndElement();
                #endregion

                #endregion

                #region Plateforme

                xw.WriteStartElement(ELT_PLATFORM);
                xw.WriteAttributeString(ATTRIB_VALUE, this.Platform.ToString(System.Globalization.CultureInfo.InvariantCulture));
                xw.WriteEndElement();

                #endregion

                // racine
                xw.WriteEndElement();

            }
            finally
            {
                // Close also flushes, so the builder is complete only after this point.
                xw.Close();
            }

            return strXml.ToString();
        }

        /// <summary>
        /// Charger une structure <see cref="MessageFrameworkInfos"/> en rapport avec ce que l'on lit dans le schéma xml
        /// </summary>
        /// <param name="fluxXml">flux Xml à charger</param>
        public void LoadWithXml(string fluxXml)
        {
            XmlReader reader;

            reader = XmlReader.Create(new StringReader(fluxXml));

            // récupération du schéma : 
            string xmlSchema = "";
            while (reader.Read())
            {

                if (reader.NodeType == XmlNodeType.Element && string.Equals(reader.Name.ToString(), ELT_MSG_FRAMEWORKINFOS, StringComparison.Ordinal))
                {
                    // The schema is the root's first attribute; XML without the root element
                    // leaves it empty and falls through to the NotSupportedException below.
                    xmlSchema = reader.GetAttribute(0);
                    break;
                }
            }
            // re-création du reader enfin d'être sur le premier element du XML : 
            reader = XmlReader.Create(new StringReader(fluxXml));

            // Version du schema
            if (string.Equals(xmlSchema, VERSION_SCHEMA_XML_1, StringComparison.Ordinal) || string.Equals(xmlSchema, VERSION_SCHEMA_XML_2, StringComparison.Ordinal) || string.Equals(xmlSchema, VERSION_SCHEMA_XML_3, StringComparison.Ordinal)) // Vérification de la version du shema.
            {
                string currentElementName = "";

                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        currentElementName = reader.Name.ToString();

                        #region Schema de la norme 1.0.0.0
                        if (string.Equals(currentElementName, ELT_PRODUCT_VERSIONS, StringComparison.Ordinal))
                        {
                            // Both min and max must be present and well formed; a missing
                            // attribute makes ToString throw on null, a bad one makes the Version
                            // constructor throw.
                            this._versionMin = new Version(reader[ATTRIB_VERSION_MIN].ToString());
                            this._versionMax = new Version(reader[ATTRIB_VERSION_MAX].ToString());
                        }
                        else if (string.Equals(currentElementName, ELT_LISTOS, StringComparison.Ordinal))
                        {
                            // Attention nouvelle OS : ne pas oublier de les rajouter ici :
                            this._listeOS.Clear();
                        }
                        else if (string.Equals(currentElementName, ELT_OS, StringComparison.Ordinal))
                        {
                            // Each OS needs all three attributes as invariant integers, otherwise
                            // int.Parse throws and loading stops partway with fields already
                            // changed.
                            this._listeOS.Add(new Platform(
                                int.Parse(reader[ATTRIB_OS_WIN32PLATFORM].ToString(), CultureInfo.InvariantCulture),
                                int.Parse(reader[ATTRIB_OS_WIN32MAJORVERSION].ToString(), CultureInfo.InvariantCulture),
                                int.Parse(reader[ATTRIB_OS_WIN32MINORVERSION].ToString(), CultureInfo.InvariantCulture)));
                        }
                        else if (string.Equals(currentElementName, ELT_CUSTOMERID, StringComparison.Ordinal))
                        {
                            // The Value is used only when the Version attribute is exactly
                            // "CodeGisa"; other kinds leave CodeGisa unchanged.
                            if (string.Equals(reader[ATTRIB_CUSTOMERID_VERSION].ToString(),
                                    "CodeGisa", StringComparison.Ordinal))
                            {
                                this._codeGisa = reader[ATTRIB_VALUE].ToString();
                            }
                        }
                        else if (string.Equals(currentElementName, ELT_SILENTMSG, StringComparison.Ordinal))
                        {
                            // Only the exact text "True" sets these flags, so "true" written by
                            // another tool reads as false.
                            this._silentMessage = string.Equals(reader[ATTRIB_VALUE].ToString(), bool.TrueString, StringComparison.Ordinal);
                        }
                        else if (string.Equals(currentElementName, ELT_MSG_CONVERGENCE, StringComparison.Ordinal))
                        {
                            this._isMsgConvergence = string.Equals(reader[ATTRIB_VALUE].ToString(), bool.TrueString, StringComparison.Ordinal);
                        }
                        else if (string.Equals(currentElementName, ELT_CONTENT, StringComparison.Ordinal))
                        {
                            this._content = reader[ATTRIB_VALUE].ToString();
                        }
                        else if (string.Equals(currentElementName, ELT_IMPORTANT_MSG, StringComparison.Ordinal))
                        {
                            this._importantMessage = string.Equals(reader[ATTRIB_VALUE].ToString(), bool.TrueString, StringComparison.Ordinal);
                        }

                        #endregion

                        #region Schema de la norme 2.0.0.0
                        else if (string.Equals(currentElementName, ELT_DISPLAY_CONTEXT, StringComparison.Ordinal))
                        {
                            // Version 2 and 3 elements are read whatever schema was declared; a
                            // version 1 document simply lacks them and keeps the defaults.
                            this._displayContext = int.Parse(reader[ATTRIB_VALUE].ToString(), CultureInfo.InvariantCulture);
                        }

                        else if (string.Equals(currentElementName, ELT_MIN_WINDOWS_VERSION, StringComparison.Ordinal))
                        {
                            this._minWindowsVersion = reader[ATTRIB_VALUE].ToString();
                        }
                        else if (string.Equals(currentElementName, ELT_MAX_WINDOWS_VERSION, StringComparison.Ordinal))
                        {
                            this._maxWindowsVersion = reader[ATTRIB_VALUE].ToString();
                        }
                        #endregion

                        #region schema de la norme 3.0.0.0
                        else if (string.Equals(currentElementName, ELT_PLATFORM, StringComparison.Ordinal))
                        {
                            // The Platform element is read only if present, so older documents
                            // keep the default 0.
                            this._platform = int.Parse(reader[ATTRIB_VALUE].ToString(), CultureInfo.InvariantCulture);
                        }
                        #endregion
                    }
                }
            }
            else
            {
                // The message holds the schema value read, so an empty value in the message means
                // no root attribute was found.
                throw new NotSupportedException("Version du schema non supportée (" + xmlSchema + ")");
            }
        }
        #endregion
    }
}
