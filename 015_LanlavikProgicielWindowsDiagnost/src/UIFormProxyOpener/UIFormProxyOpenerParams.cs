using System.ComponentModel;
using System.Windows;

namespace Lanlavik.Progiciel.Windows.Diagnostics.UIFormProxyOpener {
    /// <summary>
    /// Business class containing the user selected values.
    /// </summary>
    public class UIFormProxyOpenerParams : INotifyPropertyChanged {
        public UIFormProxyOpenerParams() {
            // Opening time is measured by default and the first category is selected; every other
            // option starts false.
            OpeningTime = true;
            SelectedCategoryIndex = 0;
            // Requires a running Application whose type is Lanlavik.Windows.ApplicationBase: the
            // cast throws otherwise, so these params cannot be built outside that host. The
            // default folder is a subfolder of the application path.
            GeneratedImagesDirectory = ((Lanlavik.Windows.ApplicationBase)Application.Current).ApplicationPath + @"\UIFormProxyOpenerGeneratedImages";
        }

        /// <summary>
        /// Whether to generate a png image of each form at its opening time
        /// </summary>
        public bool GenerateImages {
            get;
            set;
        }

        private string _generatedImagesDirectory;
        /// <summary>
        /// The directory in which the png are generated
        /// </summary>
        public string GeneratedImagesDirectory {
            get {
                return _generatedImagesDirectory;
            }
            set {
                // Ordinal comparison, so a path differing only in letter case counts as a change
                // and notifies. Setting the same value, or null over null, raises nothing.
                if (!string.Equals(_generatedImagesDirectory, value, System.StringComparison.Ordinal)) {
                    _generatedImagesDirectory = value;
                    // Only this property notifies; the auto-properties below raise no
                    // PropertyChanged, so bindings on them do not refresh when code changes them.
                    OnPropertyChanged("GeneratedImagesDirectory");
                }
            }
        }

        /// <summary>
        /// Whether to calculate each xaml file opening time
        /// </summary>
        public bool OpeningTime {
            get;
            set;
        }

        /// <summary>
        /// Whether the UIFormProxyOpener should simulate all tradFI and then calculate opening time : we will actually 
        /// load each view without closing any.
        /// </summary>
        public bool SimulateTrad {
            get;
            set;
        }

        /// <summary>
        /// Wether to open each view with the screen's size parameter
        /// </summary>
        public bool UseTargetScreenSize {
            get;
            set;
        }

        /// <summary>
        /// Whether we should instantiate the viewmodel AND the target window AND inject the viewmodel to the window datacontext
        /// </summary>
        public bool SimulateFah {
            get;
            set;
        }

        /// <summary>
        /// The category (in combobox) we should analyze
        /// </summary>
        public int SelectedCategoryIndex {
            get;
            set;
        }

        /// <summary>
        /// Whether to kill all windows and quit the app after a call to OpenAll 
        /// </summary>
        public bool QuitOnFinish {
            get;
            set;
        }

        /// <summary>
        /// For test purposes only, whether to open the opener by simulating a navigation.
        /// The opener will then be opened in maximize state, and will automatically quit.
        /// </summary>
        public bool TestNavigation {
            get;
            set;
        }

        /// <summary>
        /// Whether to force the visiblity of collapsed controls (tradfi only)
        /// </summary>
        public bool ForceVisibilities {
            get;
            set;
        }

        public bool OpenExpanders { get; set; }


        /// <summary>
        /// Notifies the UI that a property has been modified, MUST be used when modifying a notifying property
        /// inside the UIFormProxyOpenerParams class.
        /// </summary>
        /// <seealso cref="OnPropertyChanged"/>
        public event PropertyChangedEventHandler PropertyChanged;


        /// <summary>
        ///  This method is called by the Set accesor of GeneratedImagesDirectory. 
        /// </summary>
        protected void OnPropertyChanged(string propertyName) {
            // With no subscriber the change is silently dropped, e.g. during construction.
            if (PropertyChanged != null) {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
