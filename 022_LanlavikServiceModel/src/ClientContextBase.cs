using Lanlavik.ServiceModel.Description;
using System;
using System.Globalization;
using System.IdentityModel.Selectors;
using System.IdentityModel.Tokens;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Security;
using System.Threading;

namespace Lanlavik.ServiceModel
{
    /// <summary>
    /// Contexte client de base.
    /// </summary>
    public class ClientContextBase : ContextBase
    {
        #region Constructeur

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="ClientContextBase" />.
        /// </summary>
        public ClientContextBase()
            : base()
        {
        }

        #endregion

        #region Propriétés

        /// <summary>
        /// Identifiant de l'utilisateur transmis dans le contexte.
        /// </summary>
        public string UserId
        {
            get
            {
                // The user id is stored under the UserName context name, not under a separate id
                // key.
                return this.GetValue(ContextNamesBase.UserName);
            }
            set
            {
                this.SetValue(ContextNamesBase.UserName, value);
            }
        }

        /// <summary>
        /// Mot de passe utilisateur.
        /// </summary>
        public string Password
        {
            get
            {
                return this.GetValue(ContextNamesBase.PassWord);
            }
            set
            {
                this.SetValue(ContextNamesBase.PassWord, value);
            }
        }

        /// <summary>
        /// Langue du client dans le contexte.
        /// </summary>
        public CultureInfo Language
        {
            get
            {
                string cultureName = this.GetValue(ContextNamesBase.Language);
                // Only a missing entry falls back to the current thread culture, read at each
                // call. A stored name that CultureInfo rejects throws instead of falling back.
                return (cultureName == null) ? Thread.CurrentThread.CurrentCulture : new CultureInfo(cultureName);
            }
            set
            {
                // The culture is kept as its IETF tag, e.g. "fr-FR", so the getter can rebuild it
                // with new CultureInfo. A null value throws here, so Language cannot be cleared
                // through this setter.
                this.SetValue(ContextNamesBase.Language, value.IetfLanguageTag);
            }
        }

        /// <summary>
        /// Récupère la valeur dans le contexte du booléen de 
        /// detection du zipomatic de SQL TRACING.
        /// </summary>
        internal bool IsSqlTracingEnabled
        {
            get
            {
                string attr = this.GetValue(ContextNamesBase.SqlTracing);
                bool result = false;

                // TryParse accepts only "True" or "False", ignoring case and surrounding
                // whitespace. A missing entry or any other text counts as disabled instead of
                // throwing.
                if (Boolean.TryParse(attr, out result))
                    return result;
                else
                    return false;
            }
            set
            {
                // The bool is handed to SetValue as is, so the getter relies on it being stored in
                // a form Boolean.TryParse reads back.
                this.SetValue(ContextNamesBase.SqlTracing, value);
            }
        }
        /// <summary>
        /// Récupère la valeur dans le contexte du booléen de 
        /// detection du zipomatic de SQL QUERIES STACKING.
        /// </summary>
        internal bool IsCollectingSqlQueriesEnabled
        {
            get
            {
                string attr = this.GetValue(ContextNamesBase.SqlQueriesCollecting);
                bool result = false;

                // Same rule as SQL tracing: anything that does not parse as a bool, including a
                // missing entry, leaves query collection off.
                if (Boolean.TryParse(attr, out result))
                    return result;
                else
                    return false;
            }
            set
            {
                this.SetValue(ContextNamesBase.SqlQueriesCollecting, value);
            }
        }
        #endregion
    }
}
