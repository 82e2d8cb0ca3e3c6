/*
 * Exposes an UpdateJob through the EntityViewBase property system. Each job field has one static
 * descriptor, and each descriptor has one instance property that reads and writes through GetValue
 * and SetValue. The descriptors are shared by every view and are typed by entity, view and value
 * type, so each getter and setter must use the descriptor whose value type matches its own
 * property.
 */
using System;
using Lanlavik.Net.Bits;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Zenrolin.Common.UpdateDownload
{
    /// <summary>
    /// View of a download job of the updates.
    /// </summary>
    public class UpdateJobView : EntityViewBase<UpdateJob>
    {
        /// <summary>
        /// Descriptor of the view's entity as a whole rather than of one of its fields, which is
        /// why it takes no field name.
        /// </summary>
        public static readonly EntityInstanceProperty<UpdateJob, UpdateJobView> UpdateJobViewInstance = new EntityInstanceProperty<UpdateJob, UpdateJobView>();
        /// <summary>
        /// Each field descriptor names its UpdateJob property by a string. Here that string is Id,
        /// and it must stay equal to the property's name, because only the string links the two.
        /// </summary>
        public static readonly EntityValueProperty<UpdateJob, UpdateJobView, Guid> IdProperty = new EntityValueProperty<UpdateJob, UpdateJobView, Guid>("Id");
        public static readonly EntityValueProperty<UpdateJob, UpdateJobView, string> NameProperty = new EntityValueProperty<UpdateJob, UpdateJobView, string>("Name");
        public static readonly EntityValueProperty<UpdateJob, UpdateJobView, string> DescriptionProperty = new EntityValueProperty<UpdateJob, UpdateJobView, string>("Description");
        public static readonly EntityValueProperty<UpdateJob, UpdateJobView, DateTime> CreationDateProperty = new EntityValueProperty<UpdateJob, UpdateJobView, DateTime>("CreationDate");
        public static readonly EntityValueProperty<UpdateJob, UpdateJobView, DateTime> ModificationDateProperty = new EntityValueProperty<UpdateJob, UpdateJobView, DateTime>("ModificationDate");
        public static readonly EntityValueProperty<UpdateJob, UpdateJobView, DateTime> CompletedDateProperty = new EntityValueProperty<UpdateJob, UpdateJobView, DateTime>("CompletedDate");
        /// <summary>
        /// Typed by JobState from Lanlavik.Net.Bits, the same enum that UpdateJob.State uses, so
        /// the view and the entity share its values without conversion.
        /// </summary>
        public static readonly EntityValueProperty<UpdateJob, UpdateJobView, JobState> StateProperty = new EntityValueProperty<UpdateJob, UpdateJobView, JobState>("State");
        public static readonly EntityValueProperty<UpdateJob, UpdateJobView, string> LocalFileNameProperty = new EntityValueProperty<UpdateJob, UpdateJobView, string>("LocalFileName");
        public static readonly EntityValueProperty<UpdateJob, UpdateJobView, string> RemoteFileNameProperty = new EntityValueProperty<UpdateJob, UpdateJobView, string>("RemoteFileName");
        /// <summary>
        /// Kept as long, like UpdateJob.TotalLength, so file sizes beyond the int range are not cut
        /// down.
        /// </summary>
        public static readonly EntityValueProperty<UpdateJob, UpdateJobView, long> TotalLengthProperty = new EntityValueProperty<UpdateJob, UpdateJobView, long>("TotalLength");
        public static readonly EntityValueProperty<UpdateJob, UpdateJobView, long> TransferredLengthProperty = new EntityValueProperty<UpdateJob, UpdateJobView, long>("TransferredLength");
        /// <summary>
        /// The type argument, int here, must match both the entity property's type and the view
        /// property's type.
        /// </summary>
        public static readonly EntityValueProperty<UpdateJob, UpdateJobView, int> PriorityProperty = new EntityValueProperty<UpdateJob, UpdateJobView, int>("Priority");

        public Guid Id
        {
            // Reads go through the view using the descriptor declared above, not through a field.
            // The setter must use that same descriptor, or the two would touch different values.
            get { return GetValue(IdProperty); }
            set { SetValue(IdProperty, value); }
        }

        public string Name
        {
            get { return GetValue(NameProperty); }
            set { SetValue(NameProperty, value); }
        }

        public string Description
        {
            get { return GetValue(DescriptionProperty); }
            set { SetValue(DescriptionProperty, value); }
        }

        public DateTime CreationDate
        {
            get { return GetValue(CreationDateProperty); }
            set { SetValue(CreationDateProperty, value); }
        }

        public DateTime ModificationDate
        {
            get { return GetValue(ModificationDateProperty); }
            set { SetValue(ModificationDateProperty, value); }
        }

        public DateTime CompletedDate
        {
            get { return GetValue(CompletedDateProperty); }
            set { SetValue(CompletedDateProperty, value); }
        }

        public JobState State
        {
            get { return GetValue(StateProperty); }
            set { SetValue(StateProperty, value); }
        }

        public string LocalFileName
        {
            get { return GetValue(LocalFileNameProperty); }
            set { SetValue(LocalFileNameProperty, value); }
        }

        public string RemoteFileName
        {
            get { return GetValue(RemoteFileNameProperty); }
            set { SetValue(RemoteFileNameProperty, value); }
        }

        public long TotalLength
        {
            get { return GetValue(TotalLengthProperty); }
            set { SetValue(TotalLengthProperty, value); }
        }

        public long TransferredLength
        {
            get { return GetValue(TransferredLengthProperty); }
            set { SetValue(TransferredLengthProperty, value); }
        }

        public int Priority
        {
            get { return GetValue(PriorityProperty); }
            set { SetValue(PriorityProperty, value); }
        }
    }
}
