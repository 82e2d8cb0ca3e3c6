/*
 * Copies the outcome of a background request into provide-side arguments: the image name and
 * index, the image stream, whether another image follows, and the request's business result. A
 * null request throws ArgumentNullException before anything is read.
 */
using System;
using System.IO;
using Lanlavik.Reporting.Behaviors;
using Lanlavik.Reporting.Data.Behaviors.Request;

namespace Lanlavik.Reporting.Data.Behaviors.Provide
{
    public class ProvideBackgroundEventArgs : BehaviorEventArgs
    {
        #region Properties
        
        internal string ImageName { get; private set; }
        
        internal int ImageIndex { get; private set; }
        
        public Stream ImageStream { get; private set; }
        
        public bool HasNextImage { get; private set; }

        #endregion

        #region Constructors

        public ProvideBackgroundEventArgs(NeedBackgroundEventArgs needArgs)
        {
            if (needArgs == null)
            {
                throw new ArgumentNullException("needArgs");
            }

            this.ImageName = needArgs.ImageName;
            this.ImageIndex = needArgs.ImageIndex;
            // The Stream reference is shared with the request, not copied, so both objects point
            // at the same stream.
            this.ImageStream = needArgs.ImageStream;
            this.HasNextImage = needArgs.HasNextImage;
            this.BusinessResult.Merge(needArgs.BusinessResult);
        }

        #endregion
    }
}
