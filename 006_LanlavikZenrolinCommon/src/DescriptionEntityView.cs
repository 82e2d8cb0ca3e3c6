/*
 * Wraps a DescriptionEntity, an entry of a base's backup history, for display. There is one static
 * descriptor per entity property, and a matching instance property that reads and writes through
 * that descriptor with the base class's GetValue and SetValue. The descriptors are static and
 * shared by every instance of the view.
 */
using System;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Zenrolin.Common
{
    /// <summary>
    /// View of an entry of a base's backup history.
    /// </summary>
    public class DescriptionEntityView : EntityViewBase<DescriptionEntity>
    {
        /// <summary>
        /// Descriptor for the view instance itself, as opposed to the value descriptors below, each
        /// of which stands for one property.
        /// </summary>
        public static readonly EntityInstanceProperty<DescriptionEntity, DescriptionEntityView> DescriptionEntityViewInstance = new EntityInstanceProperty<DescriptionEntity, DescriptionEntityView>();
        /// <summary>
        /// Each name string is the DescriptionEntity property it stands for, and the last type
        /// argument is that property's type, so Id and GeneratedDate stay nullable while IdDomain
        /// is a plain int.
        /// </summary>
        public static readonly EntityValueProperty<DescriptionEntity, DescriptionEntityView, Guid?> IdProperty = new EntityValueProperty<DescriptionEntity, DescriptionEntityView, Guid?>("Id");
        public static readonly EntityValueProperty<DescriptionEntity, DescriptionEntityView, DateTime?> GeneratedDateProperty = new EntityValueProperty<DescriptionEntity, DescriptionEntityView, DateTime?>("GeneratedDate");
        public static readonly EntityValueProperty<DescriptionEntity, DescriptionEntityView, string> UserNameProperty = new EntityValueProperty<DescriptionEntity, DescriptionEntityView, string>("UserName");
        public static readonly EntityValueProperty<DescriptionEntity, DescriptionEntityView, int> IdDomainProperty = new EntityValueProperty<DescriptionEntity, DescriptionEntityView, int>("IdDomain");
        public static readonly EntityValueProperty<DescriptionEntity, DescriptionEntityView, string> BaseLabelProperty = new EntityValueProperty<DescriptionEntity, DescriptionEntityView, string>("BaseLabel");
        public static readonly EntityValueProperty<DescriptionEntity, DescriptionEntityView, string> FileNameProperty = new EntityValueProperty<DescriptionEntity, DescriptionEntityView, string>("FileName");

        /// <summary>
        /// Declares no backing field: the value lives behind IdProperty, so any change to the
        /// descriptor above changes what this property reads and writes.
        /// </summary>
        public Guid? Id
        {
            get { return GetValue(IdProperty); }
            set { SetValue(IdProperty, value); }
        }

        public DateTime? GeneratedDate
        {
            get { return GetValue(GeneratedDateProperty); }
            set { SetValue(GeneratedDateProperty, value); }
        }

        public string UserName
        {
            get { return GetValue(UserNameProperty); }
            set { SetValue(UserNameProperty, value); }
        }

        public int IdDomain
        {
            get { return GetValue(IdDomainProperty); }
            set { SetValue(IdDomainProperty, value); }
        }

        public string BaseLabel
        {
            get { return GetValue(BaseLabelProperty); }
            set { SetValue(BaseLabelProperty, value); }
        }

        public string FileName
        {
            get { return GetValue(FileNameProperty); }
            set { SetValue(FileNameProperty, value); }
        }
    }
}
