using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Media;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data;

namespace Lanlavik.Zenrolin.Common.UpdateHistory
{
    /// <summary>
    /// 	<para>Classe de vue des entités
    /// 		<see cref="T:Lanlavik.Zenrolin.Common.UpdateHistory.UpdateDescription">UpdateDescription</see>.</para>
    /// </summary>
    public class UpdateDescriptionView : EntityViewBase<UpdateDescription>
    {
        #region Properties

        /// <summary>
        /// Descriptor shared by all views; the string passed in is the entity property it maps to,
        /// so it must match that property's name exactly.
        /// </summary>
        public static readonly EntityValueProperty<UpdateDescription, UpdateDescriptionView, string> ErrorMessageProperty = new EntityValueProperty<UpdateDescription, UpdateDescriptionView, string>("ErrorMessage");
        /// <summary>Obtient ou définit la valeur associée à la propriété <c>ErrorMessage</c>.</summary>
        /// <value>Valeur de la propriété.</value>
        public string ErrorMessage
        {
            get { return GetValue(ErrorMessageProperty); }
            set { SetValue(ErrorMessageProperty, value); }
        }

        public static readonly EntityValueProperty<UpdateDescription, UpdateDescriptionView, string> FileNameProperty = new EntityValueProperty<UpdateDescription, UpdateDescriptionView, string>("FileName");
        /// <summary>Obtient ou définit la valeur associée à la propriété <c>FileName</c>.</summary>
        /// <value>Valeur de la propriété.</value>
        public string FileName
        {
            get { return GetValue(FileNameProperty); }
            set { SetValue(FileNameProperty, value); }
        }

        public static readonly EntityValueProperty<UpdateDescription, UpdateDescriptionView, string> SimpleFileNameProperty = new EntityValueProperty<UpdateDescription, UpdateDescriptionView, string>("SimpleFileName");
        /// <summary>Obtient ou définit la valeur associée à la propriété <c>SimpleFileName</c>.</summary>
        /// <value>Valeur de la propriété.</value>
        public string SimpleFileName
        {
            get { return GetValue(SimpleFileNameProperty); }
            set { SetValue(SimpleFileNameProperty, value); }
        }

        /// <summary>
        /// Nullable so that an entity with no recorded attempt count can be told apart from zero
        /// attempts.
        /// </summary>
        public static readonly EntityValueProperty<UpdateDescription, UpdateDescriptionView, Int32?> AttempsProperty = new EntityValueProperty<UpdateDescription, UpdateDescriptionView, Int32?>("Attemps");
        /// <summary>Obtient ou définit la valeur associée à la propriété <c>Attemps</c>.</summary>
        /// <value>Valeur de la propriété.</value>
        public Int32? Attemps
        {
            get { return GetValue(AttempsProperty); }
            set { SetValue(AttempsProperty, value); }
        }

        public static readonly EntityValueProperty<UpdateDescription, UpdateDescriptionView, string> FileIdProperty = new EntityValueProperty<UpdateDescription, UpdateDescriptionView, string>("FileId");
        /// <summary>Obtient ou définit la valeur associée à la propriété <c>FileId</c>.</summary>
        /// <value>Valeur de la propriété.</value>
        public string FileId
        {
            get { return GetValue(FileIdProperty); }
            set { SetValue(FileIdProperty, value); }
        }

        public static readonly EntityValueProperty<UpdateDescription, UpdateDescriptionView, DownloadState> DownloadStateProperty = new EntityValueProperty<UpdateDescription, UpdateDescriptionView, DownloadState>("DownloadState");
        /// <summary>Obtient ou définit la valeur associée à la propriété <c>DownloadState</c>.</summary>
        /// <value>Valeur de la propriété.</value>
        public DownloadState DownloadState
        {
            get { return GetValue(DownloadStateProperty); }
            set { SetValue(DownloadStateProperty, value); }
        }

        /// <summary>
        /// Unlike the other property descriptors, this one is an instance field, so each view
        /// builds its own descriptor instead of sharing a static one.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        public readonly EntityValueProperty<UpdateDescription, UpdateDescriptionView, Nullable<DateTime>> DownloadStartDateProperty = new EntityValueProperty<UpdateDescription, UpdateDescriptionView, Nullable<DateTime>>("DownloadStartDate");
        /// <summary>Obtient ou définit la valeur associée à la propriété <c>DownloadStartDate</c>.</summary>
        /// <value>Valeur de la propriété.</value>
        public Nullable<DateTime> DownloadStartDate
        {
            get { return GetValue(DownloadStartDateProperty); }
            set { SetValue(DownloadStartDateProperty, value); }
        }

        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        public readonly EntityValueProperty<UpdateDescription, UpdateDescriptionView, Nullable<DateTime>> DownloadEndDateProperty = new EntityValueProperty<UpdateDescription, UpdateDescriptionView, Nullable<DateTime>>("DownloadEndDate");
        /// <summary>Obtient ou définit la valeur associée à la propriété <c>DownloadEndDate</c>.</summary>
        /// <value>Valeur de la propriété.</value>
        public Nullable<DateTime> DownloadEndDate
        {
            get { return GetValue(DownloadEndDateProperty); }
            set { SetValue(DownloadEndDateProperty, value); }
        }

        /// <summary>
        /// Background brush for the history row; only a failed download (DownloadKO) gets a fresh
        /// red brush, every other state returns null so the row keeps its default background.
        /// </summary>
        public SolidColorBrush SeverityBackGround
        {
            get
            {
                // Any new DownloadState value falls into the default branch and is shown without
                // highlighting until a case is added here.
                switch (this.DownloadState)
                {
                    case Common.UpdateHistory.DownloadState.DownloadInProgress:
                        return null;
                    case Common.UpdateHistory.DownloadState.DownloadKO:
                        return new SolidColorBrush(Colors.Red);
                    case Common.UpdateHistory.DownloadState.DownloadOK:
                        return null;
                    default:
                        return null;
                }
            }
        }


        #endregion

        #region Methods

        #endregion
    }
}
