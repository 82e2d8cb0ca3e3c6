/*
 * Computes Pearson hashes. A 256-entry permutation table is built once per instance and cached,
 * and each input byte is added to a running value that is then looked up in the table. The
 * multi-seed overload runs the one-byte hash once per seed, so the result is as long as the seed
 * array. The table comes from a fixed shuffle, so every instance gives the same hashes. The
 * activation keys, the machine hashes and the DES key and IV in this namespace all depend on it.
 */
using System;
using System.Diagnostics;

namespace Lanlavik.Progiciel.Data.Licence.ActivationProcess
{
    /// <summary>
    /// Algorythme de hachage Pearson
    /// </summary>
    public class PearsonHash
    {
        /// <summary>
        /// Table de Hachage Pearson 
        /// </summary>
        private byte[] pearsonHashTable;

        /// <summary>
        /// Permutation dans un tableau de valeurs dans un ordre aléatoire
        /// </summary>
        /// <returns>Tableau de Hachage Pearson</returns>
        /// <remarks>Distribution des valeurs de façon uniforme.</remarks>
        private byte[] getPearsonHashTable()
        {
            Debug.Assert(sizeof(byte) == 1, "La taille du type Byte est incorrecte");
            // Built on first use and reused for later hashes on the same instance; callers that
            // create a new PearsonHash for each call rebuild it every time.
            if (pearsonHashTable == null)
            {
                // intialisation du tableau
                pearsonHashTable = new byte[256];
                // pour i variant de 0 à 254 par 1
                for (byte i = 0; i < 255; i++)
                {
                    // Starts from the identity mapping for indices 0 to 254.
                    pearsonHashTable[i] = i;
                }
                // initialisation de j à la valeur 7
                int j = 7;

                // on passe 3 fois en revue le tableau
                for (int loop = 0; loop < 3; loop++)
                {
                    // on passe en revue les éléments du tableau
                    for (int i = 0; i < 255; i++)
                    {
                        // on récupère l'élément sur lequel on travaille
                        byte item = pearsonHashTable[i];
                        // j adds up the values seen so far, wrapping at 256, and picks the slot to
                        // swap with; the starting value 7 and the three passes fix the final
                        // order.
                        j = (j + item) % 256;
                        pearsonHashTable[i] = pearsonHashTable[j];
                        pearsonHashTable[j] = item;
                    }
                }

                pearsonHashTable[0xa1] = 255;
                return pearsonHashTable;

            }
            else
            {
                return pearsonHashTable;
            }
        }

        /// <summary>
        /// algorythme de hachage de Pearson 
        ///  dérivés de l’algorithme de hachage par pivotements
        /// </summary>
        /// <param name="data">tablaeu de données à hacher</param>
        /// <param name="seed">graine aléatoire utilisée pour le hachage (0 <= seed < 256)</param>
        /// <returns>la valeur de hachage de Pearson de dimension 8 bits</returns>
        private byte pearsonHash(byte[] data, int seed)
        {
            // The assertion exists only in Debug builds; in other builds empty data returns seed
            // mod 256 unchanged.
            Debug.Assert(data.Length > 0, "La taille du tableau de données à hacher doit etre supérieure à 0");

            // The length is folded into the start value, so inputs of different lengths start from
            // different states; e.g. seed 0x4d (77) over a 16-byte Guid starts at h = 93.
            int h = (seed + data.Length) % 256;

            Debug.Assert(h < 256);

            foreach (byte item in data)
            {
                h = (h + item) % 256;

                // Each step is h = table[(h + byte) mod 256]; e.g. h = 93 and byte 200 give index
                // 37, so the next h is table[37].
                h = (int)this.getPearsonHashTable()[h];

            }

            Debug.Assert(h < 256);


            return Convert.ToByte(h);
        }


        /// <summary>
        /// calcul la valeur de hachage de Pearson sur un tableau d'octets
        /// </summary>
        /// <param name="data">donnée à hacher</param>
        /// <param name="seed">graine aléatoire utilisée pour le hachage (0 <= seed < 256)</param>
        /// <returns>la valeur de hachage de Pearson</returns>
        public byte ComputeHash(byte[] data, int seed)
        {
            return this.pearsonHash(data, seed);
        }

        /// <summary>
        /// Permet de faire un double ou plusieurs hachages
        /// </summary>
        /// <param name="data">donnée à hacher</param>
        /// <param name="seeds">tableau de plusieurs graines</param>
        /// <returns>tableau de valeurs de hachage correspondantes</returns>
        public byte[] ComputeHash(byte[] data, int[] seeds)
        {
            // One output byte per seed, in seed order; an empty seed array gives an empty result.
            byte[] result = new byte[seeds.Length];

            for (int i = 0; i < seeds.Length; i++)
            {
                result[i] = pearsonHash(data, seeds[i]);
            }

            return result;
        }    
    }
}
