namespace ConcurrentDatabaseUpload.ConcurrentDatabaseUpload {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1433")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ConcurrentDatabaseUploadSoap", Namespace="http://tempuri.org/")]
    public class ConcurrentDatabaseUpload : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback UploadArchiveRecordOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public ConcurrentDatabaseUpload() {
            this.Url = "http://localhost/webservices/cdimonitor/concurrentdatabaseupload.asmx";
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
        
        public event UploadArchiveRecordCompletedEventHandler UploadArchiveRecordCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UploadArchiveRecord", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UploadArchiveRecord(string keyValue, int sqlArchiveRecID, System.DateTime sQLDateTime, int databaseVersion, string userName, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] zippedStreamArray, string encryptedClientID) {
            object[] results = this.Invoke("UploadArchiveRecord", new object[] {
                        keyValue,
                        sqlArchiveRecID,
                        sQLDateTime,
                        databaseVersion,
                        userName,
                        zippedStreamArray,
                        encryptedClientID});
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginUploadArchiveRecord(string keyValue, int sqlArchiveRecID, System.DateTime sQLDateTime, int databaseVersion, string userName, byte[] zippedStreamArray, string encryptedClientID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UploadArchiveRecord", new object[] {
                        keyValue,
                        sqlArchiveRecID,
                        sQLDateTime,
                        databaseVersion,
                        userName,
                        zippedStreamArray,
                        encryptedClientID}, callback, asyncState);
        }
        
        public bool EndUploadArchiveRecord(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        public void UploadArchiveRecordAsync(string keyValue, int sqlArchiveRecID, System.DateTime sQLDateTime, int databaseVersion, string userName, byte[] zippedStreamArray, string encryptedClientID) {
            this.UploadArchiveRecordAsync(keyValue, sqlArchiveRecID, sQLDateTime, databaseVersion, userName, zippedStreamArray, encryptedClientID, null);
        }
        
        public void UploadArchiveRecordAsync(string keyValue, int sqlArchiveRecID, System.DateTime sQLDateTime, int databaseVersion, string userName, byte[] zippedStreamArray, string encryptedClientID, object userState) {
            if ((this.UploadArchiveRecordOperationCompleted == null)) {
                this.UploadArchiveRecordOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadArchiveRecordOperationCompleted);
            }
            this.InvokeAsync("UploadArchiveRecord", new object[] {
                        keyValue,
                        sqlArchiveRecID,
                        sQLDateTime,
                        databaseVersion,
                        userName,
                        zippedStreamArray,
                        encryptedClientID}, this.UploadArchiveRecordOperationCompleted, userState);
        }
        
        private void OnUploadArchiveRecordOperationCompleted(object arg) {
            if ((this.UploadArchiveRecordCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UploadArchiveRecordCompleted(this, new UploadArchiveRecordCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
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
    public class UploadArchiveRecordCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal UploadArchiveRecordCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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


#pragma warning disable 1591

namespace ConcurrentDatabaseUpload.ConcurrentDatabaseUpload {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1433")]
    public delegate void UploadArchiveRecordCompletedEventHandler(object sender, UploadArchiveRecordCompletedEventArgs e);
}

#pragma warning restore 1591
