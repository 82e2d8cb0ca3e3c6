/*
 * Holds DynamicRow items as an observable collection and describes their properties to grids
 * through ITypedList, using the first row's properties. It also exposes a header column width with
 * change notification, and an insert that reaches its position one dispatcher pass later.
 */
using System;
using System.ComponentModel;
using Microsoft.Windows.Controls;
using System.Windows.Data;
using System.Collections.ObjectModel;


namespace Lanlavik.Windows.Data
{
    public class DynamicRowCollection : ObservableCollection<DynamicRow>, ITypedList, INotifyPropertyChanged
    {
        /// <summary>
        /// Defaults to an Auto width.
        /// </summary>
        private DataGridLength _headerColumnWidth = new DataGridLength(1, DataGridLengthUnitType.Auto);
        public DataGridLength HeaderColumnWidth
        {
            get
            {

                return _headerColumnWidth;
            }

            set
            {
                _headerColumnWidth = value;
                RaisePropertyChanged("HeaderColumnWidth");
            }
        }

        /// <summary>
        /// Appends now, then moves the item to index later at Render priority on the application
        /// dispatcher. The source position is captured at append time, so changes to the collection
        /// before the move runs change what is moved and where.
        /// </summary>
        public void InsertDispatched(int index, DynamicRow item)
        {

            this.Add(item);
            int sourceIndex = this.Count - 1;
            ApplicationBase.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                Move(sourceIndex, index);

            }), System.Windows.Threading.DispatcherPriority.Render);
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                var e = new PropertyChangedEventArgs(propertyName);
                PropertyChanged(this, e);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        #region ITypedList Membres

        /// <summary>
        /// Uses the descriptors of the first row only. An empty collection, or a first item that is
        /// the new-item placeholder, gives an empty collection.
        /// </summary>
        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            PropertyDescriptorCollection PropertyDescriptorCollection = new PropertyDescriptorCollection(null, false);

            object myObject = null;
            if (this.Count != 0)
                myObject = this[0];

            if (myObject != null && !ReferenceEquals(myObject, CollectionView.NewItemPlaceholder))
            {
                PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(myObject);
                foreach (PropertyDescriptor item in pdc)
                {
                    PropertyDescriptorCollection.Add(item);
                }
            }
            return PropertyDescriptorCollection;
        }

        public string GetListName(PropertyDescriptor[] listAccessors)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
