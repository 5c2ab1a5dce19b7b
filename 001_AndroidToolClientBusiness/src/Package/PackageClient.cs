#pragma warning disable 1591

namespace AndroidTool.ClientBusiness.Package {
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GetPackageListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        public GetPackageListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public AndroidTool.ClientBusiness.Package.GetPackageListResponse Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((AndroidTool.ClientBusiness.Package.GetPackageListResponse)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class PackageClient : System.ServiceModel.ClientBase<AndroidTool.ClientBusiness.Package.IPackage>, AndroidTool.ClientBusiness.Package.IPackage {
        
        private BeginOperationDelegate onBeginGetPackageListDelegate;
        
        private EndOperationDelegate onEndGetPackageListDelegate;
        
        private System.Threading.SendOrPostCallback onGetPackageListCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetPackageListByMachineIDDelegate;
        
        private EndOperationDelegate onEndGetPackageListByMachineIDDelegate;
        
        private System.Threading.SendOrPostCallback onGetPackageListByMachineIDCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetMachineInfoDelegate;
        
        private EndOperationDelegate onEndGetMachineInfoDelegate;
        
        private System.Threading.SendOrPostCallback onGetMachineInfoCompletedDelegate;
        
        private BeginOperationDelegate onBeginSaveRefreshLogDelegate;
        
        private EndOperationDelegate onEndSaveRefreshLogDelegate;
        
        private System.Threading.SendOrPostCallback onSaveRefreshLogCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetDeviceDelegate;
        
        private EndOperationDelegate onEndGetDeviceDelegate;
        
        private System.Threading.SendOrPostCallback onGetDeviceCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetContentListDelegate;
        
        private EndOperationDelegate onEndGetContentListDelegate;
        
        private System.Threading.SendOrPostCallback onGetContentListCompletedDelegate;
        
        public event System.EventHandler<AndroidTool.ClientBusiness.Package.GetPackageListCompletedEventArgs> GetPackageListCompleted;
        
        public event System.EventHandler<AndroidTool.ClientBusiness.Package.GetPackageListByMachineIDCompletedEventArgs> GetPackageListByMachineIDCompleted;
        
        public event System.EventHandler<AndroidTool.ClientBusiness.Package.GetMachineInfoCompletedEventArgs> GetMachineInfoCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SaveRefreshLogCompleted;
        
        public event System.EventHandler<AndroidTool.ClientBusiness.Package.GetDeviceCompletedEventArgs> GetDeviceCompleted;
        
        public event System.EventHandler<AndroidTool.ClientBusiness.Package.GetContentListCompletedEventArgs> GetContentListCompleted;
        
        public PackageClient() {
        }
        
        public PackageClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public PackageClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PackageClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PackageClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public AndroidTool.ClientBusiness.Package.GetPackageListResponse GetPackageList(long packageTypeID) {
            return base.Channel.GetPackageList(packageTypeID);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetPackageList(long packageTypeID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetPackageList(packageTypeID, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public AndroidTool.ClientBusiness.Package.GetPackageListResponse EndGetPackageList(System.IAsyncResult result) {
            return base.Channel.EndGetPackageList(result);
        }
        
        private System.IAsyncResult OnBeginGetPackageList(object[] inValues, System.AsyncCallback callback, object asyncState) {
            long packageTypeID = ((long)(inValues[0]));
            return this.BeginGetPackageList(packageTypeID, callback, asyncState);
        }
        
        private object[] OnEndGetPackageList(System.IAsyncResult result) {
            AndroidTool.ClientBusiness.Package.GetPackageListResponse retVal = this.EndGetPackageList(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetPackageListCompleted(object state) {
            if ((this.GetPackageListCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetPackageListCompleted(this, new AndroidTool.ClientBusiness.Package.GetPackageListCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetPackageListAsync(long packageTypeID) {
            this.GetPackageListAsync(packageTypeID, null);
        }
        
        public void GetPackageListAsync(long packageTypeID, object userState) {
            if ((this.onBeginGetPackageListDelegate == null)) {
                this.onBeginGetPackageListDelegate = new BeginOperationDelegate(this.OnBeginGetPackageList);
            }
            if ((this.onEndGetPackageListDelegate == null)) {
                this.onEndGetPackageListDelegate = new EndOperationDelegate(this.OnEndGetPackageList);
            }
            if ((this.onGetPackageListCompletedDelegate == null)) {
                this.onGetPackageListCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPackageListCompleted);
            }
            base.InvokeAsync(this.onBeginGetPackageListDelegate, new object[] {
                        packageTypeID}, this.onEndGetPackageListDelegate, this.onGetPackageListCompletedDelegate, userState);
        }
        
        public AndroidTool.ClientBusiness.Package.GetPackageListResponse GetPackageListByMachineID(long machineID) {
            return base.Channel.GetPackageListByMachineID(machineID);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetPackageListByMachineID(long machineID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetPackageListByMachineID(machineID, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public AndroidTool.ClientBusiness.Package.GetPackageListResponse EndGetPackageListByMachineID(System.IAsyncResult result) {
            return base.Channel.EndGetPackageListByMachineID(result);
        }
        
        private System.IAsyncResult OnBeginGetPackageListByMachineID(object[] inValues, System.AsyncCallback callback, object asyncState) {
            long machineID = ((long)(inValues[0]));
            return this.BeginGetPackageListByMachineID(machineID, callback, asyncState);
        }
        
        private object[] OnEndGetPackageListByMachineID(System.IAsyncResult result) {
            AndroidTool.ClientBusiness.Package.GetPackageListResponse retVal = this.EndGetPackageListByMachineID(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetPackageListByMachineIDCompleted(object state) {
            if ((this.GetPackageListByMachineIDCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetPackageListByMachineIDCompleted(this, new AndroidTool.ClientBusiness.Package.GetPackageListByMachineIDCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetPackageListByMachineIDAsync(long machineID) {
            this.GetPackageListByMachineIDAsync(machineID, null);
        }
        
        public void GetPackageListByMachineIDAsync(long machineID, object userState) {
            if ((this.onBeginGetPackageListByMachineIDDelegate == null)) {
                this.onBeginGetPackageListByMachineIDDelegate = new BeginOperationDelegate(this.OnBeginGetPackageListByMachineID);
            }
            if ((this.onEndGetPackageListByMachineIDDelegate == null)) {
                this.onEndGetPackageListByMachineIDDelegate = new EndOperationDelegate(this.OnEndGetPackageListByMachineID);
            }
            if ((this.onGetPackageListByMachineIDCompletedDelegate == null)) {
                this.onGetPackageListByMachineIDCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPackageListByMachineIDCompleted);
            }
            base.InvokeAsync(this.onBeginGetPackageListByMachineIDDelegate, new object[] {
                        machineID}, this.onEndGetPackageListByMachineIDDelegate, this.onGetPackageListByMachineIDCompletedDelegate, userState);
        }
        
        public AndroidTool.ClientBusiness.Package.GetMachineInfoResponse GetMachineInfo(AndroidTool.ClientBusiness.Package.GetMachineInfoRequest request) {
            return base.Channel.GetMachineInfo(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetMachineInfo(AndroidTool.ClientBusiness.Package.GetMachineInfoRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetMachineInfo(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public AndroidTool.ClientBusiness.Package.GetMachineInfoResponse EndGetMachineInfo(System.IAsyncResult result) {
            return base.Channel.EndGetMachineInfo(result);
        }
        
        private System.IAsyncResult OnBeginGetMachineInfo(object[] inValues, System.AsyncCallback callback, object asyncState) {
            AndroidTool.ClientBusiness.Package.GetMachineInfoRequest request = ((AndroidTool.ClientBusiness.Package.GetMachineInfoRequest)(inValues[0]));
            return this.BeginGetMachineInfo(request, callback, asyncState);
        }
        
        private object[] OnEndGetMachineInfo(System.IAsyncResult result) {
            AndroidTool.ClientBusiness.Package.GetMachineInfoResponse retVal = this.EndGetMachineInfo(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetMachineInfoCompleted(object state) {
            if ((this.GetMachineInfoCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetMachineInfoCompleted(this, new AndroidTool.ClientBusiness.Package.GetMachineInfoCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetMachineInfoAsync(AndroidTool.ClientBusiness.Package.GetMachineInfoRequest request) {
            this.GetMachineInfoAsync(request, null);
        }
        
        public void GetMachineInfoAsync(AndroidTool.ClientBusiness.Package.GetMachineInfoRequest request, object userState) {
            if ((this.onBeginGetMachineInfoDelegate == null)) {
                this.onBeginGetMachineInfoDelegate = new BeginOperationDelegate(this.OnBeginGetMachineInfo);
            }
            if ((this.onEndGetMachineInfoDelegate == null)) {
                this.onEndGetMachineInfoDelegate = new EndOperationDelegate(this.OnEndGetMachineInfo);
            }
            if ((this.onGetMachineInfoCompletedDelegate == null)) {
                this.onGetMachineInfoCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetMachineInfoCompleted);
            }
            base.InvokeAsync(this.onBeginGetMachineInfoDelegate, new object[] {
                        request}, this.onEndGetMachineInfoDelegate, this.onGetMachineInfoCompletedDelegate, userState);
        }
        
        public void SaveRefreshLog(AndroidTool.ClientBusiness.Package.RefreshLog request) {
            base.Channel.SaveRefreshLog(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSaveRefreshLog(AndroidTool.ClientBusiness.Package.RefreshLog request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSaveRefreshLog(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndSaveRefreshLog(System.IAsyncResult result) {
            base.Channel.EndSaveRefreshLog(result);
        }
        
        private System.IAsyncResult OnBeginSaveRefreshLog(object[] inValues, System.AsyncCallback callback, object asyncState) {
            AndroidTool.ClientBusiness.Package.RefreshLog request = ((AndroidTool.ClientBusiness.Package.RefreshLog)(inValues[0]));
            return this.BeginSaveRefreshLog(request, callback, asyncState);
        }
        
        private object[] OnEndSaveRefreshLog(System.IAsyncResult result) {
            this.EndSaveRefreshLog(result);
            return null;
        }
        
        private void OnSaveRefreshLogCompleted(object state) {
            if ((this.SaveRefreshLogCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SaveRefreshLogCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SaveRefreshLogAsync(AndroidTool.ClientBusiness.Package.RefreshLog request) {
            this.SaveRefreshLogAsync(request, null);
        }
        
        public void SaveRefreshLogAsync(AndroidTool.ClientBusiness.Package.RefreshLog request, object userState) {
            if ((this.onBeginSaveRefreshLogDelegate == null)) {
                this.onBeginSaveRefreshLogDelegate = new BeginOperationDelegate(this.OnBeginSaveRefreshLog);
            }
            if ((this.onEndSaveRefreshLogDelegate == null)) {
                this.onEndSaveRefreshLogDelegate = new EndOperationDelegate(this.OnEndSaveRefreshLog);
            }
            if ((this.onSaveRefreshLogCompletedDelegate == null)) {
                this.onSaveRefreshLogCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSaveRefreshLogCompleted);
            }
            base.InvokeAsync(this.onBeginSaveRefreshLogDelegate, new object[] {
                        request}, this.onEndSaveRefreshLogDelegate, this.onSaveRefreshLogCompletedDelegate, userState);
        }
        
        public AndroidTool.ClientBusiness.Package.DeviceResponse GetDevice(AndroidTool.ClientBusiness.Package.DeviceRequest request) {
            return base.Channel.GetDevice(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetDevice(AndroidTool.ClientBusiness.Package.DeviceRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetDevice(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public AndroidTool.ClientBusiness.Package.DeviceResponse EndGetDevice(System.IAsyncResult result) {
            return base.Channel.EndGetDevice(result);
        }
        
        private System.IAsyncResult OnBeginGetDevice(object[] inValues, System.AsyncCallback callback, object asyncState) {
            AndroidTool.ClientBusiness.Package.DeviceRequest request = ((AndroidTool.ClientBusiness.Package.DeviceRequest)(inValues[0]));
            return this.BeginGetDevice(request, callback, asyncState);
        }
        
        private object[] OnEndGetDevice(System.IAsyncResult result) {
            AndroidTool.ClientBusiness.Package.DeviceResponse retVal = this.EndGetDevice(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetDeviceCompleted(object state) {
            if ((this.GetDeviceCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetDeviceCompleted(this, new AndroidTool.ClientBusiness.Package.GetDeviceCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetDeviceAsync(AndroidTool.ClientBusiness.Package.DeviceRequest request) {
            this.GetDeviceAsync(request, null);
        }
        
        public void GetDeviceAsync(AndroidTool.ClientBusiness.Package.DeviceRequest request, object userState) {
            if ((this.onBeginGetDeviceDelegate == null)) {
                this.onBeginGetDeviceDelegate = new BeginOperationDelegate(this.OnBeginGetDevice);
            }
            if ((this.onEndGetDeviceDelegate == null)) {
                this.onEndGetDeviceDelegate = new EndOperationDelegate(this.OnEndGetDevice);
            }
            if ((this.onGetDeviceCompletedDelegate == null)) {
                this.onGetDeviceCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDeviceCompleted);
            }
            base.InvokeAsync(this.onBeginGetDeviceDelegate, new object[] {
                        request}, this.onEndGetDeviceDelegate, this.onGetDeviceCompletedDelegate, userState);
        }
        
        public AndroidTool.ClientBusiness.Package.GetContentListRespones GetContentList(long machineID) {
            return base.Channel.GetContentList(machineID);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetContentList(long machineID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetContentList(machineID, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public AndroidTool.ClientBusiness.Package.GetContentListRespones EndGetContentList(System.IAsyncResult result) {
            return base.Channel.EndGetContentList(result);
        }
        
        private System.IAsyncResult OnBeginGetContentList(object[] inValues, System.AsyncCallback callback, object asyncState) {
            long machineID = ((long)(inValues[0]));
            return this.BeginGetContentList(machineID, callback, asyncState);
        }
        
        private object[] OnEndGetContentList(System.IAsyncResult result) {
            AndroidTool.ClientBusiness.Package.GetContentListRespones retVal = this.EndGetContentList(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetContentListCompleted(object state) {
            if ((this.GetContentListCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetContentListCompleted(this, new AndroidTool.ClientBusiness.Package.GetContentListCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetContentListAsync(long machineID) {
            this.GetContentListAsync(machineID, null);
        }
        
        public void GetContentListAsync(long machineID, object userState) {
            if ((this.onBeginGetContentListDelegate == null)) {
                this.onBeginGetContentListDelegate = new BeginOperationDelegate(this.OnBeginGetContentList);
            }
            if ((this.onEndGetContentListDelegate == null)) {
                this.onEndGetContentListDelegate = new EndOperationDelegate(this.OnEndGetContentList);
            }
            if ((this.onGetContentListCompletedDelegate == null)) {
                this.onGetContentListCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetContentListCompleted);
            }
            base.InvokeAsync(this.onBeginGetContentListDelegate, new object[] {
                        machineID}, this.onEndGetContentListDelegate, this.onGetContentListCompletedDelegate, userState);
        }
    }
}

#pragma warning restore 1591
