using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using Lanlavik.Exceptions;
using Lanlavik.IO.Imapi;

namespace Lanlavik.IO
{
    /// <summary>
    /// Base of the disc burning services: the recorders found, the media in the selected one, the items to burn,
    /// the burn options, and the events that report the burn or erase run in the background.
    /// </summary>
    public abstract class BurningBase : DisposableBase
    {
        private readonly List<string> _driverList = new List<string>();
        private readonly List<IMediaItem> _listItems = new List<IMediaItem>();

        public event EventHandler Burning;
        public event ProgressChangedEventHandler BurningProgress;
        public event RunWorkerCompletedEventHandler Burned;
        public event EventHandler Erasing;
        public event ProgressChangedEventHandler ErasingProgress;
        public event RunWorkerCompletedEventHandler Erased;
        public event ExceptionEventHandler Error;

        /// <summary>
        /// Roots of the recorders' drives, for example "E:\".
        /// </summary>
        public List<string> DriverList
        {
            get { return _driverList; }
        }

        /// <summary>
        /// Items burned by the next burn; cleared when a burn or erase ends.
        /// </summary>
        internal List<IMediaItem> ListItems
        {
            get { return _listItems; }
        }

        public string CurrentError { get; protected set; }
        public string CurrentStatus { get; protected set; }
        public int CurrentPercent { get; protected set; }
        public IMAPI_MEDIA_PHYSICAL_TYPE CurrentMedia { get; protected set; }
        public string CurrentMediaType { get; protected set; }
        public long CurrentTotalDiscSize { get; protected set; }

        public string VolumeName { get; set; }
        public bool CloseMedia { get; set; }
        public bool EjectMedia { get; set; }
        public bool FullErase { get; set; }

        /// <summary>
        /// Arguments of the background work while it is starting; null otherwise.
        /// </summary>
        protected DoWorkEventArgs DoWorkArgs { get; set; }

        /// <summary>
        /// True from the start of a burn or erase until its background work has started.
        /// </summary>
        protected bool IsBeginning { get; set; }

        /// <summary>
        /// True when the path is on the drive of a recorder.
        /// </summary>
        public bool IsBurnableMedia(string path)
        {
            string root = (path != null) ? Path.GetPathRoot(path) : null;
            return !string.IsNullOrEmpty(root) && DriverList.Contains(root.ToUpperInvariant());
        }

        public abstract string SupportedMedias(string device);

        public abstract long GetMediaSize(string device);

        public abstract void DetectMedia(string device);

        public abstract void BurnOn(string drive, bool verifyAfterBurning);

        public abstract void CleanDrive(string driveName);

        protected void DoError(object sender, Exception exception)
        {
            Error?.Invoke(sender, new ExceptionEventArgs(exception));
        }

        protected void DoBurning(object sender)
        {
            Burning?.Invoke(sender, EventArgs.Empty);
        }

        protected void DoBurningProgress(object sender, ProgressChangedEventArgs e)
        {
            BurningProgress?.Invoke(sender, e);
        }

        protected void DoBurned(object sender, RunWorkerCompletedEventArgs e)
        {
            Burned?.Invoke(sender, e);
        }

        protected void DoErasing(object sender)
        {
            Erasing?.Invoke(sender, EventArgs.Empty);
        }

        protected void DoErasingProgress(object sender, ProgressChangedEventArgs e)
        {
            ErasingProgress?.Invoke(sender, e);
        }

        protected void DoErased(object sender, RunWorkerCompletedEventArgs e)
        {
            Erased?.Invoke(sender, e);
        }
    }
}
