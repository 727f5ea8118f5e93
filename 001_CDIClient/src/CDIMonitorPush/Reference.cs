namespace CDIClient.CDIMonitorPush {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1433")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="BulkDatabaseUploadSoap", Namespace="http://tempuri.org/")]
    public class BulkDatabaseUpload : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback PushClientDataOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public BulkDatabaseUpload() {
            this.Url = "http://localhost/webservices/cdimonitor/bulkdatabaseupload.asmx";
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public event PushClientDataCompletedEventHandler PushClientDataCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PushClientData", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool PushClientData(string keyValue, string encryptedClientID, int databaseVersion, string userName, System.Data.DataSet clientData) {
            object[] results = this.Invoke("PushClientData", new object[] {
                        keyValue,
                        encryptedClientID,
                        databaseVersion,
                        userName,
                        clientData});
            return ((bool)(results[0]));
        }
        
        public void PushClientDataAsync(string keyValue, string encryptedClientID, int databaseVersion, string userName, System.Data.DataSet clientData) {
            this.PushClientDataAsync(keyValue, encryptedClientID, databaseVersion, userName, clientData, null);
        }
        
        public void PushClientDataAsync(string keyValue, string encryptedClientID, int databaseVersion, string userName, System.Data.DataSet clientData, object userState) {
            if ((this.PushClientDataOperationCompleted == null)) {
                this.PushClientDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPushClientDataOperationCompleted);
            }
            this.InvokeAsync("PushClientData", new object[] {
                        keyValue,
                        encryptedClientID,
                        databaseVersion,
                        userName,
                        clientData}, this.PushClientDataOperationCompleted, userState);
        }
        
        private void OnPushClientDataOperationCompleted(object arg) {
            if ((this.PushClientDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PushClientDataCompleted(this, new PushClientDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1433")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PushClientDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal PushClientDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }
}
