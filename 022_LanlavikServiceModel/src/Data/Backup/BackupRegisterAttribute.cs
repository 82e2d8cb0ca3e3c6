using System;
using System.Collections.Generic;

namespace Lanlavik.Data.Backup
{
    /// <summary>
    /// Déclare une classe comme fournisseur de sauvegarde sous un identifiant ; le registre relie chaque identifiant
    /// au nom du type du fournisseur, et retient le fournisseur par défaut.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class BackupRegisterAttribute : Attribute
    {
        private static Dictionary<string, string> _registerClassList = new Dictionary<string, string>();

        public BackupRegisterAttribute(string id)
        {
            Id = id;
        }

        public BackupRegisterAttribute(string id, bool isDefault)
            : this(id)
        {
            IsDefault = isDefault;
        }

        public string Id { get; private set; }

        public bool IsDefault { get; private set; }

        /// <summary>Registre des fournisseurs : identifiant vers nom du type.</summary>
        public static Dictionary<string, string> RegisterClassList
        {
            get { return _registerClassList; }
        }

        /// <summary>Identifiant du fournisseur par défaut.</summary>
        public static string IdDefaultProvider { get; set; }
    }
}
