#pragma warning disable 1591

namespace Lanlavik.Progiciel.RalsaVioReaderService {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FrameworkInfos", Namespace="http://tempuri.org/")]
    [System.SerializableAttribute()]
    public partial class FrameworkInfos : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ProductIdField;
        
        private int ProductVersionMajorField;
        
        private int ProductVersionMinorField;
        
        private int ProductVersionBuildField;
        
        private System.DateTime DateDemandField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LanguageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CodeGisaField;

        private PlatformSystem OperatingSystemField;

        private bool FilterSilentMsgField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IwOperatingSystemField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ServicePackField;
        
        private int PhysicalMemoryField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ApplicationNameField;
        
        private int IdentificationKindField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OSVersionField;
        
        private int OSPlatformField;
        
        private int DomainIdField;
        
        private System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string ProductId {
            get {
                return this.ProductIdField;
            }
            set {
                if ((object.ReferenceEquals(this.ProductIdField, value) != true)) {
                    this.ProductIdField = value;
                    this.RaisePropertyChanged("ProductId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int ProductVersionMajor {
            get {
                return this.ProductVersionMajorField;
            }
            set {
                if ((this.ProductVersionMajorField.Equals(value) != true)) {
                    this.ProductVersionMajorField = value;
                    this.RaisePropertyChanged("ProductVersionMajor");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int ProductVersionMinor {
            get {
                return this.ProductVersionMinorField;
            }
            set {
                if ((this.ProductVersionMinorField.Equals(value) != true)) {
                    this.ProductVersionMinorField = value;
                    this.RaisePropertyChanged("ProductVersionMinor");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public int ProductVersionBuild {
            get {
                return this.ProductVersionBuildField;
            }
            set {
                if ((this.ProductVersionBuildField.Equals(value) != true)) {
                    this.ProductVersionBuildField = value;
                    this.RaisePropertyChanged("ProductVersionBuild");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public System.DateTime DateDemand {
            get {
                return this.DateDemandField;
            }
            set {
                if ((this.DateDemandField.Equals(value) != true)) {
                    this.DateDemandField = value;
                    this.RaisePropertyChanged("DateDemand");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string Language {
            get {
                return this.LanguageField;
            }
            set {
                if ((object.ReferenceEquals(this.LanguageField, value) != true)) {
                    this.LanguageField = value;
                    this.RaisePropertyChanged("Language");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string CodeGisa {
            get {
                return this.CodeGisaField;
            }
            set {
                if ((object.ReferenceEquals(this.CodeGisaField, value) != true)) {
                    this.CodeGisaField = value;
                    this.RaisePropertyChanged("CodeGisa");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public Lanlavik.Progiciel.RalsaVioReaderService.PlatformSystem OperatingSystem {
            get {
                return this.OperatingSystemField;
            }
            set {
                if ((this.OperatingSystemField.Equals(value) != true)) {
                    this.OperatingSystemField = value;
                    this.RaisePropertyChanged("OperatingSystem");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public bool FilterSilentMsg {
            get {
                return this.FilterSilentMsgField;
            }
            set {
                if ((this.FilterSilentMsgField.Equals(value) != true)) {
                    this.FilterSilentMsgField = value;
                    this.RaisePropertyChanged("FilterSilentMsg");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string IwOperatingSystem {
            get {
                return this.IwOperatingSystemField;
            }
            set {
                if ((object.ReferenceEquals(this.IwOperatingSystemField, value) != true)) {
                    this.IwOperatingSystemField = value;
                    this.RaisePropertyChanged("IwOperatingSystem");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public string ServicePack {
            get {
                return this.ServicePackField;
            }
            set {
                if ((object.ReferenceEquals(this.ServicePackField, value) != true)) {
                    this.ServicePackField = value;
                    this.RaisePropertyChanged("ServicePack");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
        public int PhysicalMemory {
            get {
                return this.PhysicalMemoryField;
            }
            set {
                if ((this.PhysicalMemoryField.Equals(value) != true)) {
                    this.PhysicalMemoryField = value;
                    this.RaisePropertyChanged("PhysicalMemory");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=12)]
        public string ApplicationName {
            get {
                return this.ApplicationNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ApplicationNameField, value) != true)) {
                    this.ApplicationNameField = value;
                    this.RaisePropertyChanged("ApplicationName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=13)]
        public int IdentificationKind {
            get {
                return this.IdentificationKindField;
            }
            set {
                if ((this.IdentificationKindField.Equals(value) != true)) {
                    this.IdentificationKindField = value;
                    this.RaisePropertyChanged("IdentificationKind");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=14)]
        public string OSVersion {
            get {
                return this.OSVersionField;
            }
            set {
                if ((object.ReferenceEquals(this.OSVersionField, value) != true)) {
                    this.OSVersionField = value;
                    this.RaisePropertyChanged("OSVersion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=15)]
        public int OSPlatform {
            get {
                return this.OSPlatformField;
            }
            set {
                if ((this.OSPlatformField.Equals(value) != true)) {
                    this.OSPlatformField = value;
                    this.RaisePropertyChanged("OSPlatform");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=16)]
        public int DomainId {
            get {
                return this.DomainIdField;
            }
            set {
                if ((this.DomainIdField.Equals(value) != true)) {
                    this.DomainIdField = value;
                    this.RaisePropertyChanged("DomainId");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent1 = this.PropertyChangedEvent;
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent2;
                do {
                    PropertyChangedEvent2 = PropertyChangedEvent1;
                    System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(PropertyChangedEvent2, value)));
                    PropertyChangedEvent1 = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedEvent, PropertyChangedEvent3, PropertyChangedEvent2);
                }
                    while ((object.ReferenceEquals(PropertyChangedEvent1, PropertyChangedEvent2) != true));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent1 = this.PropertyChangedEvent;
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent2;
                do {
                    PropertyChangedEvent2 = PropertyChangedEvent1;
                    System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(PropertyChangedEvent2, value)));
                    PropertyChangedEvent1 = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedEvent, PropertyChangedEvent3, PropertyChangedEvent2);
                }
                    while ((object.ReferenceEquals(PropertyChangedEvent1, PropertyChangedEvent2) != true));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedEvent;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EAMessageCI", Namespace="http://tempuri.org/")]
    [System.SerializableAttribute()]
    public partial class EAMessageCI : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private EAMessageCIAction[] ActionsField;
        
        private System.DateTime DateOpField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string GuidMessageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string GuidProviderField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LibField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ApplicationInfosField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FrameworkInfosField;
        
        private System.DateTime DeadLineDateField;
        
        private System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public EAMessageCIAction[] Actions {
            get {
                return this.ActionsField;
            }
            set {
                if ((object.ReferenceEquals(this.ActionsField, value) != true)) {
                    this.ActionsField = value;
                    this.RaisePropertyChanged("Actions");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime DateOp {
            get {
                return this.DateOpField;
            }
            set {
                if ((this.DateOpField.Equals(value) != true)) {
                    this.DateOpField = value;
                    this.RaisePropertyChanged("DateOp");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string GuidMessage {
            get {
                return this.GuidMessageField;
            }
            set {
                if ((object.ReferenceEquals(this.GuidMessageField, value) != true)) {
                    this.GuidMessageField = value;
                    this.RaisePropertyChanged("GuidMessage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string GuidProvider {
            get {
                return this.GuidProviderField;
            }
            set {
                if ((object.ReferenceEquals(this.GuidProviderField, value) != true)) {
                    this.GuidProviderField = value;
                    this.RaisePropertyChanged("GuidProvider");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Lib {
            get {
                return this.LibField;
            }
            set {
                if ((object.ReferenceEquals(this.LibField, value) != true)) {
                    this.LibField = value;
                    this.RaisePropertyChanged("Lib");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string ApplicationInfos {
            get {
                return this.ApplicationInfosField;
            }
            set {
                if ((object.ReferenceEquals(this.ApplicationInfosField, value) != true)) {
                    this.ApplicationInfosField = value;
                    this.RaisePropertyChanged("ApplicationInfos");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string FrameworkInfos {
            get {
                return this.FrameworkInfosField;
            }
            set {
                if ((object.ReferenceEquals(this.FrameworkInfosField, value) != true)) {
                    this.FrameworkInfosField = value;
                    this.RaisePropertyChanged("FrameworkInfos");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public System.DateTime DeadLineDate {
            get {
                return this.DeadLineDateField;
            }
            set {
                if ((this.DeadLineDateField.Equals(value) != true)) {
                    this.DeadLineDateField = value;
                    this.RaisePropertyChanged("DeadLineDate");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent1 = this.PropertyChangedEvent;
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent2;
                do {
                    PropertyChangedEvent2 = PropertyChangedEvent1;
                    System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(PropertyChangedEvent2, value)));
                    PropertyChangedEvent1 = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedEvent, PropertyChangedEvent3, PropertyChangedEvent2);
                }
                    while ((object.ReferenceEquals(PropertyChangedEvent1, PropertyChangedEvent2) != true));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent1 = this.PropertyChangedEvent;
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent2;
                do {
                    PropertyChangedEvent2 = PropertyChangedEvent1;
                    System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(PropertyChangedEvent2, value)));
                    PropertyChangedEvent1 = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedEvent, PropertyChangedEvent3, PropertyChangedEvent2);
                }
                    while ((object.ReferenceEquals(PropertyChangedEvent1, PropertyChangedEvent2) != true));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedEvent;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EAMessageCIAction", Namespace="http://tempuri.org/")]
    [System.SerializableAttribute()]
    public partial class EAMessageCIAction : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private MessageActionType ActionTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string InfoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LibField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UrlField;
        
        private MessageActionExecuteRange ExecuteRangeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string GuidActionField;
        
        private int ActionIdField;
        
        private System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Lanlavik.Progiciel.RalsaVioReaderService.MessageActionType ActionType {
            get {
                return this.ActionTypeField;
            }
            set {
                if ((this.ActionTypeField.Equals(value) != true)) {
                    this.ActionTypeField = value;
                    this.RaisePropertyChanged("ActionType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Info {
            get {
                return this.InfoField;
            }
            set {
                if ((object.ReferenceEquals(this.InfoField, value) != true)) {
                    this.InfoField = value;
                    this.RaisePropertyChanged("Info");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Lib {
            get {
                return this.LibField;
            }
            set {
                if ((object.ReferenceEquals(this.LibField, value) != true)) {
                    this.LibField = value;
                    this.RaisePropertyChanged("Lib");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Url {
            get {
                return this.UrlField;
            }
            set {
                if ((object.ReferenceEquals(this.UrlField, value) != true)) {
                    this.UrlField = value;
                    this.RaisePropertyChanged("Url");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public Lanlavik.Progiciel.RalsaVioReaderService.MessageActionExecuteRange ExecuteRange {
            get {
                return this.ExecuteRangeField;
            }
            set {
                if ((this.ExecuteRangeField.Equals(value) != true)) {
                    this.ExecuteRangeField = value;
                    this.RaisePropertyChanged("ExecuteRange");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string GuidAction {
            get {
                return this.GuidActionField;
            }
            set {
                if ((object.ReferenceEquals(this.GuidActionField, value) != true)) {
                    this.GuidActionField = value;
                    this.RaisePropertyChanged("GuidAction");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public int ActionId {
            get {
                return this.ActionIdField;
            }
            set {
                if ((this.ActionIdField.Equals(value) != true)) {
                    this.ActionIdField = value;
                    this.RaisePropertyChanged("ActionId");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent1 = this.PropertyChangedEvent;
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent2;
                do {
                    PropertyChangedEvent2 = PropertyChangedEvent1;
                    System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(PropertyChangedEvent2, value)));
                    PropertyChangedEvent1 = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedEvent, PropertyChangedEvent3, PropertyChangedEvent2);
                }
                    while ((object.ReferenceEquals(PropertyChangedEvent1, PropertyChangedEvent2) != true));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent1 = this.PropertyChangedEvent;
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent2;
                do {
                    PropertyChangedEvent2 = PropertyChangedEvent1;
                    System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(PropertyChangedEvent2, value)));
                    PropertyChangedEvent1 = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedEvent, PropertyChangedEvent3, PropertyChangedEvent2);
                }
                    while ((object.ReferenceEquals(PropertyChangedEvent1, PropertyChangedEvent2) != true));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedEvent;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetMessagesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetMessages", Namespace="http://tempuri.org/", Order=0)]
        public Lanlavik.Progiciel.RalsaVioReaderService.GetMessagesRequestBody Body;
        
        public GetMessagesRequest() {
        }
        
        public GetMessagesRequest(Lanlavik.Progiciel.RalsaVioReaderService.GetMessagesRequestBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class GetMessagesRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string requesterApplicationInfos;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public Lanlavik.Progiciel.RalsaVioReaderService.FrameworkInfos requesterFrameworkInfos;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string AdrIp;

        public GetMessagesRequestBody() {
        }
        
        public GetMessagesRequestBody(string requesterApplicationInfos, Lanlavik.Progiciel.RalsaVioReaderService.FrameworkInfos requesterFrameworkInfos, string AdrIp) {
            this.requesterApplicationInfos = requesterApplicationInfos;
            this.requesterFrameworkInfos = requesterFrameworkInfos;
            this.AdrIp = AdrIp;
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetMessagesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetMessagesResponse", Namespace="http://tempuri.org/", Order=0)]
        public Lanlavik.Progiciel.RalsaVioReaderService.GetMessagesResponseBody Body;
        
        public GetMessagesResponse() {
        }
        
        public GetMessagesResponse(Lanlavik.Progiciel.RalsaVioReaderService.GetMessagesResponseBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class GetMessagesResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public Lanlavik.Progiciel.RalsaVioReaderService.EAMessageCI[] GetMessagesResult;
        
        public GetMessagesResponseBody() {
        }
        
        public GetMessagesResponseBody(Lanlavik.Progiciel.RalsaVioReaderService.EAMessageCI[] GetMessagesResult) {
            this.GetMessagesResult = GetMessagesResult;
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class VerifyUserRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="VerifyUser", Namespace="http://tempuri.org/", Order=0)]
        public Lanlavik.Progiciel.RalsaVioReaderService.VerifyUserRequestBody Body;
        
        public VerifyUserRequest() {
        }
        
        public VerifyUserRequest(Lanlavik.Progiciel.RalsaVioReaderService.VerifyUserRequestBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class VerifyUserRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string codeGisa;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int productId;
        
        public VerifyUserRequestBody() {
        }
        
        public VerifyUserRequestBody(string codeGisa, int productId) {
            this.codeGisa = codeGisa;
            this.productId = productId;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class VerifyUserResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="VerifyUserResponse", Namespace="http://tempuri.org/", Order=0)]
        public Lanlavik.Progiciel.RalsaVioReaderService.VerifyUserResponseBody Body;
        
        public VerifyUserResponse() {
        }
        
        public VerifyUserResponse(Lanlavik.Progiciel.RalsaVioReaderService.VerifyUserResponseBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class VerifyUserResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool VerifyUserResult;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public bool zoneRouge;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public Lanlavik.Progiciel.RalsaVioReaderService.UserState state;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string errorCode;
        
        public VerifyUserResponseBody() {
        }
        
        public VerifyUserResponseBody(bool VerifyUserResult, bool zoneRouge, Lanlavik.Progiciel.RalsaVioReaderService.UserState state, string errorCode) {
            this.VerifyUserResult = VerifyUserResult;
            this.zoneRouge = zoneRouge;
            this.state = state;
            this.errorCode = errorCode;
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class VerifyUserProtection2013Request {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="VerifyUserProtection2013", Namespace="http://tempuri.org/", Order=0)]
        public Lanlavik.Progiciel.RalsaVioReaderService.VerifyUserProtection2013RequestBody Body;
        
        public VerifyUserProtection2013Request() {
        }
        
        public VerifyUserProtection2013Request(Lanlavik.Progiciel.RalsaVioReaderService.VerifyUserProtection2013RequestBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class VerifyUserProtection2013RequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string clientId;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string applicationName;
        
        public VerifyUserProtection2013RequestBody() {
        }
        
        public VerifyUserProtection2013RequestBody(string clientId, string applicationName) {
            this.clientId = clientId;
            this.applicationName = applicationName;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class VerifyUserProtection2013Response {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="VerifyUserProtection2013Response", Namespace="http://tempuri.org/", Order=0)]
        public Lanlavik.Progiciel.RalsaVioReaderService.VerifyUserProtection2013ResponseBody Body;
        
        public VerifyUserProtection2013Response() {
        }
        
        public VerifyUserProtection2013Response(Lanlavik.Progiciel.RalsaVioReaderService.VerifyUserProtection2013ResponseBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class VerifyUserProtection2013ResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool VerifyUserProtection2013Result;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public bool zoneRouge;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public Lanlavik.Progiciel.RalsaVioReaderService.UserState state;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string errorCode;
        
        public VerifyUserProtection2013ResponseBody() {
        }
        
        public VerifyUserProtection2013ResponseBody(bool VerifyUserProtection2013Result, bool zoneRouge, Lanlavik.Progiciel.RalsaVioReaderService.UserState state, string errorCode) {
            this.VerifyUserProtection2013Result = VerifyUserProtection2013Result;
            this.zoneRouge = zoneRouge;
            this.state = state;
            this.errorCode = errorCode;
        }
    }
}

#pragma warning restore 1591
