using System;

namespace Lanlavik.QrCodeEncoder.Common
{
    /// <summary>  
    /// A class which wraps a 2D array of bytes.  
    /// </summary>
    internal sealed class ByteMatrix
    {
        /// <summary>
        /// Stored as [row, column], that is [y, x]. The indexer takes (x, y) and swaps them, so
        /// Width is dimension 1 and Height is dimension 0.
        /// </summary>
        private readonly sbyte[,] m_Bytes;

        /// <summary>  
        /// Access an element.  
        /// </summary>
        internal sbyte this[int x, int y]
        {
            get
            {
                return m_Bytes[y, x];
            }
            set
            {
                this.m_Bytes[y, x] = value;
            }
        }

        /// <summary>  
        /// Gets the width.  
        /// </summary>  
        internal int Width
        {
            get
            {
                return m_Bytes.GetLength(1);
            }
        }

        /// <summary>  
        /// Gets the height.  
        /// </summary>  
        internal int Height
        {
            get
            {
                return m_Bytes.GetLength(0);
            }
        }

        /// <summary>  
        /// Basic constructor.  
        /// </summary>  
        internal ByteMatrix(int width, int height)
        {
            // For example, width 3 and height 2 allocate sbyte[2, 3].
            m_Bytes = new sbyte[height, width];
        }

        /// <summary>  
        /// Clear the matrix with the specified value.  
        /// </summary>  
        internal void Clear(sbyte value)
        {
            ForAll((x, y, matrix) => matrix[x, y] = value);
        }

        /// <summary>  
        /// Iterate over the matrix.  
        /// </summary>  
        internal void ForAll(Action<int, int, ByteMatrix> action)
        {
            // Visits row by row with x changing fastest. A 3x2 matrix is visited as (0,0), (1,0),
            // (2,0), (0,1), (1,1), (2,1).
            for (int y = 0; y < Height; y++)
            {
                for (int x = 0; x < Width; x++)
                {
                    action(x, y, this);
                }
            }
        }
    }
}
