using System;
using System.Globalization;

namespace Lanlavik.Windows.DocumentManagement.Scanner
{
    /// <summary>
    /// Allows to specify image processing to apply after document acquisition.
    /// </summary>
    public class ScannerImageProcessing : Lanlavik.Data.FreezableBindableObjectBase<ScannerImageProcessing>
    {
        #region Fields

        // Auto crop borders.
        private Boolean? _autoCropBorders;
        // Auto deskew.
        private Boolean? _autoDeskew;
        // Auto discard blank pages.
        private Boolean? _autoDiscardBlankPages;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ScannerImageProcessing"/> class.
        /// </summary>
        public ScannerImageProcessing()
        { }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Try to crop document borders.
        /// </summary>
        public Boolean AutoCropBorders
        {
            // An unset value reads as false. ToString uses the backing field, so it can tell unset
            // from explicitly false.
            get { return _autoCropBorders.HasValue ? _autoCropBorders.Value : false; }
            set
            {
                // Comparing against the effective value means setting the default on an unset
                // field does nothing and leaves it unset. A frozen instance throws only on a real
                // change.
                if (AutoCropBorders != value)
                {
                    CheckIsNotFrozen();

                    _autoCropBorders = value;
                    RaisePropertyChanged("AutoCropBorders");
                }
            }
        }

        /// <summary>
        /// Enable deskewing on documents.
        /// </summary>
        public Boolean AutoDeskew
        {
            get { return _autoDeskew.HasValue ? _autoDeskew.Value : false; }
            set
            {
                if (AutoDeskew != value)
                {
                    CheckIsNotFrozen();

                    _autoDeskew = value;
                    RaisePropertyChanged("AutoDeskew");
                }
            }
        }

        /// <summary>
        /// Forces the scanner to discard blank pages after scanning the document.
        /// </summary>
        public Boolean AutoDiscardBlankPages
        {
            // Unlike the other options, an unset value reads as true, so blank pages are discarded
            // by default.
            get { return _autoDiscardBlankPages.HasValue ? _autoDiscardBlankPages.Value : true; }
            set
            {
                if (AutoDiscardBlankPages != value)
                {
                    CheckIsNotFrozen();

                    _autoDiscardBlankPages = value;
                    RaisePropertyChanged("AutoDiscardBlankPages");
                }
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Copies the specified source.
        /// </summary>
        /// <param name="source">The source.</param>
        protected override void Assign(ScannerImageProcessing source)
        {
            // Copies effective values through the setters. Unset source fields therefore become
            // defaults, and change notifications fire only for values that differ.
            if (source == null)
                throw new ArgumentNullException("source");

            //Assign base members.
            base.Assign(source);

            // Assign members.
            this.AutoCropBorders = source.AutoCropBorders;
            this.AutoDeskew = source.AutoDeskew;
            this.AutoDiscardBlankPages = source.AutoDiscardBlankPages;
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override String ToString()
        {
            // Only explicitly set options appear, each ending with "|", for example
            // "ImageProcessing: AutoDeskew=True|". With none set, only the prefix is returned.
            String description = "ImageProcessing: ";

            if (_autoCropBorders.HasValue == true)
                description += String.Format(CultureInfo.InvariantCulture, "AutoCropBorders={0}|", _autoCropBorders.Value);

            if (_autoDeskew.HasValue == true)
                description += String.Format(CultureInfo.InvariantCulture, "AutoDeskew={0}|", _autoDeskew.Value);

            if (_autoDiscardBlankPages.HasValue == true)
                description += String.Format(CultureInfo.InvariantCulture, "AutoDiscardBlankPages={0}|", _autoDiscardBlankPages.Value);

            return description;
        }

        #endregion Methods
    }
}
