/*
 * This block of kind SignedData appends a signature of its own contents when disposed. SignBlock
 * reads every byte after the 8-byte header and signs it with SignLicence.Sign and the private key.
 * HandleSigning appends the result as a ByteArray value after the data, before the base class
 * patches the length, so the signature is counted in the stored length.
 */
using System.IO;

namespace Lanlavik.Progiciel.Data.Licence.IO.BinaryBlock
{
    internal class SignedBinaryBlock : BinaryBlock
    {
        private readonly byte[] _privateKey;
        private readonly byte[] _previousSignature;

        internal SignedBinaryBlock(IWriter parent, byte[] privateKey) :
            base(parent, BinaryBlockKind.SignedData) { _privateKey = privateKey; }

        private byte[] SignBlock()
        {
            //Signature des données depuis le champ LONGUEUR
            _internalWriter.BaseStream.Seek(8, SeekOrigin.Begin);

            int length = (int)_internalStream.Length - 8;
            byte[] buffer = new byte[length];
            _internalStream.Read(buffer, 0, length);
            return SignLicence.Sign(buffer, _privateKey);

        }

        private void HandleSigning()
        {
            if (_privateKey != null)
                this.Write(this.SignBlock());
            else
                _internalWriter.Write(_previousSignature);

        }

        protected override void DisposeManagedResources()
        {
            if (_internalStream.Length >= 1)
            {
                HandleSigning();
            }
            base.DisposeManagedResources();
        }

    }
}
