using System;
using System.Collections.ObjectModel;
using System.IO;

namespace Lanlavik.Reporting.Data.Behaviors
{
    /// <summary>
    /// Parameters for the event <see cref="IBehavior.InitializeReport"/>
    /// </summary>
    public class ReportEventArgs : Lanlavik.Reporting.Behaviors.BehaviorEventArgs
    {
        #region Fields and Properties
        /// <summary>
        /// A null value here is read back as an empty string.
        /// </summary>
        private string _reportName;
        /// <summary>
        /// Gets the relative path of the report.
        /// Empty string if path is not set.
        /// </summary>
        public string ReportName
        {
            get
            {
                if (_reportName != null)
                {
                    return _reportName;
                }
                else
                {
                    return string.Empty;
                }
            }
            internal set
            {
                // Throws when the name contains invalid file name characters. A null value would
                // throw NullReferenceException here.
                if (value.IndexOfAny(Path.GetInvalidFileNameChars()) != -1)
                {
                    throw new ArgumentOutOfRangeException("value");
                }
                _reportName = value;
            }
        }
		
        /// <summary>
        /// Gets a value indicating whether the report is new or not
        /// </summary>
        public bool IsNewReport
        {
            get
            {
                return this._isNewReport;
            }
            internal set
            {
                this._isNewReport = value;
            }
        }

        /// <summary>
        /// Defaults to true until the engine sets it.
        /// </summary>
        private bool _isNewReport = true;

        /// <summary>
		/// Gets a value indicating the context descriptions
		/// </summary>
		public Collection<IterationContextDescription> IterationContextDescriptions
		{
			get
			{
				return _iterationContextDescriptions;
			}
		}

        /// <summary>
        /// Readonly and exposed directly, so callers can change its contents.
        /// SetIterationContextDescriptions replaces the contents and keeps the same instance.
        /// </summary>
        private readonly Collection<IterationContextDescription> _iterationContextDescriptions = new Collection<IterationContextDescription>(); 


        /// <summary>
        /// Sets the context descriptions
        /// </summary>
        public void SetIterationContextDescriptions(Collection<IterationContextDescription> iterationContextDescriptions)
        {
            // Checked before Clear, so a null argument leaves the current contents untouched.
            if (iterationContextDescriptions == null)
            {
                throw new ArgumentNullException("iterationContextDescriptions");
            }
            // Clears first, then copies, so the contents are replaced rather than merged.
            this.IterationContextDescriptions.Clear();
            foreach (IterationContextDescription item in iterationContextDescriptions)
            {
                this.IterationContextDescriptions.Add(item);
            }
        }

        #endregion
    }
}
