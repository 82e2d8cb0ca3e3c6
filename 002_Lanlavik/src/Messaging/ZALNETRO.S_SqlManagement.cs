namespace Lanlavik.Messaging
{
    /// <summary>
    /// Méthodes d'accès au service web
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class IdentificationRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Identification", Namespace="http://www.lanlavik.example/", Order=0)]
        public Lanlavik.Messaging.IdentificationRequestBody Body;
        
        public IdentificationRequest()
        {
        }
        
        public IdentificationRequest(Lanlavik.Messaging.IdentificationRequestBody Body)
        {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.example/")]
    public partial class IdentificationRequestBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string strIdent;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string strPwd;
        
        public IdentificationRequestBody()
        {
        }
        
        public IdentificationRequestBody(string strIdent, string strPwd)
        {
            this.strIdent = strIdent;
            this.strPwd = strPwd;
        }
    }
    
    /// <summary>
    /// Teste si l\'utilisateur peut se connecter
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class IdentificationResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="IdentificationResponse", Namespace="http://www.lanlavik.example/", Order=0)]
        public Lanlavik.Messaging.IdentificationResponseBody Body;
        
        public IdentificationResponse()
        {
        }
        
        public IdentificationResponse(Lanlavik.Messaging.IdentificationResponseBody Body)
        {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.example/")]
    public partial class IdentificationResponseBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int IdentificationResult;
        
        public IdentificationResponseBody()
        {
        }
        
        public IdentificationResponseBody(int IdentificationResult)
        {
            this.IdentificationResult = IdentificationResult;
        }
    }
    
    /// <summary>
    /// Méthodes d'accès au service web
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetCoorRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetCoor", Namespace="http://www.lanlavik.example/", Order=0)]
        public Lanlavik.Messaging.GetCoorRequestBody Body;
        
        public GetCoorRequest()
        {
        }
        
        public GetCoorRequest(Lanlavik.Messaging.GetCoorRequestBody Body)
        {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.example/")]
    public partial class GetCoorRequestBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string strIdent;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string strPwd;
        
        public GetCoorRequestBody()
        {
        }
        
        public GetCoorRequestBody(string strIdent, string strPwd)
        {
            this.strIdent = strIdent;
            this.strPwd = strPwd;
        }
    }
    
    /// <summary>
    /// Méthodes d'accès au service web
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetCoorResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetCoorResponse", Namespace="http://www.lanlavik.example/", Order=0)]
        public Lanlavik.Messaging.GetCoorResponseBody Body;
        
        public GetCoorResponse()
        {
        }
        
        public GetCoorResponse(Lanlavik.Messaging.GetCoorResponseBody Body)
        {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.example/")]
    public partial class GetCoorResponseBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GetCoorResult;
        
        public GetCoorResponseBody()
        {
        }
        
        public GetCoorResponseBody(string GetCoorResult)
        {
            this.GetCoorResult = GetCoorResult;
        }
    }
    
    /// <summary>
    /// Méthodes d'accès au service web
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetNomGroupeRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetNomGroupe", Namespace="http://www.lanlavik.example/", Order=0)]
        public Lanlavik.Messaging.GetNomGroupeRequestBody Body;
        
        public GetNomGroupeRequest()
        {
        }
        
        public GetNomGroupeRequest(Lanlavik.Messaging.GetNomGroupeRequestBody Body)
        {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.example/")]
    public partial class GetNomGroupeRequestBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string strIdent;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string strPwd;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int intNumGroupe;
        
        public GetNomGroupeRequestBody()
        {
        }
        
        public GetNomGroupeRequestBody(string strIdent, string strPwd, int intNumGroupe)
        {
            this.strIdent = strIdent;
            this.strPwd = strPwd;
            this.intNumGroupe = intNumGroupe;
        }
    }
    
    /// <summary>
    /// Méthodes d'accès au service web
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetNomGroupeResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetNomGroupeResponse", Namespace="http://www.lanlavik.example/", Order=0)]
        public Lanlavik.Messaging.GetNomGroupeResponseBody Body;
        
        public GetNomGroupeResponse()
        {
        }
        
        public GetNomGroupeResponse(Lanlavik.Messaging.GetNomGroupeResponseBody Body)
        {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.example/")]
    public partial class GetNomGroupeResponseBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GetNomGroupeResult;
        
        public GetNomGroupeResponseBody()
        {
        }
        
        public GetNomGroupeResponseBody(string GetNomGroupeResult)
        {
            this.GetNomGroupeResult = GetNomGroupeResult;
        }
    }
    
    /// <summary>
    /// Méthodes d'accès au service web
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SetNomGroupeRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SetNomGroupe", Namespace="http://www.lanlavik.example/", Order=0)]
        public Lanlavik.Messaging.SetNomGroupeRequestBody Body;
        
        public SetNomGroupeRequest()
        {
        }
        
        public SetNomGroupeRequest(Lanlavik.Messaging.SetNomGroupeRequestBody Body)
        {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.example/")]
    public partial class SetNomGroupeRequestBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string strIdent;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string strPwd;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int intNumGroupe;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string sNomGroupe;
        
        public SetNomGroupeRequestBody()
        {
        }
        
        public SetNomGroupeRequestBody(string strIdent, string strPwd, int intNumGroupe, string sNomGroupe)
        {
            this.strIdent = strIdent;
            this.strPwd = strPwd;
            this.intNumGroupe = intNumGroupe;
            this.sNomGroupe = sNomGroupe;
        }
    }
    
    /// <summary>
    /// Méthodes d'accès au service web
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SetNomGroupeResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SetNomGroupeResponse", Namespace="http://www.lanlavik.example/", Order=0)]
        public Lanlavik.Messaging.SetNomGroupeResponseBody Body;
        
        public SetNomGroupeResponse()
        {
        }
        
        public SetNomGroupeResponse(Lanlavik.Messaging.SetNomGroupeResponseBody Body)
        {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.example/")]
    public partial class SetNomGroupeResponseBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int SetNomGroupeResult;
        
        public SetNomGroupeResponseBody()
        {
        }
        
        public SetNomGroupeResponseBody(int SetNomGroupeResult)
        {
            this.SetNomGroupeResult = SetNomGroupeResult;
        }
    }
    
    /// <summary>
    /// Méthodes d'accès au service web
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ListeElementRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ListeElement", Namespace="http://www.lanlavik.example/", Order=0)]
        public Lanlavik.Messaging.ListeElementRequestBody Body;
        
        public ListeElementRequest()
        {
        }
        
        public ListeElementRequest(Lanlavik.Messaging.ListeElementRequestBody Body)
        {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.example/")]
    public partial class ListeElementRequestBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string strIdent;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string strPwd;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int intTypeListe;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string strParams;
        
        public ListeElementRequestBody()
        {
        }
        
        public ListeElementRequestBody(string strIdent, string strPwd, int intTypeListe, string strParams)
        {
            this.strIdent = strIdent;
            this.strPwd = strPwd;
            this.intTypeListe = intTypeListe;
            this.strParams = strParams;
        }
    }
    
    /// <summary>
    /// Méthodes d'accès au service web
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ListeElementResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ListeElementResponse", Namespace="http://www.lanlavik.example/", Order=0)]
        public Lanlavik.Messaging.ListeElementResponseBody Body;
        
        public ListeElementResponse()
        {
        }
        
        public ListeElementResponse(Lanlavik.Messaging.ListeElementResponseBody Body)
        {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.example/")]
    public partial class ListeElementResponseBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string ListeElementResult;
        
        public ListeElementResponseBody()
        {
        }
        
        public ListeElementResponseBody(string ListeElementResult)
        {
            this.ListeElementResult = ListeElementResult;
        }
    }
    
    /// <summary>
    /// Méthodes d'accès au service web
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ListeElementSortedRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ListeElementSorted", Namespace="http://www.lanlavik.example/", Order=0)]
        public Lanlavik.Messaging.ListeElementSortedRequestBody Body;
        
        public ListeElementSortedRequest()
        {
        }
        
        public ListeElementSortedRequest(Lanlavik.Messaging.ListeElementSortedRequestBody Body)
        {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.example/")]
    public partial class ListeElementSortedRequestBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string strIdent;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string strPwd;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int intTypeListe;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string strParams;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string order;
        
        public ListeElementSortedRequestBody()
        {
        }
        
        public ListeElementSortedRequestBody(string strIdent, string strPwd, int intTypeListe, string strParams, string order)
        {
            this.strIdent = strIdent;
            this.strPwd = strPwd;
            this.intTypeListe = intTypeListe;
            this.strParams = strParams;
            this.order = order;
        }
    }
    
    /// <summary>
    /// Méthodes d'accès au service web
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ListeElementSortedResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ListeElementSortedResponse", Namespace="http://www.lanlavik.example/", Order=0)]
        public Lanlavik.Messaging.ListeElementSortedResponseBody Body;
        
        public ListeElementSortedResponse()
        {
        }
        
        public ListeElementSortedResponse(Lanlavik.Messaging.ListeElementSortedResponseBody Body)
        {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.example/")]
    public partial class ListeElementSortedResponseBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string ListeElementSortedResult;
        
        public ListeElementSortedResponseBody()
        {
        }
        
        public ListeElementSortedResponseBody(string ListeElementSortedResult)
        {
            this.ListeElementSortedResult = ListeElementSortedResult;
        }
    }
    
    /// <summary>
    /// Méthodes d'accès au service web
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetListOfGroupsRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetListOfGroups", Namespace="http://www.lanlavik.example/", Order=0)]
        public Lanlavik.Messaging.GetListOfGroupsRequestBody Body;
        
        public GetListOfGroupsRequest()
        {
        }
        
        public GetListOfGroupsRequest(Lanlavik.Messaging.GetListOfGroupsRequestBody Body)
        {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.example/")]
    public partial class GetListOfGroupsRequestBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string strIdent;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string strPwd;
        
        public GetListOfGroupsRequestBody()
        {
        }
        
        public GetListOfGroupsRequestBody(string strIdent, string strPwd)
        {
            this.strIdent = strIdent;
            this.strPwd = strPwd;
        }
    }
    
    /// <summary>
    /// Méthodes d'accès au service web
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetListOfGroupsResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetListOfGroupsResponse", Namespace="http://www.lanlavik.example/", Order=0)]
        public Lanlavik.Messaging.GetListOfGroupsResponseBody Body;
        
        public GetListOfGroupsResponse()
        {
        }
        
        public GetListOfGroupsResponse(Lanlavik.Messaging.GetListOfGroupsResponseBody Body)
        {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.example/")]
    public partial class GetListOfGroupsResponseBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GetListOfGroupsResult;
        
        public GetListOfGroupsResponseBody()
        {
        }
        
        public GetListOfGroupsResponseBody(string GetListOfGroupsResult)
        {
            this.GetListOfGroupsResult = GetListOfGroupsResult;
        }
    }
    
    /// <summary>
    /// Méthodes d'accès au service web
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetListOfDocsRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetListOfDocs", Namespace="http://www.lanlavik.example/", Order=0)]
        public Lanlavik.Messaging.GetListOfDocsRequestBody Body;
        
        public GetListOfDocsRequest()
        {
        }
        
        public GetListOfDocsRequest(Lanlavik.Messaging.GetListOfDocsRequestBody Body)
        {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.example/")]
    public partial class GetListOfDocsRequestBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string strIdent;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string strPwd;
        
        public GetListOfDocsRequestBody()
        {
        }
        
        public GetListOfDocsRequestBody(string strIdent, string strPwd)
        {
            this.strIdent = strIdent;
            this.strPwd = strPwd;
        }
    }
    
    /// <summary>
    /// Méthodes d'accès au service web
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetListOfDocsResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetListOfDocsResponse", Namespace="http://www.lanlavik.example/", Order=0)]
        public Lanlavik.Messaging.GetListOfDocsResponseBody Body;
        
        public GetListOfDocsResponse()
        {
        }
        
        public GetListOfDocsResponse(Lanlavik.Messaging.GetListOfDocsResponseBody Body)
        {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.example/")]
    public partial class GetListOfDocsResponseBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GetListOfDocsResult;
        
        public GetListOfDocsResponseBody()
        {
        }
        
        public GetListOfDocsResponseBody(string GetListOfDocsResult)
        {
            this.GetListOfDocsResult = GetListOfDocsResult;
        }
    }
    
    /// <summary>
    /// Méthodes d'accès au service web
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetListOfAnnuRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetListOfAnnu", Namespace="http://www.lanlavik.example/", Order=0)]
        public Lanlavik.Messaging.GetListOfAnnuRequestBody Body;
        
        public GetListOfAnnuRequest()
        {
        }
        
        public GetListOfAnnuRequest(Lanlavik.Messaging.GetListOfAnnuRequestBody Body)
        {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.example/")]
    public partial class GetListOfAnnuRequestBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string strIdent;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string strPwd;
        
        public GetListOfAnnuRequestBody()
        {
        }
        
        public GetListOfAnnuRequestBody(string strIdent, string strPwd)
        {
            this.strIdent = strIdent;
            this.strPwd = strPwd;
        }
    }
    
    /// <summary>
    /// Méthodes d'accès au service web
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetListOfAnnuResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetListOfAnnuResponse", Namespace="http://www.lanlavik.example/", Order=0)]
        public Lanlavik.Messaging.GetListOfAnnuResponseBody Body;
        
        public GetListOfAnnuResponse()
        {
        }
        
        public GetListOfAnnuResponse(Lanlavik.Messaging.GetListOfAnnuResponseBody Body)
        {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.example/")]
    public partial class GetListOfAnnuResponseBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GetListOfAnnuResult;
        
        public GetListOfAnnuResponseBody()
        {
        }
        
        public GetListOfAnnuResponseBody(string GetListOfAnnuResult)
        {
            this.GetListOfAnnuResult = GetListOfAnnuResult;
        }
    }
    
    /// <summary>
    /// Méthodes d'accès au service web
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetListOfDestiSortedRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetListOfDestiSorted", Namespace="http://www.lanlavik.example/", Order=0)]
        public Lanlavik.Messaging.GetListOfDestiSortedRequestBody Body;
        
        public GetListOfDestiSortedRequest()
        {
        }
        
        public GetListOfDestiSortedRequest(Lanlavik.Messaging.GetListOfDestiSortedRequestBody Body)
        {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.example/")]
    public partial class GetListOfDestiSortedRequestBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string strIdent;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string strPwd;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int intGrp;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string order;
        
        public GetListOfDestiSortedRequestBody()
        {
        }
        
        public GetListOfDestiSortedRequestBody(string strIdent, string strPwd, int intGrp, string order)
        {
            this.strIdent = strIdent;
            this.strPwd = strPwd;
            this.intGrp = intGrp;
            this.order = order;
        }
    }
    
    /// <summary>
    /// Méthodes d'accès au service web
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetListOfDestiSortedResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetListOfDestiSortedResponse", Namespace="http://www.lanlavik.example/", Order=0)]
        public Lanlavik.Messaging.GetListOfDestiSortedResponseBody Body;
        
        public GetListOfDestiSortedResponse()
        {
        }
        
        public GetListOfDestiSortedResponse(Lanlavik.Messaging.GetListOfDestiSortedResponseBody Body)
        {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.example/")]
    public partial class GetListOfDestiSortedResponseBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GetListOfDestiSortedResult;
        
        public GetListOfDestiSortedResponseBody()
        {
        }
        
        public GetListOfDestiSortedResponseBody(string GetListOfDestiSortedResult)
        {
            this.GetListOfDestiSortedResult = GetListOfDestiSortedResult;
        }
    }
    
    /// <summary>
    /// Méthodes d'accès au service web
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetListOfDestiRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetListOfDesti", Namespace="http://www.lanlavik.example/", Order=0)]
        public Lanlavik.Messaging.GetListOfDestiRequestBody Body;
        
        public GetListOfDestiRequest()
        {
        }
        
        public GetListOfDestiRequest(Lanlavik.Messaging.GetListOfDestiRequestBody Body)
        {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.example/")]
    public partial class GetListOfDestiRequestBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string strIdent;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string strPwd;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int intGrp;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string order;
        
        public GetListOfDestiRequestBody()
        {
        }
        
        public GetListOfDestiRequestBody(string strIdent, string strPwd, int intGrp, string order)
        {
            this.strIdent = strIdent;
            this.strPwd = strPwd;
            this.intGrp = intGrp;
            this.order = order;
        }
    }
    
    /// <summary>
    /// Méthodes d'accès au service web
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetListOfDestiResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetListOfDestiResponse", Namespace="http://www.lanlavik.example/", Order=0)]
        public Lanlavik.Messaging.GetListOfDestiResponseBody Body;
        
        public GetListOfDestiResponse()
        {
        }
        
        public GetListOfDestiResponse(Lanlavik.Messaging.GetListOfDestiResponseBody Body)
        {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.example/")]
    public partial class GetListOfDestiResponseBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GetListOfDestiResult;
        
        public GetListOfDestiResponseBody()
        {
        }
        
        public GetListOfDestiResponseBody(string GetListOfDestiResult)
        {
            this.GetListOfDestiResult = GetListOfDestiResult;
        }
    }
}
