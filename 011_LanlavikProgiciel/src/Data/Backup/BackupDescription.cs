using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.Data.Package;
using Lanlavik.Data.SqlClient;
using Lanlavik.Progiciel.Data.Domain;

namespace Lanlavik.Progiciel.Data.Backup
{
    /// <summary>
    /// Description du fichier de backup.
    /// </summary>
    [DataContract]
    [KnownType(typeof(ContainerRootDescription))]
    [KnownType(typeof(BackupTriggerType))]
    [KnownType(typeof(BackupContentType))]
    public class BackupDescription : ContainerRootDescription
    {
        #region Fields

        /// <summary>
        /// Id du élément business information pour le type.
        /// </summary>
        private const string GuidBITriggerType = "E9225296-C759-11d1-A02B-00C04FB6809F";

        /// <summary>
        /// Id du élément business information pour le contenu.
        /// </summary>
        private const string GuidBIContentType = "ECAA98ED-811D-4B29-9BF4-DA4D2D8E8221";

        /// <summary>
        /// Id de la business info radical progiciel.
        /// </summary>
        private const string GuidBIRadProgiciel = "F1ED7D4C-F863-4de6-A1CA-7253EFDEE1F3";

        /// <summary>
        /// Id de la business info version progiciel.
        /// </summary>
        private const string GuidBIVerProgiciel = "B4311566-D5CA-3E62-8BE8-A8F3F2255CD2";

        /// <summary>
        /// Id de la business info identité client.
        /// </summary>
        private const string GuidBIIdClient = "B6EB52D5-BB1C-3380-8BCA-345FF43F4B04";

        /// <summary>
        /// Id de la business info domaine.
        /// </summary>
        private const string GuidBIDomain = "b91a4db4-3630-11dc-9eaa-00161718cf63";

        /// <summary>
        /// Id de la business info version SQL Server.
        /// </summary>
        public const string GuidBIVerSqlServer = "52943709-1abb-4abe-b413-41e8bb6d0462";

        /// <summary>
        /// Libelle de la business info du type.
        /// </summary>
        private const string LabelBITriggerType = "Type d'action";

        /// <summary>
        /// Libelle de la business info du type.
        /// </summary>
        private const string LabelBIContentType = "Type de contenu";

        /// <summary>
        /// Libelle de la business info radical.
        /// </summary>
        private const string LabelBIRadProgiciel = "Radical progiciel concerné";

        /// <summary>
        /// Libelle de la business info version.
        /// </summary>
        private const string LabelBIVerProgiciel = "Version progiciel concerné";

        /// <summary>
        /// Libelle de la business info utilisateur.
        /// </summary>
        private const string LabelBIIdClient = "Identifiant client";

        /// <summary>
        /// Libelle de la business info domaine.
        /// </summary>
        private const string LabelBIDomain = "Identifiant du domaine concerné";

        /// <summary>
        /// Libelle de la business info version SQL Server.
        /// </summary>
        public const string LabelBIVerSqlServer = "Version SQL Server concerné";
        #endregion

        #region Methodes surchargées

        /// <summary>
        /// Obtient le nom complet de type retournée par la propriété
        /// </summary>
        /// <param name="defaultValue">
        /// Valeur par défaut.
        /// </param>
        /// <returns>
        /// <see cref="string"/> - de déserialisation.
        /// </returns>
        protected override string GetFulltTypeNameValue(string defaultValue)
        {
            // A fixed type and assembly name is returned whatever the default, so the type name
            // stays stable for deserialization.
            return "Lanlavik.Progiciel.Data.Backup.BackupDescription, IP.Data";
        }

        /// <summary>
        /// Retourne les types devant être connus pour la sérialisation.
        /// </summary>
        /// <param name="defaultCollection">
        /// Liste des types par défaut.
        /// </param>
        /// <returns>
        /// Retourne les types devant être connus pour la sérialisation.
        /// </returns>
        protected override Collection<Type> GetTypesToKnown(Collection<Type> defaultCollection)
        {
            // The caller's collection is copied, never changed in place.
            Collection<Type> newCollection = null;

            if(defaultCollection == null)
            {
                newCollection = new Collection<Type>();
            }
            else
            {
                newCollection = new Collection<Type>(defaultCollection);
            }

            // BackupDescription must be known for serialization to round-trip this subclass.
            newCollection.Add(typeof(BackupDescription));

            return newCollection;
        }
        #endregion

