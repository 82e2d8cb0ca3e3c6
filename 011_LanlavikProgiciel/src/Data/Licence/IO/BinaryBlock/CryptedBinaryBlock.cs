/*
 * This block of kind CryptedData encrypts its contents when it is disposed. Values are first
 * written in plain form; on disposal every byte after the 8-byte header is passed to
 * CryptLicence.Crypt, and the output is written back from offset 8 as two ByteArray values, the IV
 * and then the ciphertext. The base class then patches the length and copies the block to its
 * parent. A null key makes disposal throw.
 */
using System;
using System.IO;

namespace Lanlavik.Progiciel.Data.Licence.IO.BinaryBlock
{
	internal class CryptedBinaryBlock : BinaryBlock
	{
        private readonly byte[] _key;

        internal CryptedBinaryBlock(IWriter parent, byte[] key) : 
			base(parent, BinaryBlockKind.CryptedData) 
		{ _key = key; }

        internal virtual void Crypt(byte[] key)
        {
        }

        private byte[] CryptBlock(out byte[] iv)
        {

            // Called with the stream at offset 8, so this is the number of payload bytes after the
            // header; a 24-byte stream gives 16.
            long initialPos = _internalStream.Length - _internalStream.Position;

            byte[] initialData = new byte[initialPos];

            _internalStream.Read(initialData, 0, (int)initialPos);
            return CryptLicence.Crypt(initialData, _key, out iv);

		}

		protected override void DisposeManagedResources()
        {
            if (_internalStream.Length >= 1)
            {
                if (_key != null)
                {
                    //La signature doit porter sur les données cryptées, on saute les informations (typevaleur+taillevaleur+typeblocvaleur+donnees cryptées)
                    _internalWriter.BaseStream.Seek(8, SeekOrigin.Begin);
                    //On mémorise la position avant le chiffrage car il se fait au niveau du stream
                    //ce qui implique que l'on recupere la position valorisée par le stream de chiffrement
                    long posBeforeCrypting = _internalStream.Position;

                    byte[] InitialVectorBytes;
                    byte[] dataCrypt = CryptBlock(out InitialVectorBytes);

                    _internalStream.Seek(posBeforeCrypting, SeekOrigin.Begin);
                    this.Write(InitialVectorBytes);
                    this.Write(dataCrypt);
                }
                else
                    throw new Exception("Problème d'écriture du flux");

            }

            base.DisposeManagedResources();

        }

	}
}
