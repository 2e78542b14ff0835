namespace DalneLix.SvcAdminBiz {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://tempuri.org/", ConfigurationName="SvcAdminBiz.SvcAdminBizSoap")]
    public interface SvcAdminBizSoap {
        
        // CODEGEN: 요청에 반환값이 있는 문서 형식이 있으므로 생성할 수 없습니다.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Corp", ReplyAction="*")]
        DalneLix.SvcAdminBiz.CorpResponse Corp(DalneLix.SvcAdminBiz.CorpRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Corp", ReplyAction="*")]
        System.Threading.Tasks.Task<DalneLix.SvcAdminBiz.CorpResponse> CorpAsync(DalneLix.SvcAdminBiz.CorpRequest request);
        
        // CODEGEN: 요청에 반환값이 있는 문서 형식이 있으므로 생성할 수 없습니다.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CorpForWeb", ReplyAction="*")]
        DalneLix.SvcAdminBiz.CorpForWebResponse CorpForWeb(DalneLix.SvcAdminBiz.CorpForWebRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CorpForWeb", ReplyAction="*")]
        System.Threading.Tasks.Task<DalneLix.SvcAdminBiz.CorpForWebResponse> CorpForWebAsync(DalneLix.SvcAdminBiz.CorpForWebRequest request);
        
        // CODEGEN: 요청에 반환값이 있는 문서 형식이 있으므로 생성할 수 없습니다.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Corp_UpdateVersion", ReplyAction="*")]
        DalneLix.SvcAdminBiz.Corp_UpdateVersionResponse Corp_UpdateVersion(DalneLix.SvcAdminBiz.Corp_UpdateVersionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Corp_UpdateVersion", ReplyAction="*")]
        System.Threading.Tasks.Task<DalneLix.SvcAdminBiz.Corp_UpdateVersionResponse> Corp_UpdateVersionAsync(DalneLix.SvcAdminBiz.Corp_UpdateVersionRequest request);
        
        // CODEGEN: 요청에 반환값이 있는 문서 형식이 있으므로 생성할 수 없습니다.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AdminLogin", ReplyAction="*")]
        DalneLix.SvcAdminBiz.AdminLoginResponse AdminLogin(DalneLix.SvcAdminBiz.AdminLoginRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AdminLogin", ReplyAction="*")]
        System.Threading.Tasks.Task<DalneLix.SvcAdminBiz.AdminLoginResponse> AdminLoginAsync(DalneLix.SvcAdminBiz.AdminLoginRequest request);
        
        // CODEGEN: 요청에 반환값이 있는 문서 형식이 있으므로 생성할 수 없습니다.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Menu_List", ReplyAction="*")]
        DalneLix.SvcAdminBiz.Menu_ListResponse Menu_List(DalneLix.SvcAdminBiz.Menu_ListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Menu_List", ReplyAction="*")]
        System.Threading.Tasks.Task<DalneLix.SvcAdminBiz.Menu_ListResponse> Menu_ListAsync(DalneLix.SvcAdminBiz.Menu_ListRequest request);
    }
}