        #region Proprietes

        /// <summary>
        /// Obtient ou définit le radical.
        /// </summary>
        public RadicalApplication RadicalApplication
        {
            get
            {
                try
                {
                    string rad = base.GetBusinessInfoValue(new Guid(BackupDescription.GuidBIRadProgiciel));
                    // Enum.Parse throws when the value is missing or is not a RadicalApplication name;
                    // like TriggerType, the getter then falls back to NotDefined.
                    return (RadicalApplication)Enum.Parse(typeof(RadicalApplication), rad);
                }
                catch(ArgumentException)
                {
                    return RadicalApplication.NotDefined;
                }
            }
            internal set
            {
                this.SetBusinessInfoValue(new Guid(BackupDescription.GuidBIRadProgiciel), value.ToString());
            }
        }

        /// <summary>
        /// Obtient ou définit la version du produit.
        /// </summary>
        public System.Version VersionApplication
        {
            get
            {
                System.Version result = null;

                string version = base.GetBusinessInfoValue(new Guid(BackupDescription.GuidBIVerProgiciel));
                if(!string.IsNullOrEmpty(version))
                {
                    // A stored value that is not a valid version string makes this throw.
                    result = new System.Version(version);
                }

                return result;
            }
            internal set
            {
                if(value != null)
                {
                    this.SetBusinessInfoValue(new Guid(BackupDescription.GuidBIVerProgiciel), value.ToString());
                }
                else
                {
                    // A null version is written as null instead of being skipped.
                    this.SetBusinessInfoValue(new Guid(BackupDescription.GuidBIVerProgiciel), null);
                }
            }
        }

        /// <summary>
        /// Obtient ou définit l'identité du/des client(s).
        /// </summary>
        public string ClientIdentity
        {
            get
            {
                return base.GetBusinessInfoValue(new Guid(BackupDescription.GuidBIIdClient));
            }
            internal set
            {
                this.SetBusinessInfoValue(new Guid(BackupDescription.GuidBIIdClient), value);
            }
        }

