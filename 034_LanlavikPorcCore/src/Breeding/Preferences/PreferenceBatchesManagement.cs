/*
 * Stores the batch-management mode as its integer value, which is the only member marked for
 * serialization. BatchesManagementMode converts to and from that integer through EnumHelper and
 * GetNumericValue, and holds no state of its own.
 */
using System.Runtime.Serialization;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Preferences
{
    [DataContract]
    public class PreferenceBatchesManagement
    {
        [DataMember]
        [Preference(Preference.BatchesManagementMode)]
        public int BatchesManagementModeValue { get; set; }
        public BatchesManagementMode BatchesManagementMode
        {
            get { return EnumHelper.GetValueOfEnum<BatchesManagementMode>(BatchesManagementModeValue); }
            set { BatchesManagementModeValue = value.GetNumericValue(); }
        }
    }
}
