using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace Lanlavik.Progiciel.Windows.Diagnostics.TraceListener.UmlControls
{
    /// <summary>
    /// converter utilisable en xaml associant à un <see cref="ISequentialMessage"/> une cellule du diagramme UML
    /// </summary>
    public sealed class MessageToSequentialCellConverter : IValueConverter
    {
        #region IValueConverter Membres

        /// <summary>
        /// <see cref="IValueConverter.Convert"/>
        /// </summary>
        /// <param name="value">
        /// l'instance originale de message que l'on veut comverir pour représenter une célule du diagramme de sequence UML
        /// ce peut être des instances issues de types différents, c'est géré pour faire la conversion dans tous les cas
        /// </param>
        /// <param name="targetType"> <see cref="IValueConverter.Convert"/> </param>
        /// <param name="parameter">le numéro de colonne UML à traiter </param>
        /// <param name="culture"> <see cref="IValueConverter.Convert"/> </param>
        /// <returns>une instance de <see cref="SequentialCellBase"/></returns>
        object IValueConverter.Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The column number comes from the XAML ConverterParameter as text. A missing or
            // non-integer parameter yields null and no cell, with no exception.
            if (parameter == null)
            {
                return null;
            }

            var column = 0;
            if (!int.TryParse(parameter.ToString(), out column))
            {
                return null;
            }

            // A value that is not an ISequentialMessage is handed to the
            // ConvertToSequentialMessage handlers. If no handler is attached or none supplies a
            // message, the result is null.
            ISequentialMessage message = this.GetSequentialMessage(value);
            if (message == null)
            {
                return null;
            }

            // Stop messages skip the matrix entirely and always produce a Stop cell, whatever the
            // column.
            SequentialCellType cellType = SequentialCellType.Stop;
            if (!message.IsStop)
            {
                // The three comparisons are mutually exclusive, and the value maps the column's
                // position to an index: 0 when the message starts left of this column, 1 when it
                // starts here, 2 when it starts to the right. For example, StartColumn 3 with
                // column 5 gives 0.
                int startIndex = 0;

                if (message.StartColumn < column)
                {
                    startIndex = 0;
                }
                if (message.StartColumn == column)
                {
                    startIndex = 1;
                }
                if (message.StartColumn > column)
                {
                    startIndex = 2;
                }

                // This uses the same encoding for the end column. For example, StartColumn 3 and
                // EndColumn 5 at column 4 give [0,2], a Link cell, while at column 5 they give
                // [0,1], FromLeft.
                int endIndex = 0;

                if (message.EndColumn < column)
                {
                    endIndex = 0;
                }
                if (message.EndColumn == column)
                {
                    endIndex = 1;
                }
                if (message.EndColumn > column)
                {
                    endIndex = 2;
                }

                // The first index is the Nature enum value cast to int, so Nature must stay in the
                // range 0..2 and in the same order as the matrix blocks (Start, End, InLine), or
                // this throws IndexOutOfRangeException.
                cellType = _cellsTypes[(int)message.Nature, startIndex, endIndex];
            }

            return new SequentialCellBase(message, column, cellType);
        }

        /// <summary>
        /// This converter is one-way only.
        /// </summary>
        object IValueConverter.ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        } 

        #endregion

        static MessageToSequentialCellConverter()
        {
            //// --------------------------------------------------------
            ////	matrice des cas :
            ////		  |           Start        |          stop         |           inline       |
            ////		  |  from   item    to     | from    item    to    | from    item    to     |
            //// ---------+------------------------+-----------------------+------------------------+
            //// nothing  |  -       -       midl  |  -       -       end  |  -       -       midl  |
            //// ---------+------------------------+-----------------------+------------------------+
            //// left     | start  start    midl   |  end     end    midl  |  line   line    midl   |
            //// ---------+------------------------+-----------------------+------------------------+
            //// item     | start  start   start   |  end     end     end  |  line   line    line   |
            //// ---------+------------------------+-----------------------+------------------------+
            //// right    | midl   start    start  |  midl    end     end  |  midl   line    line   |
            //// ---------+------------------------+-----------------------+------------------------+
            const SequentialCellType X = SequentialCellType.Empty;
            #region matrice _cellTypes
            // Indexed as [nature, startIndex, endIndex]. The diagonal corners [0,0] and [2,2] are
            // Empty because the message lies wholly on one side of the column. [1,1] is a self
            // message.
            _cellsTypes = new[,,]
			{
				{ 
					{ X,  SequentialCellType.StartFromLeft,   SequentialCellType.StartLink    }, 
					{ SequentialCellType.StartToLeft, SequentialCellType.StartItSelf,         SequentialCellType.StartToRight  }, 
					{ SequentialCellType.StartLink,   SequentialCellType.StartFromRight,                        X  }, 
				}, 
				{ 
					{ X,  SequentialCellType.EndFromLeft,   SequentialCellType.EndLink    }, 
					{ SequentialCellType.EndToLeft, SequentialCellType.EndItSelf,           SequentialCellType.EndToRight  }, 
					{ SequentialCellType.EndLink,   SequentialCellType.EndFromRight,                        X  }, 
				}, 
				{  
					{ X,  SequentialCellType.InLineFromLeft,  SequentialCellType.InLineLink    }, 
					{ SequentialCellType.InLineToLeft, SequentialCellType.InLineItSelf,                     SequentialCellType.InLineToRight}, 
					{  SequentialCellType.InLineLink, SequentialCellType.InLineFromRight,                        X  }, 
				}, 
			};
            #endregion
        }

        internal event EventHandler<ConvertToSequentialMessageEventArgs> ConvertToSequentialMessage;


        private ISequentialMessage GetSequentialMessage(object originalMessage)
        {
            var m = originalMessage as ISequentialMessage;
            if (m == null && this.ConvertToSequentialMessage != null)
            {
                var args = new ConvertToSequentialMessageEventArgs(originalMessage);
                this.ConvertToSequentialMessage(this, args);
                m = args.SequentialMessage;
            }

            return m;
        }
        /// <summary>
        /// Built once in the static constructor and shared read-only by all instances.
        /// </summary>
        private static readonly SequentialCellType[, ,] _cellsTypes;
    }
}