        /// <summary>
        /// Obtient ou définit l'identifiant du domaine.
        /// </summary>
        public int IdDomain
        {
            get
            {
                // int.TryParse sets the out value to 0 on failure, so a missing or non-numeric
                // domain reads as 0, not int.MinValue.
                int result = int.MinValue;

                int.TryParse(base.GetBusinessInfoValue(new Guid(BackupDescription.GuidBIDomain)), out result);

                return result;
            }
            internal set
            {
                // Invariant culture keeps the stored text free of culture-specific formatting.
                this.SetBusinessInfoValue(new Guid(BackupDescription.GuidBIDomain), value.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Obtient ou définit le type du trigger.
        /// </summary>
        public BackupTriggerType TriggerType
        {
            get
            {
                try
                {
                    string sTrigger = base.GetBusinessInfoValue(new Guid(BackupDescription.GuidBITriggerType));
                    return (BackupTriggerType)Enum.Parse(typeof(BackupTriggerType), sTrigger);
                }
                catch(ArgumentNullException)
                {
                    // A missing trigger value falls back to CommandLine, the same default the
                    // parameterless constructor uses.
                    return BackupTriggerType.CommandLine;
                }
                catch(ArgumentException)
                {
                    // An unknown trigger name also falls back to CommandLine.
                    return BackupTriggerType.CommandLine;
                }
            }
            internal set
            {
                this.SetBusinessInfoValue(new Guid(BackupDescription.GuidBITriggerType), value.ToString());
            }
        }

        /// <summary>
        /// Obtient ou définit le type de contenu.
        /// </summary>
        public BackupContentType ContentType
        {
            get
            {
                try
                {
                    string sContentType = base.GetBusinessInfoValue(new Guid(BackupDescription.GuidBIContentType));
                    return (BackupContentType)Enum.Parse(typeof(BackupContentType), sContentType);
                }
                catch(ArgumentNullException)
                {
                    // A missing or unknown content value falls back to Domain.
                    return BackupContentType.Domain;
                }
                catch(ArgumentException)
                {
                    return BackupContentType.Domain;
                }
            }
            internal set
            {
                this.SetBusinessInfoValue(new Guid(BackupDescription.GuidBIContentType), value.ToString());
            }
        }

        /// <summary>
        /// Obtient ou definit le nom.
        /// </summary>
        public string BaseName
        {
            get
            {
                return base.GetBusinessInfoValue(new Guid("884E2022-217D-11DA-B2A4-000E7BBB2B09"));
            }

            set
            {
                this.SetBusinessInfoValue(new Guid("884E2022-217D-11DA-B2A4-000E7BBB2B09"), value);
            }
        }

        /// <summary>
        /// Obtient ou definit la version de la base.
        /// </summary>
        public System.Version BaseVersion
        {
            get
            {
                System.Version v = null;

                // Base name and base version use inline GUIDs, not the named constants, so
                // IsToolsBusinessInfo and the label lookup do not cover them.
                string versionBase = base.GetBusinessInfoValue(new Guid("7E313997-1327-41DD-8CA9-79F24BE17250"));
                if(string.IsNullOrEmpty(versionBase) == false)
                {
                    v = new System.Version(versionBase);
                }

                return v;
            }

            set
            {
                // Assigning null throws here, unlike VersionApplication which stores null.
                this.SetBusinessInfoValue(new Guid("7E313997-1327-41DD-8CA9-79F24BE17250"), value.ToString());
            }
        }

        /// <summary>
        /// Obtient ou définit le libellé du jeu de données.
        /// </summary>
        public string BaseLabel
        {
            get
            {
                var biLabel = new Guid("90C91AD2-FA36-49D6-9516-CE8D570F6F85");

                // The label is read only if present, so a backup without a label gives null rather
                // than an empty string.
                if(this.Contains(biLabel))
                {
                    return this.GetBusinessInfoValue(biLabel);
                }

                return null;
            }

            set
            {
                var biLabel = new Guid("90C91AD2-FA36-49D6-9516-CE8D570F6F85");

                // Assigning null removes the info instead of storing a null value.
                if(value != null)
                {
                    this.SetBusinessInfoValue(biLabel, value);
                }
                else if(this.Contains(biLabel))
                {
                    this.RemoveInfo(biLabel);
                }
            }
        }

        /// <summary>
        /// Obtient ou définit la version de SQL Server ayant permis la création de la sauvegarde.
        /// </summary>
        /// <remarks>
        /// Si la version de SQL Server n'est pas référencée, la valeur de retour est forcée à SQL Server 2008 R2.
        /// </remarks>
        public System.Version VersionSqlServer
        {
            get
            {
                string versionSql = this.GetBusinessInfoValue(new Guid(GuidBIVerSqlServer));

                // A backup without this info is reported as SQL Server 2008 R2 so version checks
                // still have a value to compare.
                if(string.IsNullOrEmpty(versionSql) == true)
                {
                    // Si l'info n'existe pas, la version du serveur instance n'est pas connue.
                    return SqlServerVersionHelper.Sql2008R2;
                }

                return new System.Version(versionSql);
            }
            internal set
            {
                if(value != null)
                {
                    this.SetBusinessInfoValue(new Guid(GuidBIVerSqlServer), value.ToString());
                }
                else
                {
                    this.SetBusinessInfoValue(new Guid(GuidBIVerSqlServer), null);
                }
            }
        }

        /// <summary>
        /// Indique si la business info désignée est une business info pour les outils.
        /// </summary>
        /// <param name="businessInfoId">Identifiant du BI</param>
        /// <returns>Vrai si la business info est une business info d'outils, faux sinon.</returns>
        public override bool IsToolsBusinessInfo(Guid businessInfoId)
        {
            // Base tool infos are kept; only when the base says no are the seven ids of this class
            // checked.
            bool isTools = base.IsToolsBusinessInfo(businessInfoId);
            if(!isTools)
            {
                string guid = businessInfoId.ToString();

                // Guid.ToString gives lowercase text, so comparisons ignore case to match the
                // mixed-case constants.
                return guid.Equals(BackupDescription.GuidBITriggerType, System.StringComparison.InvariantCultureIgnoreCase)
                       || guid.Equals(BackupDescription.GuidBIContentType, System.StringComparison.InvariantCultureIgnoreCase)
                       || guid.Equals(BackupDescription.GuidBIRadProgiciel, System.StringComparison.InvariantCultureIgnoreCase)
                       || guid.Equals(BackupDescription.GuidBIVerProgiciel, System.StringComparison.InvariantCultureIgnoreCase)
                       || guid.Equals(BackupDescription.GuidBIIdClient, System.StringComparison.InvariantCultureIgnoreCase)
                       || guid.Equals(BackupDescription.GuidBIDomain, System.StringComparison.InvariantCultureIgnoreCase)
                       || guid.Equals(BackupDescription.GuidBIVerSqlServer, System.StringComparison.InvariantCultureIgnoreCase);
            }

            return isTools;
        }

        /// <summary>
        /// Retourne le libellé d'une propriété
        /// </summary>
        /// <param name="businessInfoId">
        /// Id de l'élément businessInfo.
        /// </param>
        /// <returns>
        /// Libellé de la propriété.
        /// </returns>
        protected override string GetLabelForBusinessInfo(Guid businessInfoId)
        {
            // A label from the base class wins; an empty string comes back for ids nobody knows.
            string s = base.GetLabelForBusinessInfo(businessInfoId);
            if(string.IsNullOrEmpty(s))
            {
                string guidValue = businessInfoId.ToString();
                if(guidValue.Equals(BackupDescription.GuidBITriggerType, System.StringComparison.InvariantCultureIgnoreCase))
                {
                    return BackupDescription.LabelBITriggerType;
                }
                else if(guidValue.Equals(BackupDescription.GuidBIContentType, System.StringComparison.InvariantCultureIgnoreCase))
                {
                    return BackupDescription.LabelBIContentType;
                }
                else if(guidValue.Equals(BackupDescription.GuidBIRadProgiciel, System.StringComparison.InvariantCultureIgnoreCase))
                {
                    return BackupDescription.LabelBIRadProgiciel;
                }
                else if(guidValue.Equals(BackupDescription.GuidBIVerProgiciel, System.StringComparison.InvariantCultureIgnoreCase))
                {
                    return BackupDescription.LabelBIVerProgiciel;
                }
                else if(guidValue.Equals(BackupDescription.GuidBIIdClient, System.StringComparison.InvariantCultureIgnoreCase))
                {
                    return BackupDescription.LabelBIIdClient;
                }
                else if(guidValue.Equals(BackupDescription.GuidBIDomain, System.StringComparison.InvariantCultureIgnoreCase))
                {
                    return BackupDescription.LabelBIDomain;
                }
                else if(guidValue.Equals(BackupDescription.GuidBIVerSqlServer, System.StringComparison.InvariantCultureIgnoreCase))
                {
                    return BackupDescription.LabelBIVerSqlServer;
                }

                return string.Empty;
            }

            return s;
        }

        /// <summary>
        /// Retourne si la propriété porte une information d'exploitation soumise au code client.
        /// </summary>
        /// <param name="businessInfoId">
        /// Id de l'élément Business Info.
        /// </param>
        /// <returns>
        /// 1 si la propriété porte une information d'exploitation, 0 sinon.
        /// </returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1309:UseOrdinalStringComparison", MessageId = "System.String.Equals(System.String,System.StringComparison)")]
        protected override bool GetBusinessInfoIsInfoSL(Guid businessInfoId)
        {
            // Radical, application version and domain are marked true; trigger, content, client
            // and SQL version are false.
            bool hasInfoSL = base.GetBusinessInfoIsInfoSL(businessInfoId);

            if(!hasInfoSL)
            {
                string guidValue = businessInfoId.ToString();
                if(guidValue.Equals(BackupDescription.GuidBITriggerType, System.StringComparison.InvariantCultureIgnoreCase))
                {
                    return false;
                }
                else if(guidValue.Equals(BackupDescription.GuidBIContentType, System.StringComparison.InvariantCultureIgnoreCase))
                {
                    return false;
                }
                else if(guidValue.Equals(BackupDescription.GuidBIRadProgiciel, System.StringComparison.InvariantCultureIgnoreCase))
                {
                    return true;
                }
                else if(guidValue.Equals(BackupDescription.GuidBIVerProgiciel, System.StringComparison.InvariantCultureIgnoreCase))
                {
                    return true;
                }
                else if(guidValue.Equals(BackupDescription.GuidBIIdClient, System.StringComparison.InvariantCultureIgnoreCase))
                {
                    return false;
                }
                else if(guidValue.Equals(BackupDescription.GuidBIDomain, System.StringComparison.InvariantCultureIgnoreCase))
                {
                    return true;
                }
                else if(guidValue.Equals(BackupDescription.GuidBIVerSqlServer, System.StringComparison.InvariantCultureIgnoreCase))
                {
                    // The SQL version info is never counted as client-bound.
                    return false; // forcée à false
                }

                return false;
            }

            return hasInfoSL;
        }

        /// <summary>
        /// Lancement du controle de la description.
        /// </summary>
        /// <param name="br">
        /// Objet de type BusinessResult, contenu des erreurs.
        /// </param>
        public override void ControlToGenerate(BusinessResult br)
        {
            // With a null result the checks are skipped but the base control still runs.
            if(br != null)
            {
                if(this.RadicalApplication == RadicalApplication.NotDefined)
                {
                    br.Violations.Add
                       (
                            Lanlavik.Data.BusinessErrorKinds.BackupServices.GenerateArgsIncorrect
                          , Lanlavik.Data.BusinessViolationLevel.Error
                          , Lanlavik.Data.Internal.ResourceTypes.Message
                          , "Backup.ServerErrors.GenerateArgsError"
                          , "The application was not identified."
                       );
                }

                // The version control depends on its getter: a bad version string throws
                // rather than adding a violation.
                if(this.VersionApplication == null || string.IsNullOrEmpty(this.VersionApplication.ToString()))
                {
                    br.Violations.Add
                       (
                            Lanlavik.Data.BusinessErrorKinds.BackupServices.GenerateArgsIncorrect
                          , Lanlavik.Data.BusinessViolationLevel.Error
                          , Lanlavik.Data.Internal.ResourceTypes.Message
                          , "Backup.ServerErrors.GenerateArgsError"
                          , "The version was not destribed."
                       );
                }

                if(string.IsNullOrEmpty(this.ClientIdentity))
                {
                    br.Violations.Add
                       (
                            Lanlavik.Data.BusinessErrorKinds.BackupServices.GenerateArgsIncorrect
                          , Lanlavik.Data.BusinessViolationLevel.Error
                          , Lanlavik.Data.Internal.ResourceTypes.Message
                          , "Backup.ServerErrors.GenerateArgsError"
                          , "The name of the user was not identified."
                       );
                }

                // A missing domain reads as 0, which passes this check; only negative ids are
                // reported.
                if(this.IdDomain < 0)
                {
                    br.Violations.Add
                       (
                            Lanlavik.Data.BusinessErrorKinds.BackupServices.GenerateArgsIncorrect
                          , Lanlavik.Data.BusinessViolationLevel.Error
                          , Lanlavik.Data.Internal.ResourceTypes.Message
                          , "Backup.ServerErrors.GenerateArgsError"
                          , "The id's domain was not identified."
                       );
                }
            }

            base.ControlToGenerate(br);
        }

        /// <summary>
        /// Lancement du controle de la description.
        /// </summary>
        /// <param name="br">
        /// Objet de type BusinessResult, contenu des erreurs.
        /// </param>
        public override void ControlToRestore(BusinessResult br)
        {
            if(br != null)
            {
                // Restore applies the same four checks as generation.
                if(this.RadicalApplication == RadicalApplication.NotDefined)
                {
                    br.Violations.Add
                       (
                            Lanlavik.Data.BusinessErrorKinds.BackupServices.GenerateArgsIncorrect
                          , Lanlavik.Data.BusinessViolationLevel.Error
                          , Lanlavik.Data.Internal.ResourceTypes.Message
                          , "Backup.ServerErrors.GenerateArgsError"
                          , "The application was not identified."
                       );
                }

                if(this.VersionApplication == null || string.IsNullOrEmpty(this.VersionApplication.ToString()))
                {
                    br.Violations.Add
                       (
                            Lanlavik.Data.BusinessErrorKinds.BackupServices.GenerateArgsIncorrect
                          , Lanlavik.Data.BusinessViolationLevel.Error
                          , Lanlavik.Data.Internal.ResourceTypes.Message
                          , "Backup.ServerErrors.GenerateArgsError"
                          , "The version was not destribed."
                       );
                }

                if(string.IsNullOrEmpty(this.ClientIdentity))
                {
                    br.Violations.Add
                       (
                            Lanlavik.Data.BusinessErrorKinds.BackupServices.GenerateArgsIncorrect
                          , Lanlavik.Data.BusinessViolationLevel.Error
                          , Lanlavik.Data.Internal.ResourceTypes.Message
                          , "Backup.ServerErrors.GenerateArgsError"
                          , "The name of the user was not identified."
                       );
                }

                if(this.IdDomain < 0)
                {
                    br.Violations.Add
                       (
                            Lanlavik.Data.BusinessErrorKinds.BackupServices.GenerateArgsIncorrect
                          , Lanlavik.Data.BusinessViolationLevel.Error
                          , Lanlavik.Data.Internal.ResourceTypes.Message
                          , "Backup.ServerErrors.GenerateArgsError"
                          , "The id's domain was not identified."
                       );
                }
            }

            base.ControlToRestore(br);
        }
        #endregion

        #region Methodes

        /// <summary>
        /// Le nom final de l'objet backup.
        /// </summary>
        internal override string FinalName
        {
            get
            {
                string sBaseVersion = "0";
                if(this.BaseVersion != null)
                {
                    // Only major.minor are used, for example 5.2.
                    sBaseVersion = this.BaseVersion.ToString(2);
                }

                // Example: radical X, base 5.2, domain 12 gives
                // "X-5.2_12_2024.01.31_03.05.09.svgx". "hh" is a 12-hour clock with no AM/PM, so
                // morning and evening runs can give the same name.
                return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}-{1}_{2}_{3}.svgx", this.RadicalApplication, sBaseVersion, this.IdDomain.ToString(CultureInfo.InvariantCulture), System.DateTime.Now.ToString("yyyy.MM.dd_hh.mm.ss", CultureInfo.InvariantCulture));
            }
        }
        #endregion

        #region Constructeurs

        /// <summary>
        /// Cree une nouvelle instance de <see cref="BackupDescription"/>.
        /// </summary>
        public BackupDescription()
            : this(null, BackupTriggerType.CommandLine, BackupContentType.Domain)
        {
        }

        /// <summary>
        /// Cree une nouvelle instance de <see cref="BackupDescription"/>.
        /// </summary>
        /// <param name="domainFilter">Filtre sur le domaine.</param>
        /// <param name="triggerType">Type de trigger</param>
        /// <param name="contentType">Contenu interne du backup</param>
        public BackupDescription(Lanlavik.Progiciel.Data.Domain.DomainFilter domainFilter, BackupTriggerType triggerType, BackupContentType contentType)
        {

            // With a null filter only trigger and content are set, so the radical, version, client
            // and domain controls will report errors.
            if(domainFilter != null)
            {
                this.RadicalApplication = domainFilter.RadicalApplication;
                this.VersionApplication = domainFilter.VersionApplication;
                this.ClientIdentity = domainFilter.ClientIdentity;
                this.IdDomain = domainFilter.IdDomain;
                // A null dataset label removes the label info through the BaseLabel setter.
                this.BaseLabel = domainFilter.DatasetLabel;
            }

            // Trigger and content are always written, whatever the filter.
            this.TriggerType = triggerType;
            this.ContentType = contentType;
        }
        #endregion
    }
}
