using System;
using System.IO;
using Lanlavik.Reporting.ReportDescription;
using Lanlavik.Reporting.Data.Behaviors.Request;

namespace Lanlavik.Reporting.Designing.Behaviors
{
    /// <summary>
    /// Implements a request to provide the description of a visual designer of report
    /// based on event and its results/
    /// </summary>
    /// <remarks>
    /// To create a request of design, defines an instance of <see cref="DesignerDescriptionRequestByEvent"/>
    /// 
    /// Then, subscribe the event <see cref="NeedChooseField"/>, <see cref="NeedChooseIteration"/>,
    /// <see cref="NeedFindField"/> and <see cref="NeedFindIteration"/> in order to define
    /// the result when the interface is waiting for a request.
    /// </remarks>
    public sealed class DesignerDescriptionRequestByEvent : DesignerDescriptionRequestBase
    {
        /// <summary>
        /// Backing delegates for the request events; when a slot has no subscriber the matching
        /// request is left unanswered.
        /// </summary>
        event EventHandler<NeedFieldInfoEventArgs> _chooseField ;
        event EventHandler<NeedIterationInfoEventArgs> _chooseIteration ;
        event EventHandler<NeedFieldInfoEventArgs> _findField ;
        event EventHandler<NeedIterationInfoEventArgs> _findIteration ;

        /// <summary>
        /// Starts empty so an unset default never points the designer at a file.
        /// </summary>
        string _fileDescriptorAsDefault = string.Empty ;
        /// <summary>
        /// Becomes true only after DefineFileDescriptorAsDefault accepts a path, and nothing here
        /// resets it.
        /// </summary>
        bool _useFileDescriptorAsDefault ;

        #region Public Events

        /// <summary>
        /// Occurs when the component of interface required a typed field to choose.
        /// Should define the field to use as result of the search.
        /// </summary>
        public event EventHandler<NeedFieldInfoEventArgs> NeedChooseField
        {
            add
            {
                _chooseField += value ;
            }
            remove
            {
                _chooseField -= value ;
            }
        }
        /// <summary>
        /// Occurs when the component of interface required an iteration to choose.
        /// Should define the iteration to use as result of the search.
        /// </summary>
        public event EventHandler<NeedIterationInfoEventArgs> NeedChooseIteration
        {
            add
            {
                _chooseIteration += value ;
            }
            remove
            {
                _chooseIteration -= value ;
            }
        }
        /// <summary>
        /// Occurs when the component of interface required to search for an existing
        /// defined field. Should ask the database for a <see cref="FieldInfo"/> which name's
        /// is matching with the given one on the event's context, on the kind of field
        /// and its iteration's filter.
        /// </summary>
        /// <remarks>
        /// If a defined <see cref="FieldInfo"/> is provided as a search-parameter, this method
        /// uses the iteration defined on <see cref="FieldInfo"/> as a filter for the search.
        /// 
        /// In case of success, you can get the fully defined <see cref="FieldInfo"/>,
        /// given in the internal member <see cref="NeedFieldInfoEventArgs.FieldInfos"/>
        /// of the received event <see cref="NeedFieldInfoEventArgs"/>.
        /// </remarks>
        public event EventHandler<NeedFieldInfoEventArgs> NeedFindField
        {
            add
            {
                _findField += value ;
            }
            remove
            {
                _findField -= value ;
            }
        }
        /// <summary>
        /// Occurs when the component of interface required to search for an existing
        /// defined iteration. Should ask the database for an <see cref="IterationInfo"/> which
        /// name's is matching with the given one on the event's context.
        /// </summary>
        /// <remarks>
        /// If a defined <see cref="FieldInfo"/> is provided as a search-parameter, this method
        /// uses the iteration defined on <see cref="FieldInfo"/> as a filter for the search.
        /// 
        /// In case of success, you can get the fully defined <see cref="IterationInfo"/>,
        /// given in the internal member <see cref="NeedIterationInfoEventArgs.IterationInfos"/>
        /// of the received event <see cref="NeedIterationInfoEventArgs"/>.
        /// </remarks>
        public event EventHandler<NeedIterationInfoEventArgs> NeedFindIteration
        {
            add
            {
                _findIteration += value ;
            }
            remove
            {
                _findIteration -= value ;
            }
        }

        #endregion


        #region Public Operation

