using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Lanlavik.Progiciel.Deployment.Patch.Shared
{
    /// <summary>
    /// Fichier du dossier de config qui garde, d'un patch chaîné au suivant, les services arrêtés à redémarrer
    /// et les sessions dont l'application a été fermée.
    /// </summary>
    internal class TemporaryFileHelper
    {
        /// <summary>
        /// Nom du fichier temporaire.
        /// </summary>
        internal const string TemporaryFileName = "PatchTemporaryFile.xml";

        const string RootNode = "PatchTemporaryFile";
        const string ServiceNode = "Service";
        const string SessionNode = "Session";
        const string NameAttribute = "Name";
        const string IdAttribute = "Id";

        readonly FileInfo _file;

        /// <summary>
        /// Lie le fichier temporaire du dossier de config donné.
        /// </summary>
        internal TemporaryFileHelper(string configDirectoryPath)
        {
            _file = new FileInfo(Path.Combine(configDirectoryPath, TemporaryFileName));
        }

        /// <summary>
        /// Note un service arrêté, à redémarrer après le dernier patch.
        /// </summary>
        internal void AddServiceToReboot(string serviceName)
        {
            if (!GetServicesToReboot().Contains(serviceName))
            {
                Add(new XElement(ServiceNode, new XAttribute(NameAttribute, serviceName)));
            }
        }

        /// <summary>
        /// Note la session d'une application fermée, à relancer après le dernier patch.
        /// </summary>
        internal void AddSessionToRestart(uint sessionId)
        {
            Add(new XElement(SessionNode, new XAttribute(IdAttribute, sessionId.ToString(CultureInfo.InvariantCulture))));
        }

        /// <summary>
        /// Services arrêtés par ce patch et les précédents.
        /// </summary>
        internal IEnumerable<string> GetServicesToReboot()
        {
            return Load().Root.Elements(ServiceNode).Select(node => (string)node.Attribute(NameAttribute)).ToList();
        }

        /// <summary>
        /// Sessions dont l'application a été fermée par ce patch et les précédents.
        /// </summary>
        internal IEnumerable<uint> GetSessionsWhichNeedsRestart()
        {
            return Load().Root.Elements(SessionNode).Select(node => uint.Parse((string)node.Attribute(IdAttribute), CultureInfo.InvariantCulture)).ToList();
        }

        /// <summary>
        /// Supprime le fichier temporaire.
        /// </summary>
        internal void DeleteTemporaryFile()
        {
            _file.Refresh();
            if (_file.Exists)
            {
                _file.Delete();
            }
        }

        XDocument Load()
        {
            _file.Refresh();
            return _file.Exists ? XDocument.Load(_file.FullName) : new XDocument(new XElement(RootNode));
        }

        void Add(XElement element)
        {
            XDocument document = Load();
            document.Root.Add(element);
            _file.Directory.Create();
            document.Save(_file.FullName);
        }
    }
}
