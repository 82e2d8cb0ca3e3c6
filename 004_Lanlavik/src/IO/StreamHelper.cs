namespace Lanlavik.IO {
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.IO;

	public class StreamHelper {
		#region Methods
		/// <summary>
		/// Copie un stream dans un autre.
		/// Si la cible est un MemoryStream, sa longueur est fixée à <paramref name="length" />
		/// si celle-ci est supérieure à 0
		/// </summary>
		/// <param name="source"></param>
		/// <param name="length"></param>
		/// <param name="target"></param>
		public static void CopyStream(Stream source, long length, Stream target) {
			// A MemoryStream target is pre-sized to the given length; any other stream type
			// ignores the length.
			MemoryStream targetMemory = target as MemoryStream;
			if (targetMemory != null) {
				CopyStream(source, targetMemory, length);
			} else {
				CopyStream(source, target);
			}
		}

		/// <summary>
		/// Copie un stream dans un autre
		/// </summary>
		/// <param name="source"></param>
		/// <param name="target"></param>
		public static void CopyStream(Stream source, Stream target) {
			if (source == null || target == null) {
				throw new ArgumentNullException("source, target");
			}

			// Copies from the current source position to end of stream in 4096-byte blocks;
			// neither stream is rewound.
			byte[] buffer = new byte[4096];
			int count = 0;
			while ((count = source.Read(buffer, 0, 4096)) > 0) {
				target.Write(buffer, 0, count);
			}
		}

		/// <summary>
		/// Copie un stream dans une mémoire
		/// </summary>
		/// <param name="source"></param>
		/// <param name="target"></param>
		[SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
		public static void CopyStream(Stream source, MemoryStream target, long length) {
			if (source == null) {
				throw new ArgumentNullException("source");
			}
			if (target == null) {
				throw new ArgumentNullException("target");
			}
			if (length > 0) {
				// SetLength only reserves the size; writing still starts at the target's current
				// position.
				target.SetLength(length);
			}

			CopyStream(source, target);
		}

		/// <summary>
		/// Copie un stream dans un autre
		/// </summary>
		/// <param name="source"></param>
		/// <param name="target"></param>
		/// <param name="length"></param>
		/// <param name="bufSize"></param>
		public static void CopyStream(Stream source, Stream target, long length, int bufSize) {
			// On copie les blocs à chaque fois de taille bufSize
			long pointer = 0;
			// Example: length 10000 and bufSize 4096 gives two 4096-byte blocks and then 1808
			// bytes.
			while (pointer + bufSize < length) {
				CopyStream(source, target, bufSize);
				pointer += bufSize;
			}
			// On copie le reste
			int lastBufSize = (int)(length - pointer);
			CopyStream(source, target, lastBufSize);
		}

		/// <summary>
		/// Copie un steam dans un autre
		/// </summary>
		/// <param name="source"></param>
		/// <param name="target"></param>
		/// <param name="length"></param>
		public static void CopyStream(Stream source, Stream target, int length) {
			if (source == null) {
				throw new ArgumentNullException("source");
			}
			if (target == null) {
				throw new ArgumentNullException("target");
			}

			// Reads repeatedly until length bytes are read or the source ends.
			byte[] buffer = new byte[length];
			int readLen = 0;
			int totalRead = 0;

			while (totalRead < length && (readLen = source.Read(buffer, totalRead, length - totalRead)) > 0) {
				totalRead += readLen;
			}
			target.Write(buffer, 0, totalRead);
		}

		/// <summary>
		/// Compare le contenu de deux flux (dans un cas, on compare une ligne bien délimitée avec un stream représentant une ligne dans un fichier assez gros)
		/// </summary>
		/// <param name="streamFirst">1er stream</param>
		/// <param name="streamLast">2nd stream</param>
		/// <returns></returns>
		public static bool Compare(Stream streamFirst, Stream streamLast) {

			// on vérifie que les deux flux sont null, si c'est le cas, on retourne true
			if (streamFirst == null && streamLast == null) {
				return true;
			}

			// si un seul des deux flux est null, on retourne false.
			if ((streamFirst == null) ^ (streamLast == null)) {
				return false;
			}

			// Déclaration du tampon 
			byte[] bufferFirst = new byte[4096];
			byte[] bufferLast = new byte[4096];

			// déclaration du nombre d'octets lus par appel de la méthode Read(...) pour chaque flux
			int readBytesFirst = 0;
			int readBytesLast = 0;

			// on lit le flux (4096 octets par itération), si l'opération de lecture retourne zéro, c'est qu'on est en fin de fichier
			while ((readBytesFirst = streamFirst.Read(bufferFirst, 0, 4096)) > 0) {
				// on lit le contenu du second fichier
				readBytesLast = streamLast.Read(bufferLast, 0, 4096);

				// si le nombre d'octets lus de chaque flux n'est pas identique, c'est que les deux fichiers sont forcement différent, on retourne direct false
				if (readBytesFirst != readBytesLast) {
					return false;
				}

				// on exécute le traitement de contrôle du contenu des deux flux
				if (!CompareBytes(bufferFirst, bufferLast)) {
					return false;
				}
			}

			return streamLast.Read(bufferLast, 0, 4096) == 0;
		}

		/// <summary>
		/// Retourne vrai, si les deux buffers sont identiques
		/// </summary>
		/// <param name="bufferOne">Borne brute</param>
		/// <param name="bufferTwo">Borne importé</param>
		/// <returns>True si le contenu des buffers est identique</returns>
		internal static bool CompareBytes(byte[] bufferOne, byte[] bufferTwo) {
			return CompareBytes(bufferOne, bufferTwo, -1);
		}

		/// <summary>
		/// Retourne vrai, si les deux buffers sont identiques
		/// </summary>
		/// <param name="bufferOne">Borne brute</param>
		/// <param name="bufferTwo">Borne importé</param>
		/// <param name="lengthToVerify">la longueur des données à contrôler</param>
		/// <returns>True si le contenu des buffers est identique pour la taille concerné</returns>
		internal static bool CompareBytes(byte[] bufferOne, byte[] bufferTwo, int lengthToVerify) {
			return CompareBytes(bufferOne, 0, bufferTwo, 0, lengthToVerify);
		}

		/// <summary>
		/// Retourne vrai, si les deux buffers sont identiques
		/// </summary>
		/// <param name="bufferOne">Borne brute</param>
		/// <param name="offsetOne">L'offset du premier buffer pour démarrer la comparaison</param>
		/// <param name="bufferTwo">Borne importé</param>
		/// <param name="offsetTwo">L'offset du 2nd buffer pour démarrer la comparaison</param>
		/// <param name="lengthToVerify">la longueur des données à contrôler</param>
		/// <returns>True si le contenu des buffers est identique pour la taille concerné</returns>
		internal static bool CompareBytes(byte[] bufferOne, int offsetOne, byte[] bufferTwo, int offsetTwo, int lengthToVerify) {
			if (bufferOne == null) {
				throw new ArgumentNullException("bufferOne", "Without available buffer, the comparator cann't be run!");
			}
			if (bufferTwo == null) {
				throw new ArgumentNullException("bufferTwo", "Without available buffer, the comparator cann't be run!");
			}

			// Ajustement des offsets négatives
			if (offsetOne < 0) {
				offsetOne = 0;
			}
			if (offsetTwo < 0) {
				offsetTwo = 0;
			}
			// A negative length means "compare whole buffers", which requires equal array lengths.
			if (lengthToVerify < 0) {
				if (bufferOne.Length != bufferTwo.Length) {
					return false;
				}
				lengthToVerify = bufferOne.Length;
			} else if (bufferOne.Length < lengthToVerify || bufferTwo.Length < lengthToVerify) {
				return false;
			}

			// On compare pour la longueur indiquée
			for (int i = 0; i < lengthToVerify; i++) {
				if (bufferOne[offsetOne + i] != bufferTwo[offsetTwo + i]) {
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Copie depuis un stream dans un tableau de byte donnée
		/// </summary>
		/// <param name="source">Le stream d'origine</param>
		/// <param name="target">Le tableau de destination</param>
		/// <param name="offset">L'offset initial à partir duquel on démarre la copie</param>
		/// <param name="lenght">La longueur à copier</param>
		public static void CopyTo(Stream source, byte[] target, int offset, long lenght) {
			if (source == null) {
				throw new ArgumentNullException("source");
			}
			if (target == null) {
				throw new ArgumentNullException("target");
			}
			if (lenght <= 0) {
				throw new ArgumentNullException("lenght");
			}
			if (lenght > source.Length) {
				throw new ArgumentOutOfRangeException("lenght");
			}
			// The check adds offset instead of subtracting it, so an overflowing copy can still
			// fail later in BlockCopy.
			if (lenght > target.Length + offset) {
				throw new ArgumentOutOfRangeException("target");
			}
			// On ajuste l'offset si negative
			if (offset < 0) {
				offset = 0;
			}

			// on demarre la recopie
			const int BufferSizeMax = 4096;
			var buf = new byte[BufferSizeMax];
			int readLength = 0;
			int offsetint = offset;
			// Reads at most lenght bytes, starting from the source's current position.
			long remaining = lenght;
			while (remaining > 0 && (readLength = source.Read(buf, 0, (int)Math.Min(BufferSizeMax, remaining))) > 0) {
				Buffer.BlockCopy(buf, 0, target, offsetint, readLength);
				offsetint += readLength;
				remaining -= readLength;
			}
		}

		/// <summary>
		/// Copie depuis un tableau de byte donnée vers un stream
		/// </summary>
		/// <param name="source">Le tableau d'origine</param>
		/// <param name="offset">L'offset initial à partir duquel on démarre la copie</param>
		/// <param name="lenght">La longueur à copier</param>
		/// <param name="target">Le stream de destination</param>
		public static void CopyFrom(byte[] source, int offset, long lenght, Stream target) {
			if (source == null) {
				throw new ArgumentNullException("source");
			}
			if (target == null) {
				throw new ArgumentNullException("target");
			}
			if (lenght <= 0) {
				throw new ArgumentNullException("lenght");
			}
			if (offset + lenght > source.Length) {
				throw new ArgumentOutOfRangeException("lenght");
			}

			// On ajuste l'offset si negative
			if (offset < 0) {
				offset = 0;
			}

			// on demarre la recopie
			const int BufferSizeMax = 4096;
			var buf = new byte[BufferSizeMax];
			int readLength = BufferSizeMax;
			// The chunk size is 4096 bytes, or lenght when that is smaller.
			if (readLength > lenght) {
				readLength = (int)lenght;
			}
			long totalLength = 0;

			// With a positive offset, one chunk is written first, and the loop then continues from
			// offset plus that chunk's size.
			if (offset > 0) {
				Buffer.BlockCopy(source, offset, buf, 0, readLength);
				target.Write(buf, 0, readLength);
				totalLength += readLength;
			}

			while (totalLength < lenght) {
				if (totalLength + readLength > lenght) {
					readLength = (int)(lenght - totalLength);
				}
				Buffer.BlockCopy(source, offset + (int)totalLength, buf, 0, readLength);
				target.Write(buf, 0, readLength);
				totalLength += readLength;
			}
		}


		public static void ToFile(Stream source, string targetFileName, bool keepCurrentPos = true) {
			using (FileStream fs = new FileStream(targetFileName, FileMode.Create)) {
				// The file is opened with Create, so the position is 0 and keepCurrentPos seeks
				// back to the file's start before it is closed.
				var oldPos = fs.Position;

				try {
					StreamHelper.CopyStream(source, fs);
				} finally {
					if (keepCurrentPos) {
						fs.Seek(oldPos, SeekOrigin.Begin);
					}
				}
			}
		}
		#endregion
	}
}
