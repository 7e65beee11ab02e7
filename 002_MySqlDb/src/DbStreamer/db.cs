namespace DbStreamer {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.9136")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="dbSoap", Namespace="DordaDor")]
    public class db : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback RegisterClientOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetQueryOperationCompleted;
        
        private System.Threading.SendOrPostCallback FireQueryOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTableOperationCompleted;
        
        /// <remarks/>
        public db() {
            string urlSetting = System.Configuration.ConfigurationManager.AppSettings["DbStreamer.db"];
            if ((urlSetting != null)) {
                this.Url = urlSetting;
            }
            else {
                this.Url = "http://www.vendor.example/support/db.asmx";
            }
        }
        
        /// <remarks/>
        public event RegisterClientCompletedEventHandler RegisterClientCompleted;
        
        /// <remarks/>
        public event GetQueryCompletedEventHandler GetQueryCompleted;
        
        /// <remarks/>
        public event FireQueryCompletedEventHandler FireQueryCompleted;
        
        /// <remarks/>
        public event SaveDataCompletedEventHandler SaveDataCompleted;
        
        /// <remarks/>
        public event GetTableCompletedEventHandler GetTableCompleted;

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("DordaDor/RegisterClient", RequestNamespace="DordaDor", ResponseNamespace="DordaDor", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string RegisterClient(string id, string cid) {
            object[] results = this.Invoke("RegisterClient", new object[] {
                        id,
                        cid});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRegisterClient(string id, string cid, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RegisterClient", new object[] {
                        id,
                        cid}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndRegisterClient(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void RegisterClientAsync(string id, string cid) {
            this.RegisterClientAsync(id, cid, null);
        }
        
        /// <remarks/>
        public void RegisterClientAsync(string id, string cid, object userState) {
            if ((this.RegisterClientOperationCompleted == null)) {
                this.RegisterClientOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRegisterClientOperationCompleted);
            }
            this.InvokeAsync("RegisterClient", new object[] {
                        id,
                        cid}, this.RegisterClientOperationCompleted, userState);
        }
        
        private void OnRegisterClientOperationCompleted(object arg) {
            if ((this.RegisterClientCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RegisterClientCompleted(this, new RegisterClientCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("DordaDor/GetQuery", RequestNamespace="DordaDor", ResponseNamespace="DordaDor", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetQuery(string id) {
            object[] results = this.Invoke("GetQuery", new object[] {
                        id});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetQuery(string id, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetQuery", new object[] {
                        id}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndGetQuery(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetQueryAsync(string id) {
            this.GetQueryAsync(id, null);
        }
        
        /// <remarks/>
        public void GetQueryAsync(string id, object userState) {
            if ((this.GetQueryOperationCompleted == null)) {
                this.GetQueryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetQueryOperationCompleted);
            }
            this.InvokeAsync("GetQuery", new object[] {
                        id}, this.GetQueryOperationCompleted, userState);
        }
        
        private void OnGetQueryOperationCompleted(object arg) {
            if ((this.GetQueryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetQueryCompleted(this, new GetQueryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("DordaDor/FireQuery", RequestNamespace="DordaDor", ResponseNamespace="DordaDor", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void FireQuery(string id, string qry) {
            this.Invoke("FireQuery", new object[] {
                        id,
                        qry});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginFireQuery(string id, string qry, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("FireQuery", new object[] {
                        id,
                        qry}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndFireQuery(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void FireQueryAsync(string id, string qry) {
            this.FireQueryAsync(id, qry, null);
        }
        
        /// <remarks/>
        public void FireQueryAsync(string id, string qry, object userState) {
            if ((this.FireQueryOperationCompleted == null)) {
                this.FireQueryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFireQueryOperationCompleted);
            }
            this.InvokeAsync("FireQuery", new object[] {
                        id,
                        qry}, this.FireQueryOperationCompleted, userState);
        }
        
        private void OnFireQueryOperationCompleted(object arg) {
            if ((this.FireQueryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.FireQueryCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("DordaDor/SaveData", RequestNamespace="DordaDor", ResponseNamespace="DordaDor", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SaveData(string id, string dt) {
            this.Invoke("SaveData", new object[] {
                        id,
                        dt});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSaveData(string id, string dt, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SaveData", new object[] {
                        id,
                        dt}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndSaveData(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void SaveDataAsync(string id, string dt) {
            this.SaveDataAsync(id, dt, null);
        }
        
        /// <remarks/>
        public void SaveDataAsync(string id, string dt, object userState) {
            if ((this.SaveDataOperationCompleted == null)) {
                this.SaveDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSaveDataOperationCompleted);
            }
            this.InvokeAsync("SaveData", new object[] {
                        id,
                        dt}, this.SaveDataOperationCompleted, userState);
        }
        
        private void OnSaveDataOperationCompleted(object arg) {
            if ((this.SaveDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SaveDataCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("DordaDor/GetTable", RequestNamespace="DordaDor", ResponseNamespace="DordaDor", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetTable(string id, string oldQry, out string msg, out string qry) {
            object[] results = this.Invoke("GetTable", new object[] {
                        id,
                        oldQry});
            msg = ((string)(results[1]));
            qry = ((string)(results[2]));
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetTable(string id, string oldQry, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetTable", new object[] {
                        id,
                        oldQry}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndGetTable(System.IAsyncResult asyncResult, out string msg, out string qry) {
            object[] results = this.EndInvoke(asyncResult);
            msg = ((string)(results[1]));
            qry = ((string)(results[2]));
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetTableAsync(string id, string oldQry) {
            this.GetTableAsync(id, oldQry, null);
        }
        
        /// <remarks/>
        public void GetTableAsync(string id, string oldQry, object userState) {
            if ((this.GetTableOperationCompleted == null)) {
                this.GetTableOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTableOperationCompleted);
            }
            this.InvokeAsync("GetTable", new object[] {
                        id,
                        oldQry}, this.GetTableOperationCompleted, userState);
        }
        
        private void OnGetTableOperationCompleted(object arg) {
            if ((this.GetTableCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetTableCompleted(this, new GetTableCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }
}
