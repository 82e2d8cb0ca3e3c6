using System;
using System.Collections.Generic;
using System.IO;
using Lanlavik.Data;
using Lanlavik.ComponentModel;
using Lanlavik.Reporting.ReportDescription;
using Lanlavik.Reporting.Data.Behaviors.Request;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Reporting.Designing.Lookup;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Reporting.Designing.Behaviors
{
    /// <summary>
    /// Tools methods for an AdvancedDesignerDescriptionRequest.
    /// </summary>
    public sealed class AdvancedDesignerDescriptionRequest : DesignerDescriptionRequestBase, IDisposable
    {
        /// <summary>
        /// Describe the component responding to the interface <see cref="IFieldsLookupDataProvider"/>
        /// </summary>
        public static readonly RefObjectDescription<IFieldsLookupDataProvider>
            FieldsLookupProviderDescription = new RefObjectDescription<IFieldsLookupDataProvider>() ;
        /// <summary>
        /// Describe the component responding to the interface <see cref="IIterationsLookupDataProvider"/>
        /// </summary>
        public static readonly RefObjectDescription<IIterationsLookupDataProvider>
            IterationsLookupProviderDescription = new RefObjectDescription<IIterationsLookupDataProvider>() ;

        /// <summary>
        /// Set only through disposal in the code shown; Dispose deletes the file at this path when
        /// one is present.
        /// </summary>
        string _fileDescriptorTempPath ;

        event EventHandler<ProvideFieldInfoEventArgs> _provideInfos ;

        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public AdvancedDesignerDescriptionRequest() 
        {
            // Runs on every construction and acts on static shared descriptions, so each new
            // instance maps them again to the same provider descriptions.
            FieldsLookupProviderDescription.TranslateFor (FieldsLookupDataProvider.Description) ;
            IterationsLookupProviderDescription.TranslateFor (IterationsLookupDataProvider.Description) ;
        }

        #endregion

        
        #region Public Events

        /// <summary>
        /// Occurs when the field is GetDesc before provide commands by the
        /// instance <see cref="DesignerDescriptionRequestBase"/>.
        /// </summary>
        /// <remarks>
        /// When invalid, the processing is canceled without more information about the cause.
        /// To call a lookup window with more defined information, its necessary to validate
        /// the result in order to continue the processing with success.
        /// </remarks>
        public event EventHandler<ProvideFieldInfoEventArgs> ProvideFieldInfo
        {
            add
            {
                _provideInfos += value ;
            }
            remove
            {
                _provideInfos -= value ;
            }
        }
        #endregion


        #region Protected Methods
        #region Command event of the encapsulated interface

        /// <summary>
        /// Configurate the interface of the designer.
        /// </summary>
        /// <remarks>
        /// By default, disposes of a descriptor of fields in the fields' selection.
        /// </remarks>
        /// <exception cref="ArgumentException">In the event of a empty parameter.</exception>
        protected override void GetDesignerInterface(object sender, DefineDesignerInterfaceEventArgs e)
        {
            if (e == null) throw new ArgumentException("The information about interface's configuration must be given.", "e") ;
            
            // This variant never uses a descriptor file, so every selection below is forced to go
            // through the event handlers of this class.
            e.DesignerInterfaceSettings.DescriptorFilePath = string.Empty ;

            e.DesignerInterfaceSettings.UniqueFieldInterfaceType = DesignerInterfaceType.EventDescriptor ;
            e.DesignerInterfaceSettings.ItérateFieldInterfaceType = DesignerInterfaceType.EventDescriptor ;
            e.DesignerInterfaceSettings.SortFieldInterfaceType = DesignerInterfaceType.EventDescriptor ;
            e.DesignerInterfaceSettings.IterationInterfaceType = DesignerInterfaceType.EventDescriptor ;

            // Marks the configuration as supplied so the designer uses these settings.
            e.Handled = true ;
        }

        /// <summary>
        /// Occurs when the component of interface required a typed field to choose.
        /// Should define the field to use as result of the search.
        /// </summary>
        protected override void ChooseField(object sender, NeedFieldInfoEventArgs e)
        {
            if (e == null) throw new ArgumentException("The information about type of field to choose must be given.", "e") ;

            // May be null when the context has no provider registered; the dialog still opens, but
            // an OK then yields no field.
            IFieldsLookupDataProvider providerD = e.OwnerContext.InstanceFor (FieldsLookupProviderDescription) ;
            LookupHelper lookupH = LookupHelper.CreateHelper (e.OwnerContext) ;
            lookupH.KindId = "LookupModal_FieldsDesigner" ;
            lookupH.IsMultiSelection = false ;
            IterationInfo currentIteration = null ;
            // Captured before the dialog so the initialize handler filters by the kind the
            // designer asked for.
            FieldKinds typeField = e.FieldInfos.FieldKinds ;
            // An iteration with an empty name counts as none, so the lookup is not restricted to
            // an iteration.
            if (e.IterationInfos != null && !string.IsNullOrEmpty (e.IterationInfos.Name))
            {
                currentIteration = e.IterationInfos ;
            }
            // Subscribed before ShowDialog so the filters are applied when the lookup initializes.
            FieldsLookupModule.LookupEvents[lookupH].Initialize += (senderInitialize, args) =>
            {
                if (args.Params != null)
                {
                    // A null filter leaves the list open to fields of all iterations.
                    args.Params.IterationFilter = currentIteration ;
                    args.Params.FieldKindsFilter = typeField ;
                }
                args.Handled = true ;
            } ;
            DialogResult dr = lookupH.ShowDialog() ;
            if (dr == DialogResult.OK)
            {
                BusinessResult<FieldInfo> prepResultChoose = null ;
                // Only the first selected key is used; multi-selection is off, so at most one is
                // expected.
                if (lookupH.SelectedKeys.Count > 0 && providerD != null)
                {
                    prepResultChoose = providerD.NeedFieldInfo (lookupH.SelectedKeys[0] as FieldKey) ; 
                }
                // Merged even when null or failed, so errors from the provider reach the designer.
                e.BusinessResult.Merge (prepResultChoose) ;
                if (prepResultChoose != null && prepResultChoose.IsSuccess)
                {
                    // Kept so a subscriber that cancels or fails restores the field the designer
                    // passed in.
                    FieldInfo fieldBackup = e.FieldInfos ;
                    e.FieldInfos = prepResultChoose.Value ;
                    // When a subscription is declared to fill some informations
                    // with informations recover elsewhere : like properties from its databases':
                    if (_provideInfos != null)
                    {
                        ProvideFieldInfoEventArgs args = new ProvideFieldInfoEventArgs(e, ActionOfProvide.ForChosseField) ;
                        // Subscribers see the newly chosen field in the arguments and may enrich
                        // or reject it before it is validated.
                        _provideInfos (this, args) ;
                        e.BusinessResult.Merge (args.BusinessResult) ;
                        if (args.BusinessResult.IsSuccess && args.Canceled == false)
                        {
                            e.FieldInfos = args.FieldInfos ;
                            e.DesignCommandResult = DesignCommandResult.Validate ;
                            e.Handled = true ;
                        }
                        else
                        {
                            e.FieldInfos = fieldBackup ;
                            e.Handled = false ;
                        }
                    }
                    else
                    {
                        e.DesignCommandResult = DesignCommandResult.Validate ;
                        e.Handled = true ;
                    }
                }
                else
                {
                    // OK with no selection, no provider or a failed lookup leaves the command
                    // result unchanged and unhandled.
                    e.Handled = false ;
                }
            }
            else
            {
                // Any dialog result other than OK is reported as an explicit cancel.
                e.DesignCommandResult = DesignCommandResult.Cancel ;
                e.Handled = false ;
            }
        }
        /// <summary>
        /// Occurs when the component of interface required an iteration to choose.
        /// Should define the iteration to use as result of the search.
        /// </summary>
        protected override void ChooseIteration(object sender, NeedIterationInfoEventArgs e)
        {
            if (e == null) throw new ArgumentException("The information about iteration to choose must be given.", "e") ;

            // Null when no iteration provider is registered, in which case an OK yields no
            // iteration.
            IIterationsLookupDataProvider providerI = e.OwnerContext.InstanceFor (IterationsLookupProviderDescription) ;
            LookupHelper lookupH = LookupHelper.CreateHelper (e.OwnerContext) ;
            lookupH.KindId = "LookupModal_IterationsDesigner" ;
            lookupH.IsMultiSelection = false ;
            // When an iteration is already defined to filter this search :
            IterationInfo currentIteration = null ;
            if (e.IterationInfos != null && !string.IsNullOrEmpty (e.IterationInfos.Name))
            {
                currentIteration = e.IterationInfos ;
            }
            IterationsLookupModule.LookupEvents[lookupH].Initialize += (senderInitialize, args) =>
            {
                if (args.Params != null)
                {
                    args.Params.IterationFilter = currentIteration ;
                }
                args.Handled = true ;
            } ;
            DialogResult dr = lookupH.ShowDialog() ;
            if (dr == DialogResult.OK)
            {
                BusinessResult<IterationInfo> prepResultChoose = null ;
                if (lookupH.SelectedKeys.Count > 0 && providerI != null)
                {
                    // The selected key is turned into a string to look up the iteration by name.
                    prepResultChoose = providerI.NeedIterationInfo (lookupH.SelectedKeys[0].ToString()) ; 
                }
                // Unlike field selection, the provider result is not merged into the business
                // result here, so its errors are not passed on.
                if (prepResultChoose != null && prepResultChoose.IsSuccess)
                {
                    e.IterationInfos = prepResultChoose.Value ;
                    e.DesignCommandResult = DesignCommandResult.Validate ;
                    e.Handled = true ;
                }
                else
                {
                    e.Handled = false ;
                }
            }
            else
            {
                e.DesignCommandResult = DesignCommandResult.Cancel ;
                e.Handled = false ;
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
        /// In case of success, replace the <see cref="FieldInfo"/> of the result of research
        /// with the given one on the context, on the current event, by a new informations
        /// recovered from the database. This allow to send the full details of the given
        /// type of information from the server to the server.
        /// </remarks>
        [System.Diagnostics.CodeAnalysis.SuppressMessage ("Microsoft.Globalization", "CA1309:UseOrdinalStringComparison", MessageId = "System.String.Equals(System.String,System.StringComparison)")]
        protected override void FindField(object sender, NeedFieldInfoEventArgs e)
        {
            if (e == null) throw new ArgumentException("The information about field to research must be given.", "e") ;
            
            IterationInfo currentIteration = null ;
            FieldKinds typeField = default(FieldKinds) ;
            // Starts unhandled so every early return reports that nothing was found.
            e.Handled = false ;

            // A field without a name cannot be matched, so the search is skipped entirely.
            if (e.FieldInfos == null || string.IsNullOrEmpty (e.FieldInfos.Name)) return ;

            if (e.IterationInfos != null && !string.IsNullOrEmpty (e.IterationInfos.Name))
            {
                currentIteration = e.IterationInfos ;
                typeField = e.FieldInfos.FieldKinds ;
            }
            else
            {
                typeField = e.FieldInfos.FieldKinds ;
            }
            IFieldsLookupDataProvider providerD = e.OwnerContext.InstanceFor (FieldsLookupProviderDescription) ;
            e.DesignCommandResult = DesignCommandResult.None ;
            FieldInfo foundField = null ;
            BusinessResult<IEnumerable<FieldInfo>> prepResultBrowse = null ;
            if (providerD != null)
            {
                // Lists only fields of the requested kind, limited to the current iteration when
                // it is named.
                prepResultBrowse = providerD.NeedListFieldInfo (currentIteration, typeField) ;
            }
            if (prepResultBrowse != null)
            {
                e.BusinessResult.Merge (prepResultBrowse) ;
                if (prepResultBrowse.IsSuccess)
                {
                    foreach (FieldInfo field in prepResultBrowse.Value)
                    {
                        // Case-insensitive match on the name; the first match wins, so "Total" and
                        // "TOTAL" resolve to the same field.
                        if (field.Name.Equals (e.FieldInfos.Name, StringComparison.InvariantCultureIgnoreCase))
                        {
                            foundField = field ;
                            break ;
                        }
                    }
                }
            }
            {
                // Holds the database match, or the field passed in when there is none, to restore
                // if the subscriber cancels or fails.
                FieldInfo backupField = foundField ?? e.FieldInfos ;
                if (foundField != null)
                {
                    e.FieldInfos = foundField ;
                    e.DesignCommandResult = DesignCommandResult.Validate ;
                    e.Handled = true ;
                }
                else
                {
                    e.Handled = false ;
                }
                // When a subscription is declared to fill some informations
                // with informations recover elsewhere : like properties from its databases'
                // even if the field is not given from the databease.
                if (_provideInfos != null)
                {
                    ProvideFieldInfoEventArgs args = new ProvideFieldInfoEventArgs(e, ActionOfProvide.ForFindField) ;
                    _provideInfos (this, args) ;
                    e.BusinessResult.Merge (args.BusinessResult) ;
                    if (args.BusinessResult.IsSuccess && args.Canceled == false)
                    {
                        e.FieldInfos = args.FieldInfos ;
                        e.DesignCommandResult = DesignCommandResult.Validate ;
                        e.Handled = true ;
                    }
                    else
                    {
                        e.FieldInfos = backupField ;
                        // A cancel by the subscriber becomes an explicit Cancel; a failure only
                        // resets the result to None.
                        if (args.Canceled)
                        {
                            e.DesignCommandResult = DesignCommandResult.Cancel ;
                        }
                        else
                        {
                            e.DesignCommandResult = DesignCommandResult.None ;
                        }
                        e.Handled = false ;
                    }
                }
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
        /// In case of success, replace the <see cref="FieldInfo"/> of the result of research
        /// with the given one on the context, on the current event, by a new informations
        /// recovered from the database. This allow to send the full details of the given
        /// type of information from the server to the server.
        /// </remarks>
        [System.Diagnostics.CodeAnalysis.SuppressMessage ("Microsoft.Globalization", "CA1309:UseOrdinalStringComparison", MessageId = "System.String.Equals(System.String,System.StringComparison)")]
        protected override void FindIteration(object sender, NeedIterationInfoEventArgs e)
        {
            if (e == null) throw new ArgumentException("The information about iteration to research must be given.", "e") ;
            
            IterationInfo currentIteration = null ;
            e.Handled = false ;

            // The search uses NameFound, not Name; Name only decides whether the iteration acts as
            // a filter.
            if (e.IterationInfos == null || string.IsNullOrEmpty (e.IterationInfos.NameFound)) return ;
            if (!string.IsNullOrEmpty (e.IterationInfos.Name))
            {
                currentIteration = e.IterationInfos ;
            }
            IIterationsLookupDataProvider providerI = e.OwnerContext.InstanceFor (IterationsLookupProviderDescription) ;
            e.DesignCommandResult = DesignCommandResult.None ;
            IterationInfo foundIteration = null ;
            BusinessResult<IEnumerable<IterationInfo>> prepResultBrowse = null ;
            if (providerI != null)
            {
                prepResultBrowse = providerI.NeedListIterationInfo (currentIteration) ;
            }
            // A failed listing is not merged into the business result here, so its errors are
            // dropped unlike in FindField.
            if (prepResultBrowse != null && prepResultBrowse.IsSuccess)
            {
                e.BusinessResult.Merge (prepResultBrowse) ;
                foreach (IterationInfo field in prepResultBrowse.Value)
                {
                    // Matched on NameFound case-insensitively; the first match is taken.
                    if (field.Name.Equals (e.IterationInfos.NameFound, StringComparison.InvariantCultureIgnoreCase))
                    {
                        foundIteration = field ;
                        break ;
                    }
                }
            }
            if (foundIteration != null)
            {
                e.IterationInfos = foundIteration ;
                e.DesignCommandResult = DesignCommandResult.Validate ;
                e.Handled = true ;
            }
            else
            {
                e.Handled = false ;
            }
        }

        #endregion
        #endregion


        #region IDisposable Members
        // Clean up the file used, if any.
        void ReleaseFileDescriptor()
        {
            // The finally clears the path even when deletion throws, so a second Dispose does not
            // try again.
            try
            {
                if (!string.IsNullOrEmpty (_fileDescriptorTempPath))
                {
                    File.Delete (_fileDescriptorTempPath) ;
                }
            }
            finally
            {
                _fileDescriptorTempPath = null ;
            }
        }

        /// <summary>
        /// Call the destructor of the associated file.
        /// </summary>
        public void Dispose()
        {
            ReleaseFileDescriptor() ;
        }
        #endregion
    }
}