        /// <summary>
        /// Gets a value indicating whether the designer interface is configured to
        /// use the default file descriptor defined by the method
        /// <see cref="DefineFileDescriptorAsDefault"/>.
        /// </summary>
        /// <remarks>
        /// When a file descriptor is defined, it is used by the interface to call directly
        /// a field's selection which use directly its informations without external contributions.
        /// On the other hand the external contribution offers many possibilities to recover
        /// informations from a database or any other source or to use the response of the
        /// fields' selection. The file descriptor is better when you don't needs response of
        /// a research or when all the informations needed are defined into it.
        /// </remarks>
        public bool UseFileDescriptorAsDefault
        {
            // Read-only: the only way to turn it on is through DefineFileDescriptorAsDefault.
            get
            {
                return _useFileDescriptorAsDefault ;
            }
        }

        /// <summary>
        /// Defines a file descriptor of fields to list, likes the fields available
        /// in a full extended database schema (with references), as the default
        /// interface of selection for the "Composite" interface, and when the
        /// descriptor is empty.
        /// </summary>
        /// <param name="descriptorFilePath">Path of a file where is stocked
        /// a formated description (XML) containing information about combination
        /// of fields which can be selected.</param>
        /// <returns>Return <c>true</c> when the path is assign with success.
        /// <c>false</c> otherwise.</returns>
        /// <seealso cref="UseFileDescriptorAsDefault"/>
        public bool DefineFileDescriptorAsDefault(string descriptorFilePath)
        {
            // Null or empty paths are rejected and leave any earlier default in place.
            if (string.IsNullOrEmpty (descriptorFilePath)) return false ;
            // The file is checked only now; if it is removed later the stored path is still handed
            // to the designer.
            if (File.Exists (descriptorFilePath) == false) return false ;

            // A later valid call replaces the earlier path, so the last accepted file wins.
            _fileDescriptorAsDefault = descriptorFilePath ;
            _useFileDescriptorAsDefault = true ;

            return true ;
        }
        #endregion


        #region Protected Methods
        #region Command event of the encapsulated interface

        /// <summary>
        /// Configurate the interface of the designer.
        /// </summary>
        protected override void GetDesignerInterface(object sender, DefineDesignerInterfaceEventArgs e)
        {
            // Define the descriptor, if specified:
            e.DesignerInterfaceSettings.DescriptorFilePath = string.Empty ;
            // Without an accepted default, the path stays empty and selection relies on the events
            // below.
            if (_useFileDescriptorAsDefault)
            {
                e.DesignerInterfaceSettings.DescriptorFilePath = _fileDescriptorAsDefault ;
            }

            // All four selection interfaces are set to the event descriptor whatever the file
            // setting, so the events can still be raised.
            e.DesignerInterfaceSettings.UniqueFieldInterfaceType = DesignerInterfaceType.EventDescriptor ;
            e.DesignerInterfaceSettings.ItérateFieldInterfaceType = DesignerInterfaceType.EventDescriptor ;
            e.DesignerInterfaceSettings.SortFieldInterfaceType = DesignerInterfaceType.EventDescriptor ;
            e.DesignerInterfaceSettings.IterationInterfaceType = DesignerInterfaceType.EventDescriptor ;

            // Unlike the advanced variant, this method does not check for null arguments; a null
            // argument fails on first access.
            e.Handled = true ;
        }

        /// <summary>
        /// Occurs when the component of interface required a typed field to choose.
        /// Should define the field to use as result of the search.
        /// </summary>
        protected override void ChooseField(object sender, NeedFieldInfoEventArgs e)
        {
            // With no subscriber the designer gets the arguments back unchanged, so Handled and
            // the command result keep their incoming values.
            if (_chooseField != null) _chooseField (sender, e) ;
        }
        /// <summary>
        /// Occurs when the component of interface required an iteration to choose.
        /// Should define the iteration to use as result of the search.
        /// </summary>
        protected override void ChooseIteration(object sender, NeedIterationInfoEventArgs e)
        {
            if (_chooseIteration != null) _chooseIteration (sender, e) ;
        }
        /// <summary>
        /// Occurs when the component of interface required to search for an existing
        /// defined field. Should ask the database for a <see cref="FieldInfo"/> which name's
        /// is matching with the given one on the event's context, on the kind of field
        /// and its iteration's filter.
        /// </summary>
        protected override void FindField(object sender, NeedFieldInfoEventArgs e)
        {
            // Matching, filtering and replacing FieldInfos are left entirely to subscribers;
            // nothing is validated here.
            if (_findField != null) _findField (sender, e) ;
        }
        /// <summary>
        /// Occurs when the component of interface required to search for an existing
        /// defined iteration. Should ask the database for an <see cref="IterationInfo"/> which
        /// name's is matching with the given one on the event's context.
        /// </summary>
        protected override void FindIteration(object sender, NeedIterationInfoEventArgs e)
        {
            if (_findIteration != null) _findIteration (sender, e) ;
        }

        #endregion
        #endregion
    }
}
