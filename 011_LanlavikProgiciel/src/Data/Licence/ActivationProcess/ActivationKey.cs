/*
 * Builds and parses the 10-byte activation key issued in answer to an install key. The constructor
 * takes the licence id and machine hash from an InstallKey, stores the maximum version, the
 * all-machines flag and an optional expiry, then encodes itself straight away so that
 * ActivationKeyHash is set. InternalToArray and FromArray mirror one layout. Bytes 0 to 2 hold the
 * encoded version, bytes 3 and 4 a bit field with the expiry date and the flag, and bytes 5 to 8 a
 * four-byte Pearson hash; byte 9 stays zero. The hash covers the version, the bit field, the
 * licence id and the machine hash, so changing any of them changes the hash.
 */
using System;
using System.Collections.Specialized;

namespace Lanlavik.Progiciel.Data.Licence.ActivationProcess
{
    /// <summary>
    /// Clé d'activation du produit pour le postes
    /// </summary>
    public class ActivationKey : BaseKey {
        /// <summary>
        /// Each seed gives one byte of ActivationKeyHash, so four seeds give four bytes. Changing
        /// any value changes every hash computed from then on.
        /// </summary>
        private readonly int[] _activationKeyHashSeed = new int[] { 0xb1, 0x115, 0x179, 0x1dd };

        /// <summary>
        /// Créé la clé d'activation de tous les postes du produit
        /// </summary>
        /// <param name="installKey">Clé d'installation</param>
        /// <param name="maxAuthorizedVersion">Version maximum autorisée</param>
        /// <param name="allMachinesActivated">Activation de toutes les machines</param>
        /// <param name="expirationDate">Date d'expiration pour la clé de type tolérance sinon null</param>
        public ActivationKey(InstallKey installKey, Version maxAuthorizedVersion, bool allMachinesActivated, DateTime? expirationDate) {
            this.MaxAuthorizedVersion = maxAuthorizedVersion;
            this.AllMachinesActivated = allMachinesActivated;
            this.ExpirationDate = expirationDate;

            this.IdLicence = installKey.LicenceId;
            this.IdMachineHash = installKey.MachineIdHash;

            // Called for its side effect of filling ActivationKeyHash; the returned array is
            // discarded here.
            this.InternalToArray();
        }


        /// <summary>
        /// Constructeur vide nécessaire pour la désérialisation de la clé d'activation
        /// </summary>
        public ActivationKey() {
            // Nothing to do
        }

        /// <summary>
        /// Version maxi autorisée
        /// </summary>
        public Version MaxAuthorizedVersion {
            get;
            set;
        }

        /// <summary>
        /// Activation de toutes les machines
        /// </summary>
        /// <remarks>Si le flag est à True la variable ExpirationDate doit contenir une valeur</remarks>
        public bool AllMachinesActivated {
            get;
            set;
        }

        /// <summary>
        /// Date d'expirtation de la clé d'activation
        /// </summary>
        /// <remarks>Si la variable vaut Null l'expiration est Infinie</remarks>
        public DateTime? ExpirationDate {
            get;
            set;
        }

        /// <summary>
        /// Identifiant d'une licence
        /// </summary>
        private int IdLicence { get; set; }

        /// <summary>
        /// hash du guid d'identification de la machine
        /// </summary>
        internal byte[] IdMachineHash { get; set; }

        /// <summary>
        /// hash de la cle d'activation 
        /// code d'activation de l'application
        /// </summary>
        /// <remarks>4 octets</remarks>
        internal byte[] ActivationKeyHash { get; set; }

        /// <summary>
        /// Packs the first five bytes of the partial key (version and bit field), the licence id
        /// and the machine hash into an 11-byte buffer, then hashes it once per seed, giving one
        /// byte per seed. IdMachineHash must already be set, and partialKey needs at least five
        /// bytes.
        /// </summary>
        internal byte[] ComputeActivationHash(byte[] partialKey) {
            byte[] keycore = new byte[11];
            Array.Copy(partialKey, 0, keycore, 0, 5);
            BitConverter.GetBytes(this.IdLicence).CopyTo(keycore, 6);
            this.IdMachineHash.CopyTo(keycore, 9);
            return (new PearsonHash()).ComputeHash(keycore, this._activationKeyHashSeed);
        }

