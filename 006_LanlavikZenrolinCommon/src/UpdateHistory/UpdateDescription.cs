/*
 * Plain data holder for one downloaded update file as its view shows it: names, identifier, error
 * text and download state, plus an attempt count and start and end times that stay null until set.
 */
using System;
using System.Collections.Generic;

namespace Lanlavik.Zenrolin.Common.UpdateHistory
{
    /// <summary>
    /// Entity shown by <see cref="UpdateDescriptionView"/>.
    /// </summary>
    public class UpdateDescription
    {
        public string ErrorMessage { get; set; }
        public string FileName { get; set; }
        public string SimpleFileName { get; set; }
        public Int32? Attemps { get; set; }
        public string FileId { get; set; }
        public DownloadState DownloadState { get; set; }
        public Nullable<DateTime> DownloadStartDate { get; set; }
        public Nullable<DateTime> DownloadEndDate { get; set; }
    }
}
