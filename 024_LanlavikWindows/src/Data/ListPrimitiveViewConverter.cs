using System;
using System.Collections.Generic;
using System.Windows.Data;
using System.Globalization;

namespace Lanlavik.Windows.Data
{
    /// <summary>
    /// Convertit la propriété publique du type liste fortement typé en véritables IListPrimitiveView.
    /// </summary>
    /// <remarks>
    /// Adapter le wrapping d'une IList en IListPrimitiveView à chaque accès
    ///  plutôt qu'à la construction de l'adapter. Objectifs : lisser les manipulations d'erreurs / exceptions ;
    ///  affecter le DataContext correct pour les appels de l'adapter pour ToDataModel
    /// </remarks>
    internal class ListPrimitiveViewConverter : IValueConverter
    {
        static ListPrimitiveViewConverter _instance;


        /// <summary>
        /// Private so that Instance is the only way to get one.
        /// </summary>
        private ListPrimitiveViewConverter()
        {
        }

        public static ListPrimitiveViewConverter Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new ListPrimitiveViewConverter();
                return _instance;
            }
        }



        #region IValueConverter Membres

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only values implementing IListPrimitiveViewAdapterInternal are swapped for their
            // PrimitiveViews; null and any other value reach the return below unchanged.
            var adapter = value as IListPrimitiveViewAdapterInternal;
            if (adapter != null)
                return adapter.PrimitiveViews;

            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // No reverse mapping: the target's value goes back as is, so an adapter unwrapped by
            // Convert is never rebuilt here.
            return value;
        }

        #endregion



    }

}
