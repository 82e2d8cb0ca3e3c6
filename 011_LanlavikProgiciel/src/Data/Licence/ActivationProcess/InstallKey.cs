/*
 * Represents the install key a machine produces to request activation: a licence id, a machine
 * Guid and an application version. Setting MachineId recomputes the two-byte MachineIdHash. The
 * binary form and ActivationKey carry this hash, not the Guid. ToArray and FromArray share one
 * 10-byte layout. Bytes 0 to 3 hold the licence id, bytes 4 and 5 the machine hash, bytes 6 to 8
 * the encoded version, and byte 9 is unused.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Lanlavik.Progiciel.Data.Licence.ActivationProcess
{
    /// <summary>
    /// Clé d'installation du produit
    /// </summary>
    public class InstallKey : BaseKey {
        private Guid _machineId;

        /// <summary>
        /// Two seeds, so the hash from ComputeMachineHash is always two bytes long.
        /// </summary>
        private static readonly int[] _machineIdHashSeed = new int[] { 0x4d, 0xb1 };

        /// <summary>
        /// Créé la clé d'installation
        /// </summary>
        /// <param name="licenceId">Id de la licence</param>
        /// <param name="machineId">Id de la machine</param>
        /// <param name="applicationVersion">Version du produit pour lequel on demande à activer</param>
        public InstallKey(int licenceId, Guid machineId, Version applicationVersion) {
            this.LicenceId = licenceId;
            this.MachineId = machineId;
            this.ApplicationVersion = applicationVersion;
        }

        /// <summary>
        /// Constructeur vide nécessaire à la déserialisation
        /// </summary>
        public InstallKey() {
            // Nothing to do
        }


        /// <summary>
        /// Identifiant de la licence
        /// </summary>
        public int LicenceId { get; set; }

        /// <summary>
        /// Id de la machine
        /// </summary>
        public Guid MachineId {
            get {
                return this._machineId;
            }
            set {
                this._machineId = value;
                // Keeps the hash in step with the Guid; assigning MachineIdHash directly
                // afterwards breaks that link.
                this.MachineIdHash = InstallKey.ComputeMachineHash(this.MachineId);
            }
        }

        /// <summary>
        /// Version du produit que l'on veut 
        /// activer
        /// </summary>
        public Version ApplicationVersion { get; set; }

        /// <summary>
        /// hash du Guid identifiant la machine
        /// </summary>
        public byte[] MachineIdHash { get; set; }

        /// <summary>
        /// hash du Guid identifiant la machine
        /// </summary>
        internal static byte[] ComputeMachineHash(Guid idMachine) {

            // Hashes the 16 bytes of the Guid once per seed.
            return (new PearsonHash()).ComputeHash(idMachine.ToByteArray(), _machineIdHashSeed);

        }

        /// <summary>
        /// Convertie en tableau de binaires
        /// </summary>
        /// <returns>tableau de binaires</returns>
        protected override byte[] ToArray() {
            byte[] result = new byte[10];
            BitConverter.GetBytes(this.LicenceId).CopyTo(result, 0);
            // MachineIdHash must not be null here; a deserialized key carries it even though
            // MachineId is unknown.
            this.MachineIdHash.CopyTo(result, 4);
            EncodeVersion(ApplicationVersion).CopyTo(result, 6);
            return result;
        }

        /// <summary>
        /// Convertie depuis un tableau de binaires
        /// </summary>
        /// <param name="key">tableau de binaires d'une clé d'installation</param>
        protected override void FromArray(byte[] key) {
            // Only the hash is recovered, so after deserialization MachineId keeps its default
            // value.
            this.LicenceId = BitConverter.ToInt32(key, 0);
            this.MachineIdHash = new byte[2];
            Array.Copy(key, 4, this.MachineIdHash, 0, 2);

            byte[] versionArray = new byte[3];
            Array.Copy(key, 6, versionArray, 0, 3);
            this.ApplicationVersion = DecodeVersion(versionArray);
        }
    }
}
