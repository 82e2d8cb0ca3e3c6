/*
 * Exposes the fields of an UpdateDescription entity as bindable view properties. Each property
 * pairs a static, read-only descriptor, built once with the property's own name, with a getter and
 * setter that go through the base class's GetValue and SetValue. Every value is therefore kept by
 * the base class rather than in fields of this class. The setters make no checks: there is no
 * range on the attempt count, no format check on identifiers or the hash, and no rule linking the
 * download flags or dates. A separate instance descriptor, created without a name, is declared
 * first.
 */
using System;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Input;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Data.Deployment;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Progiciel.Windows.Deployment
{
    /// <summary>
    /// The class and every descriptor field carry the same CA1000 suppression; it only silences
    /// that analysis rule and changes no behaviour.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
    public class UpdateDescriptionView : Lanlavik.Windows.Data.EntityViewBase<Lanlavik.Data.Deployment.UpdateDescription>
    {
        /// <summary>
        /// Unlike the value descriptors below, this one is built with no name argument and is typed
        /// on the view class alone.
        /// </summary>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<UpdateDescription>.EntityInstanceProperty<UpdateDescriptionView> UpdateDescriptionViewInstance = new ViewBase<UpdateDescription>.EntityInstanceProperty<UpdateDescriptionView>();

        #region JobId

        /// <summary>
        /// Each descriptor's name string equals its property name; keep them in step when renaming,
        /// because the compiler does not tie them together.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<UpdateDescription>.EntityValueProperty<UpdateDescriptionView, Guid> JobIdProperty =
                                                 new ViewBase<UpdateDescription>.EntityValueProperty<UpdateDescriptionView, Guid>("JobId");

        /// <summary>
        /// Typed as Guid, so unlike the string identifiers below it cannot be set to null through
        /// this setter.
        /// </summary>
        public Guid JobId
        {
            get { return GetValue(JobIdProperty); }
            set { SetValue(JobIdProperty, value); }
        }

        #endregion

        #region FileId

        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<UpdateDescription>.EntityValueProperty<UpdateDescriptionView, string> FileIdProperty =
                                                 new ViewBase<UpdateDescription>.EntityValueProperty<UpdateDescriptionView, string>("FileId");

        /// <summary>
        /// Like the other string properties, the setter passes any string, including null or empty
        /// text, to SetValue unchanged.
        /// </summary>
        public string FileId
        {
            get { return GetValue(FileIdProperty); }
            set { SetValue(FileIdProperty, value); }
        }

        #endregion

        #region TransactionId

        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<UpdateDescription>.EntityValueProperty<UpdateDescriptionView, string> TransactionIdProperty =
                                                 new ViewBase<UpdateDescription>.EntityValueProperty<UpdateDescriptionView, string>("TransactionId");

        /// <summary>
        /// This is stored independently of JobId and FileId; nothing here keeps the three
        /// identifiers consistent with one another.
        /// </summary>
        public string TransactionId
        {
            get { return GetValue(TransactionIdProperty); }
            set { SetValue(TransactionIdProperty, value); }
        }

        #endregion

        #region FileName

        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<UpdateDescription>.EntityValueProperty<UpdateDescriptionView, string> FileNameProperty =
                                                 new ViewBase<UpdateDescription>.EntityValueProperty<UpdateDescriptionView, string>("FileName");

        /// <summary>
        /// FileName, FullPathName and InternalFileName are three separate string slots here; this
        /// class derives none of them from another.
        /// </summary>
        public string FileName
        {
            get { return GetValue(FileNameProperty); }
            set { SetValue(FileNameProperty, value); }
        }

        #endregion

        #region Address

        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<UpdateDescription>.EntityValueProperty<UpdateDescriptionView, Uri> AddressProperty =
                                                 new ViewBase<UpdateDescription>.EntityValueProperty<UpdateDescriptionView, Uri>("Address");

        /// <summary>
        /// Typed as Uri, so callers must build a Uri before assigning it; the setter checks neither
        /// the scheme nor whether the address can be reached.
        /// </summary>
        public Uri Address
        {
            get { return GetValue(AddressProperty); }
            set { SetValue(AddressProperty, value); }
        }

        #endregion

        #region Hash

        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<UpdateDescription>.EntityValueProperty<UpdateDescriptionView, string> HashProperty =
                                                 new ViewBase<UpdateDescription>.EntityValueProperty<UpdateDescriptionView, string>("Hash");

        /// <summary>
        /// The hash is held as plain text; this class neither computes it nor compares it.
        /// </summary>
        public string Hash
        {
            get { return GetValue(HashProperty); }
            set { SetValue(HashProperty, value); }
        }

        #endregion

        #region AlreadyDownloaded

        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<UpdateDescription>.EntityValueProperty<UpdateDescriptionView, bool> AlreadyDownloadedProperty =
                                                 new ViewBase<UpdateDescription>.EntityValueProperty<UpdateDescriptionView, bool>("AlreadyDownloaded");

        /// <summary>
        /// This flag is independent of DownloadRunning, so both can be true at once as far as this
        /// class is concerned.
        /// </summary>
        public bool AlreadyDownloaded
        {
            get { return GetValue(AlreadyDownloadedProperty); }
            set { SetValue(AlreadyDownloadedProperty, value); }
        }

        #endregion

        #region DownloadRunning

        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<UpdateDescription>.EntityValueProperty<UpdateDescriptionView, bool> DownloadRunningProperty =
                                                 new ViewBase<UpdateDescription>.EntityValueProperty<UpdateDescriptionView, bool>("DownloadRunning");

        /// <summary>
        /// Setting this flag does not touch DownloadStartDate or DownloadEndDate; callers update
        /// those separately.
        /// </summary>
        public bool DownloadRunning
        {
            get { return GetValue(DownloadRunningProperty); }
            set { SetValue(DownloadRunningProperty, value); }
        }

        #endregion

        #region DownloadAttempts

        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<UpdateDescription>.EntityValueProperty<UpdateDescriptionView, int> DownloadAttemptsProperty =
                                                 new ViewBase<UpdateDescription>.EntityValueProperty<UpdateDescriptionView, int>("DownloadAttempts");

        /// <summary>
        /// Any int is accepted, including negative values; there is no increment helper here, so
        /// callers read the count, add one and write it back.
        /// </summary>
        public int DownloadAttempts
        {
            get { return GetValue(DownloadAttemptsProperty); }
            set { SetValue(DownloadAttemptsProperty, value); }
        }

        #endregion

        #region FullPathName

        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<UpdateDescription>.EntityValueProperty<UpdateDescriptionView, string> FullPathNameProperty =
                                                 new ViewBase<UpdateDescription>.EntityValueProperty<UpdateDescriptionView, string>("FullPathName");

        /// <summary>
        /// The getter does no path joining from the other name properties; it only reads this
        /// descriptor's value.
        /// </summary>
        public string FullPathName
        {
            get { return GetValue(FullPathNameProperty); }
            set { SetValue(FullPathNameProperty, value); }
        }

        #endregion

        #region InternalFileName

        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<UpdateDescription>.EntityValueProperty<UpdateDescriptionView, string> InternalFileNameProperty =
                                                 new ViewBase<UpdateDescription>.EntityValueProperty<UpdateDescriptionView, string>("InternalFileName");

        /// <summary>
        /// This has its own descriptor, separate from FileName, so the two names can differ for the
        /// same update.
        /// </summary>
        public string InternalFileName
        {
            get { return GetValue(InternalFileNameProperty); }
            set { SetValue(InternalFileNameProperty, value); }
        }

        #endregion

        #region DownloadStartDate

        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<UpdateDescription>.EntityValueProperty<UpdateDescriptionView, DateTime?> DownloadStartDateProperty =
                                                 new ViewBase<UpdateDescription>.EntityValueProperty<UpdateDescriptionView, DateTime?>("DownloadStartDate");

        /// <summary>
        /// Nullable, so null is a valid value to store; the end date below has the same type.
        /// </summary>
        public DateTime? DownloadStartDate
        {
            get { return GetValue(DownloadStartDateProperty); }
            set { SetValue(DownloadStartDateProperty, value); }
        }

        #endregion

        #region DownloadEndDate

        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<UpdateDescription>.EntityValueProperty<UpdateDescriptionView, DateTime?> DownloadEndDateProperty =
                                                 new ViewBase<UpdateDescription>.EntityValueProperty<UpdateDescriptionView, DateTime?>("DownloadEndDate");

        /// <summary>
        /// Nothing here checks that the end date follows the start date or that both are set
        /// together.
        /// </summary>
        public DateTime? DownloadEndDate
        {
            get { return GetValue(DownloadEndDateProperty); }
            set { SetValue(DownloadEndDateProperty, value); }
        }

        #endregion

        #region LastErrorMessage

        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<UpdateDescription>.EntityValueProperty<UpdateDescriptionView, string> LastErrorMessageProperty =
                                                 new ViewBase<UpdateDescription>.EntityValueProperty<UpdateDescriptionView, string>("LastErrorMessage");

        /// <summary>
        /// Holds a single string; this class keeps no list of earlier errors.
        /// </summary>
        public string LastErrorMessage
        {
            get { return GetValue(LastErrorMessageProperty); }
            set { SetValue(LastErrorMessageProperty, value); }
        }

        #endregion

    }
}