        /// <summary>
        ///  convertie de la clé d'activaction en tableau de binaires à 
        /// partir des variables des propriétés de la classe
        /// et calcul les fonctions de hachage correspondantes
        /// </summary>
        /// <returns>tableau de binaires</returns>
        private byte[] InternalToArray() {
            byte[] result = new byte[10];

            // The version goes in bytes 0 to 2; ComputeActivationHash reads these before the hash
            // is written.
            EncodeVersion(this.MaxAuthorizedVersion).CopyTo(result, 0);

            BitVector32 bitDecal = new BitVector32();

            // The section is sized for values up to 0x4000 (16384), which takes 15 bits, bits 0 to
            // 14.
            BitVector32.Section YearSection = BitVector32.CreateSection(0x4000);
            BitVector32.Section DemoSection = BitVector32.CreateSection(1, YearSection);
            // Both one-bit sections are created after YearSection, so each addresses bit 15; the
            // flag is written after the zero, so the flag is what stays in that bit.
            BitVector32.Section AccessSection = BitVector32.CreateSection(1, YearSection);

            bitDecal[YearSection] = EncodeDate(this.ExpirationDate);
            bitDecal[DemoSection] = 0;
            bitDecal[AccessSection] = Convert.ToInt16(this.AllMachinesActivated);

            // Only the low two bytes of the 32-bit Data are kept; on a little-endian platform
            // these hold bits 0 to 15.
            Array.Copy(BitConverter.GetBytes(bitDecal.Data), 0, result, 3, 2);

            // Bytes 5 to 9 are still zero at this point, so the hash depends only on the version,
            // the bit field, the licence id and the machine hash.
            byte[] activationHash = this.ComputeActivationHash(result);


            this.ActivationKeyHash = activationHash;

            // The hash fills bytes 5 to 8; byte 9 stays zero.
            activationHash.CopyTo(result, 5);
            return result;
        }

        /// <summary>
        /// convertie de la clé d'activaction en tableau de binaires à 
        /// partir des variables des propriétés de la classe
        /// et calcul les fonctions de hachage correspondantes
        /// </summary>
        /// <returns>tableau de binaires</returns>
        protected override byte[] ToArray() {
            return this.InternalToArray();
        }

        /// <summary>
        /// Convertie d'un tableau de binaires à destination de la base de registre
        /// en clé d'activaction
        /// </summary>
        /// <param name="key">clé contenant les information pour alimenter les propriétés</param>
        protected override void FromArray(byte[] key) {


            byte[] versionArray = new byte[3];
            Array.Copy(key, 0, versionArray, 0, 3);
            this.MaxAuthorizedVersion = DecodeVersion(versionArray);


            byte[] bits = new byte[2];
            Array.Copy(key, 3, bits, 0, 2);

            // Rebuilds the same sections as InternalToArray so the same bits are read back; block1
            // is the date section.
            BitVector32 bitDecal = new BitVector32(BitConverter.ToInt16(bits, 0));
            BitVector32.Section block1 = BitVector32.CreateSection(0x4000);
            BitVector32.Section DemoSection = BitVector32.CreateSection(1, block1);
            BitVector32.Section AccessSection = BitVector32.CreateSection(1, block1);

            this.ExpirationDate = DecodeDate(Convert.ToInt16(bitDecal[block1]));
            // Reads bit 15, the bit that InternalToArray fills with the all-machines flag.
            this.AllMachinesActivated = Convert.ToBoolean(bitDecal[AccessSection]);

            byte[] activationHash = new byte[4];
            // The stored hash is taken as it is; FromArray neither recomputes it nor compares it.
            Array.Copy(key, 5, activationHash, 0, 4);
            this.ActivationKeyHash = activationHash;
        }

        /// <summary>
        /// Méthode permettant de savoir la nature de la clé d'activation machine
        /// </summary>
        /// <param name="binaryActivationKey">Tableau de byte correspondant à la clé machine d'activation</param>
        /// <returns>TRUE si la clé d'activation est du type tolérance Lanlavik</returns>
        /// <remarks>Cette méthode vérifie la nature de la clé sans jamais déchifftrer toutes les informations</remarks>
        public static bool CheckWillUseTolerance(byte[] binaryActivationKey) {
            // Only the flag is returned from the key that GetKey produces for these bytes.
            ActivationKey key;
            GetKey(out key, binaryActivationKey);

            return key.AllMachinesActivated;

        }
    }
}
