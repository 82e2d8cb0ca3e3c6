/*
 * Holds the list of business violations exchanged with native code, serialized by
 * DataContractSerializer with an empty namespace. Success is judged only by Error-level entries: a
 * result with warnings alone, or with no entries at all, counts as successful.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Lanlavik.Runtime.InteropServices.Data
{
    [DataContract(Namespace = "")]
    public class InteropBusinessResult
    {
        #region Constructor

        public InteropBusinessResult()
        {
             
        }
          
        #endregion

        #region Fields

        /// <summary>
        /// The container is created inline, so a result built with new starts with an empty
        /// violation list.
        /// </summary>
        [DataMember(Order = 0)]
        private InteropBusinessViolationCollectionContainer aInteropBusinessViolationCollectionContainer = new InteropBusinessViolationCollectionContainer();
        #endregion

        #region Properties
        public bool IsSuccess
        {
            get { return !HasViolations(InteropBusinessViolationLevel.Error); }
        }

        public List<InteropBusinessViolation> InteropBusinessViolationCollection
        {
            get { return this.aInteropBusinessViolationCollectionContainer.Items; }
        }

        #endregion

        #region Methods

        public bool HasViolations()
        {
            return this.InteropBusinessViolationCollection.Count > 0;
        }

        public bool HasViolations(string violationCode)
        {
            // Codes are compared with ordinal, case-sensitive string equality.
            return this.InteropBusinessViolationCollection.Any(i => i.ViolationError == violationCode);
        }

        public bool HasViolations(InteropBusinessViolationLevel action)
        {
            // Matches the level exactly, so asking for Warning ignores Error entries.
            return this.InteropBusinessViolationCollection.Any(i => i.Level == action);
        }
        #endregion

    }
}
