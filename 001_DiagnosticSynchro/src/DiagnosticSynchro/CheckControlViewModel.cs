/*
 * Holds the state of one check for a WPF view: its label, result text, approval flag, result
 * visibility and two detail collections. Each setter compares the new value with the stored one
 * and calls OnPropertyChanged with the property name only when it differs, so bindings refresh
 * once per real change. The collection getters create an empty collection on first read and never
 * return null.
 */
using System.Collections.ObjectModel;
using System.Windows;
using DiagnosticSynchro.Entities;
using DiagnosticSynchro.Tools;

namespace DiagnosticSynchro
{
    public class CheckControlViewModel : ViewModelBase
    {
        #region -> Members

        private string _checkLabel;
        private string _resultText;
        /// <summary>
        /// With these defaults a new check is not approved and shows no result until a caller sets
        /// them.
        /// </summary>
        private bool _isApproved = false;
        private Visibility _resultVisibility = Visibility.Hidden;
        private ObservableCollection<CheckControlDetail> _detailList;
        private bool _detailWithInfos;
        private ObservableCollection<CheckControlDetailWithInfo> _detailListWithInfo;

        #endregion
        #region -> Properties

        public string CheckLabel
        {
            get { return _checkLabel; }
            set
            {
                // Equal values skip notification, which avoids redundant binding updates.
                if (_checkLabel != value)
                {
                    _checkLabel = value;
                    // The string must match the property name exactly, or bindings on CheckLabel
                    // will not refresh.
                    OnPropertyChanged("CheckLabel");
                }
            }
        }

        public string ResultText
        {
            get { return _resultText; }
            set
            {
                if (_resultText != value)
                {
                    _resultText = value;
                    OnPropertyChanged("ResultText");
                }
            }
        }

        public bool IsApproved
        {
            get { return _isApproved; }
            set
            {
                if (_isApproved != value)
                {
                    _isApproved = value;
                    OnPropertyChanged("IsApproved");
                }
            }
        }
        
        public Visibility ResultVisibility
        {
            get { return _resultVisibility; }
            set
            {
                if (_resultVisibility != value)
                {
                    _resultVisibility = value;
                    OnPropertyChanged("ResultVisibility");
                }
            }
        }

        public CheckControlViewModel()
        {
            ;
        }

        public ObservableCollection<CheckControlDetail> DetailList
        {
            get
            {
                // Lazy creation means that after a null is assigned, the next read builds a fresh
                // empty list.
                if (_detailList == null)
                    _detailList = new ObservableCollection<CheckControlDetail>();
                return _detailList;
            }
            set
            {
                // This is a reference comparison: assigning the same instance raises nothing,
                // while a new instance notifies bindings so they rebind to it.
                if (_detailList != value)
                {
                    _detailList = value;
                    OnPropertyChanged("DetailList");
                }
            }
        }

        public ObservableCollection<CheckControlDetailWithInfo> DetailListWithInfo
        {
            get
            {
                // Follows the same lazy creation rule as DetailList.
                if (_detailListWithInfo == null)
                    _detailListWithInfo = new ObservableCollection<CheckControlDetailWithInfo>();
                return _detailListWithInfo;
            }
            set
            {
                if (_detailListWithInfo != value)
                {
                    _detailListWithInfo = value;
                    OnPropertyChanged("DetailListWithInfo");
                }
            }
        }

        #endregion
    }
}
