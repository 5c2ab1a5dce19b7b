namespace AndroidTool.ClientBusiness.Package {

    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="Package.IPackage")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface IPackage {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPackage/GetPackageList", ReplyAction="http://tempuri.org/IPackage/GetPackageListResponse")]
        AndroidTool.ClientBusiness.Package.GetPackageListResponse GetPackageList(long packageTypeID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPackage/GetPackageList", ReplyAction="http://tempuri.org/IPackage/GetPackageListResponse", AsyncPattern=true)]
        System.IAsyncResult BeginGetPackageList(long packageTypeID, System.AsyncCallback callback, object asyncState);
        
        AndroidTool.ClientBusiness.Package.GetPackageListResponse EndGetPackageList(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPackage/GetPackageListByMachineID", ReplyAction="http://tempuri.org/IPackage/GetPackageListByMachineIDResponse")]
        AndroidTool.ClientBusiness.Package.GetPackageListResponse GetPackageListByMachineID(long machineID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPackage/GetPackageListByMachineID", ReplyAction="http://tempuri.org/IPackage/GetPackageListByMachineIDResponse", AsyncPattern=true)]
        System.IAsyncResult BeginGetPackageListByMachineID(long machineID, System.AsyncCallback callback, object asyncState);
        
        AndroidTool.ClientBusiness.Package.GetPackageListResponse EndGetPackageListByMachineID(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPackage/GetMachineInfo", ReplyAction="http://tempuri.org/IPackage/GetMachineInfoResponse")]
        AndroidTool.ClientBusiness.Package.GetMachineInfoResponse GetMachineInfo(AndroidTool.ClientBusiness.Package.GetMachineInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPackage/GetMachineInfo", ReplyAction="http://tempuri.org/IPackage/GetMachineInfoResponse", AsyncPattern=true)]
        System.IAsyncResult BeginGetMachineInfo(AndroidTool.ClientBusiness.Package.GetMachineInfoRequest request, System.AsyncCallback callback, object asyncState);
        
        AndroidTool.ClientBusiness.Package.GetMachineInfoResponse EndGetMachineInfo(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPackage/SaveRefreshLog", ReplyAction="http://tempuri.org/IPackage/SaveRefreshLogResponse")]
        void SaveRefreshLog(AndroidTool.ClientBusiness.Package.RefreshLog request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPackage/SaveRefreshLog", ReplyAction="http://tempuri.org/IPackage/SaveRefreshLogResponse", AsyncPattern=true)]
        System.IAsyncResult BeginSaveRefreshLog(AndroidTool.ClientBusiness.Package.RefreshLog request, System.AsyncCallback callback, object asyncState);
        
        void EndSaveRefreshLog(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPackage/GetDevice", ReplyAction="http://tempuri.org/IPackage/GetDeviceResponse")]
        AndroidTool.ClientBusiness.Package.DeviceResponse GetDevice(AndroidTool.ClientBusiness.Package.DeviceRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPackage/GetDevice", ReplyAction="http://tempuri.org/IPackage/GetDeviceResponse", AsyncPattern=true)]
        System.IAsyncResult BeginGetDevice(AndroidTool.ClientBusiness.Package.DeviceRequest request, System.AsyncCallback callback, object asyncState);
        
        AndroidTool.ClientBusiness.Package.DeviceResponse EndGetDevice(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPackage/GetContentList", ReplyAction="http://tempuri.org/IPackage/GetContentListResponse")]
        AndroidTool.ClientBusiness.Package.GetContentListRespones GetContentList(long machineID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPackage/GetContentList", ReplyAction="http://tempuri.org/IPackage/GetContentListResponse", AsyncPattern=true)]
        System.IAsyncResult BeginGetContentList(long machineID, System.AsyncCallback callback, object asyncState);
        
        AndroidTool.ClientBusiness.Package.GetContentListRespones EndGetContentList(System.IAsyncResult result);
    }
}
