using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Security.Permissions;
using System.Threading;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using AndroidTool;
namespace AndroidTool.ClientBusiness.Package
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1"), DebuggerStepThrough, WebServiceBinding(Name = "PackageServiceSoap", Namespace = "http://tempuri.org/")]
	public class PackageService : SoapHttpClientProtocol
	{
		private SendOrPostCallback getPartnerOperationCompleted;
		private SendOrPostCallback GetMachineInfoOperationCompleted;
		private SendOrPostCallback GetToolListOperationCompleted;
		private SendOrPostCallback GetPackageListByPackageTypeIdOperationCompleted;
		private SendOrPostCallback GetPackageListByMachineIDOperationCompleted;
		private SendOrPostCallback GetContentListOperationCompleted;
		private SendOrPostCallback GetVCRootShowOperationCompleted;
		private SendOrPostCallback GetRootManageUrlOperationCompleted;
		private SendOrPostCallback GetMailOperationCompleted;
		private SendOrPostCallback SaveMachineLogOperationCompleted;
		private SendOrPostCallback SaveButtonLogOperationCompleted;
		private SendOrPostCallback SaveButtonStatusOperationCompleted;
		private SendOrPostCallback SaveFeedbackOperationCompleted;
		private SendOrPostCallback SaveNewFeedbackOperationCompleted;
		private SendOrPostCallback SaveRefreshLogOperationCompleted;
		private SendOrPostCallback GetDeviceOperationCompleted;
		private SendOrPostCallback GetFontListOperationCompleted;
		private SendOrPostCallback GetCompanyListOperationCompleted;
		private SendOrPostCallback GetmachineListOperationCompleted;
		private SendOrPostCallback GetOffcialToolListOperationCompleted;
		private SendOrPostCallback GetUnlockOperationCompleted;
		private SendOrPostCallback SaveApplicationFailOperationCompleted;
		private SendOrPostCallback SaveLogReportOperationCompleted;
		private SendOrPostCallback SaveUnlockLogOperationCompleted;
		private SendOrPostCallback GetRootListOperationCompleted;
		private SendOrPostCallback GetRootListByTypeOperationCompleted;
		private SendOrPostCallback GetDownloadInformationListOperationCompleted;
		private SendOrPostCallback GetunlockEmailListOperationCompleted;
		private SendOrPostCallback GetTilteImageListOperationCompleted;
		private SendOrPostCallback GetDeviceForCOperationCompleted;
		private SendOrPostCallback GetMachineInfoForCOperationCompleted;
		private SendOrPostCallback SaveVCButtonLogOperationCompleted;
		private SendOrPostCallback SaveVCMachineLogOperationCompleted;
		private SendOrPostCallback SaveVCApkLogOperationCompleted;
		private SendOrPostCallback SaveVCMachineInfoLogOperationCompleted;
		private SendOrPostCallback SaveMachineUserInfoOperationCompleted;
		private SendOrPostCallback SaveRootLogForCOperationCompleted;
		private SendOrPostCallback GetRootInfoForCOperationCompleted;
		private bool useDefaultCredentialsSetExplicitly;
		public string Url
		{
			get
			{
				return base.Url;
			}
			set
			{
				if (this.IsLocalFileSystemWebService(base.Url) && !this.useDefaultCredentialsSetExplicitly && !this.IsLocalFileSystemWebService(value))
				{
					base.UseDefaultCredentials = false;
				}
				base.Url = value;
			}
		}
		public new bool UseDefaultCredentials
		{
			get
			{
				return base.UseDefaultCredentials;
			}
			set
			{
				base.UseDefaultCredentials = value;
				this.useDefaultCredentialsSetExplicitly = true;
			}
		}
		public event getPartnerCompletedEventHandler getPartnerCompleted;
		public event GetMachineInfoCompletedEventHandler GetMachineInfoCompleted;
		public event GetToolListCompletedEventHandler GetToolListCompleted;
		public event GetPackageListByPackageTypeIdCompletedEventHandler GetPackageListByPackageTypeIdCompleted;
		public event GetPackageListByMachineIDCompletedEventHandler GetPackageListByMachineIDCompleted;
		public event GetContentListCompletedEventHandler GetContentListCompleted;
		public event GetVCRootShowCompletedEventHandler GetVCRootShowCompleted;
		public event GetRootManageUrlCompletedEventHandler GetRootManageUrlCompleted;
		public event GetMailCompletedEventHandler GetMailCompleted;
		public event SaveMachineLogCompletedEventHandler SaveMachineLogCompleted;
		public event SaveButtonLogCompletedEventHandler SaveButtonLogCompleted;
		public event SaveButtonStatusCompletedEventHandler SaveButtonStatusCompleted;
		public event SaveFeedbackCompletedEventHandler SaveFeedbackCompleted;
		public event SaveNewFeedbackCompletedEventHandler SaveNewFeedbackCompleted;
		public event SaveRefreshLogCompletedEventHandler SaveRefreshLogCompleted;
		public event GetDeviceCompletedEventHandler GetDeviceCompleted;
		public event GetFontListCompletedEventHandler GetFontListCompleted;
		public event GetCompanyListCompletedEventHandler GetCompanyListCompleted;
		public event GetmachineListCompletedEventHandler GetmachineListCompleted;
		public event GetOffcialToolListCompletedEventHandler GetOffcialToolListCompleted;
		public event GetUnlockCompletedEventHandler GetUnlockCompleted;
		public event SaveApplicationFailCompletedEventHandler SaveApplicationFailCompleted;
		public event SaveLogReportCompletedEventHandler SaveLogReportCompleted;
		public event SaveUnlockLogCompletedEventHandler SaveUnlockLogCompleted;
		public event GetRootListCompletedEventHandler GetRootListCompleted;
		public event GetRootListByTypeCompletedEventHandler GetRootListByTypeCompleted;
		public event GetDownloadInformationListCompletedEventHandler GetDownloadInformationListCompleted;
		public event GetunlockEmailListCompletedEventHandler GetunlockEmailListCompleted;
		public event GetTilteImageListCompletedEventHandler GetTilteImageListCompleted;
		public event GetDeviceForCCompletedEventHandler GetDeviceForCCompleted;
		public event GetMachineInfoForCCompletedEventHandler GetMachineInfoForCCompleted;
		public event SaveVCButtonLogCompletedEventHandler SaveVCButtonLogCompleted;
		public event SaveVCMachineLogCompletedEventHandler SaveVCMachineLogCompleted;
		public event SaveVCApkLogCompletedEventHandler SaveVCApkLogCompleted;
		public event SaveVCMachineInfoLogCompletedEventHandler SaveVCMachineInfoLogCompleted;
		public event SaveMachineUserInfoCompletedEventHandler SaveMachineUserInfoCompleted;
		public event SaveRootLogForCCompletedEventHandler SaveRootLogForCCompleted;
		public event GetRootInfoForCCompletedEventHandler GetRootInfoForCCompleted;
		public PackageService()
		{
			this.Url = AndroidInfomation.Instance().ServiceUrl;
			if (this.IsLocalFileSystemWebService(this.Url))
			{
				base.UseDefaultCredentials = true;
				this.useDefaultCredentialsSetExplicitly = false;
				return;
			}
			this.useDefaultCredentialsSetExplicitly = true;
		}
		[SoapDocumentMethod("http://tempuri.org/getPartner", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public PartnerResponse getPartner(int code)
		{
			object[] results = base.Invoke("getPartner", new object[]
			{
				code
			});
			return (PartnerResponse)results[0];
		}
		public void getPartnerAsync(int code)
		{
			this.getPartnerAsync(code, null);
		}
		public void getPartnerAsync(int code, object userState)
		{
			if (this.getPartnerOperationCompleted == null)
			{
				this.getPartnerOperationCompleted = new SendOrPostCallback(this.OngetPartnerOperationCompleted);
			}
			base.InvokeAsync("getPartner", new object[]
			{
				code
			}, this.getPartnerOperationCompleted, userState);
		}
		private void OngetPartnerOperationCompleted(object arg)
		{
			if (this.getPartnerCompleted != null)
			{
				InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
				this.getPartnerCompleted(this, new getPartnerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		[SoapDocumentMethod("http://tempuri.org/GetMachineInfo", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public GetMachineInfoResponse GetMachineInfo(GetMachineInfoRequest request)
		{
			object[] results = base.Invoke("GetMachineInfo", new object[]
			{
				request
			});
			return (GetMachineInfoResponse)results[0];
		}
		public void GetMachineInfoAsync(GetMachineInfoRequest request)
		{
			this.GetMachineInfoAsync(request, null);
		}
		public void GetMachineInfoAsync(GetMachineInfoRequest request, object userState)
		{
			if (this.GetMachineInfoOperationCompleted == null)
			{
				this.GetMachineInfoOperationCompleted = new SendOrPostCallback(this.OnGetMachineInfoOperationCompleted);
			}
			base.InvokeAsync("GetMachineInfo", new object[]
			{
				request
			}, this.GetMachineInfoOperationCompleted, userState);
		}
		private void OnGetMachineInfoOperationCompleted(object arg)
		{
			if (this.GetMachineInfoCompleted != null)
			{
				InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
				this.GetMachineInfoCompleted(this, new GetMachineInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		[SoapDocumentMethod("http://tempuri.org/GetToolList", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public MachineTool[] GetToolList(long machineId)
		{
			object[] results = base.Invoke("GetToolList", new object[]
			{
				machineId
			});
			return (MachineTool[])results[0];
		}
		public void GetToolListAsync(long machineId)
		{
			this.GetToolListAsync(machineId, null);
		}
		public void GetToolListAsync(long machineId, object userState)
		{
			if (this.GetToolListOperationCompleted == null)
			{
				this.GetToolListOperationCompleted = new SendOrPostCallback(this.OnGetToolListOperationCompleted);
			}
			base.InvokeAsync("GetToolList", new object[]
			{
				machineId
			}, this.GetToolListOperationCompleted, userState);
		}
		private void OnGetToolListOperationCompleted(object arg)
		{
			if (this.GetToolListCompleted != null)
			{
				InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
				this.GetToolListCompleted(this, new GetToolListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		[SoapDocumentMethod("http://tempuri.org/GetPackageListByPackageTypeId", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public GetPackageListResponse GetPackageListByPackageTypeId(long packageTypeID)
		{
			object[] results = base.Invoke("GetPackageListByPackageTypeId", new object[]
			{
				packageTypeID
			});
			return (GetPackageListResponse)results[0];
		}
		public void GetPackageListByPackageTypeIdAsync(long packageTypeID)
		{
			this.GetPackageListByPackageTypeIdAsync(packageTypeID, null);
		}
		public void GetPackageListByPackageTypeIdAsync(long packageTypeID, object userState)
		{
			if (this.GetPackageListByPackageTypeIdOperationCompleted == null)
			{
				this.GetPackageListByPackageTypeIdOperationCompleted = new SendOrPostCallback(this.OnGetPackageListByPackageTypeIdOperationCompleted);
			}
			base.InvokeAsync("GetPackageListByPackageTypeId", new object[]
			{
				packageTypeID
			}, this.GetPackageListByPackageTypeIdOperationCompleted, userState);
		}
		private void OnGetPackageListByPackageTypeIdOperationCompleted(object arg)
		{
			if (this.GetPackageListByPackageTypeIdCompleted != null)
			{
				InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
				this.GetPackageListByPackageTypeIdCompleted(this, new GetPackageListByPackageTypeIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		[SoapDocumentMethod("http://tempuri.org/GetPackageListByMachineID", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public GetPackageListResponse GetPackageListByMachineID(long machineID)
		{
			object[] results = base.Invoke("GetPackageListByMachineID", new object[]
			{
				machineID
			});
			return (GetPackageListResponse)results[0];
		}
		public void GetPackageListByMachineIDAsync(long machineID)
		{
			this.GetPackageListByMachineIDAsync(machineID, null);
		}
		public void GetPackageListByMachineIDAsync(long machineID, object userState)
		{
			if (this.GetPackageListByMachineIDOperationCompleted == null)
			{
				this.GetPackageListByMachineIDOperationCompleted = new SendOrPostCallback(this.OnGetPackageListByMachineIDOperationCompleted);
			}
			base.InvokeAsync("GetPackageListByMachineID", new object[]
			{
				machineID
			}, this.GetPackageListByMachineIDOperationCompleted, userState);
		}
		private void OnGetPackageListByMachineIDOperationCompleted(object arg)
		{
			if (this.GetPackageListByMachineIDCompleted != null)
			{
				InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
				this.GetPackageListByMachineIDCompleted(this, new GetPackageListByMachineIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		[SoapDocumentMethod("http://tempuri.org/GetContentList", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public GetContentListRespones GetContentList(long MachineID)
		{
			object[] results = base.Invoke("GetContentList", new object[]
			{
				MachineID
			});
			return (GetContentListRespones)results[0];
		}
		public void GetContentListAsync(long MachineID)
		{
			this.GetContentListAsync(MachineID, null);
		}
		public void GetContentListAsync(long MachineID, object userState)
		{
			if (this.GetContentListOperationCompleted == null)
			{
				this.GetContentListOperationCompleted = new SendOrPostCallback(this.OnGetContentListOperationCompleted);
			}
			base.InvokeAsync("GetContentList", new object[]
			{
				MachineID
			}, this.GetContentListOperationCompleted, userState);
		}
		private void OnGetContentListOperationCompleted(object arg)
		{
			if (this.GetContentListCompleted != null)
			{
				InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
				this.GetContentListCompleted(this, new GetContentListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		[SoapDocumentMethod("http://tempuri.org/GetVCRootShow", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public bool GetVCRootShow()
		{
			object[] results = base.Invoke("GetVCRootShow", new object[0]);
			return (bool)results[0];
		}
		public void GetVCRootShowAsync()
		{
			this.GetVCRootShowAsync(null);
		}
		public void GetVCRootShowAsync(object userState)
		{
			if (this.GetVCRootShowOperationCompleted == null)
			{
				this.GetVCRootShowOperationCompleted = new SendOrPostCallback(this.OnGetVCRootShowOperationCompleted);
			}
			base.InvokeAsync("GetVCRootShow", new object[0], this.GetVCRootShowOperationCompleted, userState);
		}
		private void OnGetVCRootShowOperationCompleted(object arg)
		{
			if (this.GetVCRootShowCompleted != null)
			{
				InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
				this.GetVCRootShowCompleted(this, new GetVCRootShowCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		[SoapDocumentMethod("http://tempuri.org/GetRootManageUrl", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public GetRootManageRespones GetRootManageUrl()
		{
			object[] results = base.Invoke("GetRootManageUrl", new object[0]);
			return (GetRootManageRespones)results[0];
		}
		public void GetRootManageUrlAsync()
		{
			this.GetRootManageUrlAsync(null);
		}
		public void GetRootManageUrlAsync(object userState)
		{
			if (this.GetRootManageUrlOperationCompleted == null)
			{
				this.GetRootManageUrlOperationCompleted = new SendOrPostCallback(this.OnGetRootManageUrlOperationCompleted);
			}
			base.InvokeAsync("GetRootManageUrl", new object[0], this.GetRootManageUrlOperationCompleted, userState);
		}
		private void OnGetRootManageUrlOperationCompleted(object arg)
		{
			if (this.GetRootManageUrlCompleted != null)
			{
				InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
				this.GetRootManageUrlCompleted(this, new GetRootManageUrlCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		[SoapDocumentMethod("http://tempuri.org/GetMail", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public GetMailInfo GetMail()
		{
			object[] results = base.Invoke("GetMail", new object[0]);
			return (GetMailInfo)results[0];
		}
		public void GetMailAsync()
		{
			this.GetMailAsync(null);
		}
		public void GetMailAsync(object userState)
		{
			if (this.GetMailOperationCompleted == null)
			{
				this.GetMailOperationCompleted = new SendOrPostCallback(this.OnGetMailOperationCompleted);
			}
			base.InvokeAsync("GetMail", new object[0], this.GetMailOperationCompleted, userState);
		}
		private void OnGetMailOperationCompleted(object arg)
		{
			if (this.GetMailCompleted != null)
			{
				InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
				this.GetMailCompleted(this, new GetMailCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		[SoapDocumentMethod("http://tempuri.org/SaveMachineLog", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public void SaveMachineLog(MachineLog request)
		{
			base.Invoke("SaveMachineLog", new object[]
			{
				request
			});
		}
		public void SaveMachineLogAsync(MachineLog request)
		{
			this.SaveMachineLogAsync(request, null);
		}
		public void SaveMachineLogAsync(MachineLog request, object userState)
		{
			if (this.SaveMachineLogOperationCompleted == null)
			{
				this.SaveMachineLogOperationCompleted = new SendOrPostCallback(this.OnSaveMachineLogOperationCompleted);
			}
			base.InvokeAsync("SaveMachineLog", new object[]
			{
				request
			}, this.SaveMachineLogOperationCompleted, userState);
		}
		private void OnSaveMachineLogOperationCompleted(object arg)
		{
			if (this.SaveMachineLogCompleted != null)
			{
				InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
				this.SaveMachineLogCompleted(this, new AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		[SoapDocumentMethod("http://tempuri.org/SaveButtonLog", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public void SaveButtonLog(ButtonLog request)
		{
			base.Invoke("SaveButtonLog", new object[]
			{
				request
			});
		}
		public void SaveButtonLogAsync(ButtonLog request)
		{
			this.SaveButtonLogAsync(request, null);
		}
		public void SaveButtonLogAsync(ButtonLog request, object userState)
		{
			if (this.SaveButtonLogOperationCompleted == null)
			{
				this.SaveButtonLogOperationCompleted = new SendOrPostCallback(this.OnSaveButtonLogOperationCompleted);
			}
			base.InvokeAsync("SaveButtonLog", new object[]
			{
				request
			}, this.SaveButtonLogOperationCompleted, userState);
		}
		private void OnSaveButtonLogOperationCompleted(object arg)
		{
			if (this.SaveButtonLogCompleted != null)
			{
				InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
				this.SaveButtonLogCompleted(this, new AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		[SoapDocumentMethod("http://tempuri.org/SaveButtonStatus", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public void SaveButtonStatus(ButtonStatus request)
		{
			base.Invoke("SaveButtonStatus", new object[]
			{
				request
			});
		}
		public void SaveButtonStatusAsync(ButtonStatus request)
		{
			this.SaveButtonStatusAsync(request, null);
		}
		public void SaveButtonStatusAsync(ButtonStatus request, object userState)
		{
			if (this.SaveButtonStatusOperationCompleted == null)
			{
				this.SaveButtonStatusOperationCompleted = new SendOrPostCallback(this.OnSaveButtonStatusOperationCompleted);
			}
			base.InvokeAsync("SaveButtonStatus", new object[]
			{
				request
			}, this.SaveButtonStatusOperationCompleted, userState);
		}
		private void OnSaveButtonStatusOperationCompleted(object arg)
		{
			if (this.SaveButtonStatusCompleted != null)
			{
				InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
				this.SaveButtonStatusCompleted(this, new AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		[SoapDocumentMethod("http://tempuri.org/SaveFeedback", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public int SaveFeedback(FeedbackInfrom request)
		{
			object[] results = base.Invoke("SaveFeedback", new object[]
			{
				request
			});
			return (int)results[0];
		}
		public void SaveFeedbackAsync(FeedbackInfrom request)
		{
			this.SaveFeedbackAsync(request, null);
		}
		public void SaveFeedbackAsync(FeedbackInfrom request, object userState)
		{
			if (this.SaveFeedbackOperationCompleted == null)
			{
				this.SaveFeedbackOperationCompleted = new SendOrPostCallback(this.OnSaveFeedbackOperationCompleted);
			}
			base.InvokeAsync("SaveFeedback", new object[]
			{
				request
			}, this.SaveFeedbackOperationCompleted, userState);
		}
		private void OnSaveFeedbackOperationCompleted(object arg)
		{
			if (this.SaveFeedbackCompleted != null)
			{
				InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
				this.SaveFeedbackCompleted(this, new SaveFeedbackCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		[SoapDocumentMethod("http://tempuri.org/SaveNewFeedback", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public int SaveNewFeedback(NewFeedbackInfrom request)
		{
			object[] results = base.Invoke("SaveNewFeedback", new object[]
			{
				request
			});
			return (int)results[0];
		}
		public void SaveNewFeedbackAsync(NewFeedbackInfrom request)
		{
			this.SaveNewFeedbackAsync(request, null);
		}
		public void SaveNewFeedbackAsync(NewFeedbackInfrom request, object userState)
		{
			if (this.SaveNewFeedbackOperationCompleted == null)
			{
				this.SaveNewFeedbackOperationCompleted = new SendOrPostCallback(this.OnSaveNewFeedbackOperationCompleted);
			}
			base.InvokeAsync("SaveNewFeedback", new object[]
			{
				request
			}, this.SaveNewFeedbackOperationCompleted, userState);
		}
		private void OnSaveNewFeedbackOperationCompleted(object arg)
		{
			if (this.SaveNewFeedbackCompleted != null)
			{
				InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
				this.SaveNewFeedbackCompleted(this, new SaveNewFeedbackCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		[SoapDocumentMethod("http://tempuri.org/SaveRefreshLog", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public void SaveRefreshLog(RefreshLog request)
		{
			base.Invoke("SaveRefreshLog", new object[]
			{
				request
			});
		}
		public void SaveRefreshLogAsync(RefreshLog request)
		{
			this.SaveRefreshLogAsync(request, null);
		}
		public void SaveRefreshLogAsync(RefreshLog request, object userState)
		{
			if (this.SaveRefreshLogOperationCompleted == null)
			{
				this.SaveRefreshLogOperationCompleted = new SendOrPostCallback(this.OnSaveRefreshLogOperationCompleted);
			}
			base.InvokeAsync("SaveRefreshLog", new object[]
			{
				request
			}, this.SaveRefreshLogOperationCompleted, userState);
		}
		private void OnSaveRefreshLogOperationCompleted(object arg)
		{
			if (this.SaveRefreshLogCompleted != null)
			{
				InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
				this.SaveRefreshLogCompleted(this, new AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		[SoapDocumentMethod("http://tempuri.org/GetDevice", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public DeviceResponse GetDevice(DeviceRequest request)
		{
			object[] results = base.Invoke("GetDevice", new object[]
			{
				request
			});
			return (DeviceResponse)results[0];
		}
		public void GetDeviceAsync(DeviceRequest request)
		{
			this.GetDeviceAsync(request, null);
		}
		public void GetDeviceAsync(DeviceRequest request, object userState)
		{
			if (this.GetDeviceOperationCompleted == null)
			{
				this.GetDeviceOperationCompleted = new SendOrPostCallback(this.OnGetDeviceOperationCompleted);
			}
			base.InvokeAsync("GetDevice", new object[]
			{
				request
			}, this.GetDeviceOperationCompleted, userState);
		}
		private void OnGetDeviceOperationCompleted(object arg)
		{
			if (this.GetDeviceCompleted != null)
			{
				InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
				this.GetDeviceCompleted(this, new GetDeviceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		[SoapDocumentMethod("http://tempuri.org/GetFontList", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public GetFontListRespones GetFontList()
		{
			object[] results = base.Invoke("GetFontList", new object[0]);
			return (GetFontListRespones)results[0];
		}
		public void GetFontListAsync()
		{
			this.GetFontListAsync(null);
		}
		public void GetFontListAsync(object userState)
		{
			if (this.GetFontListOperationCompleted == null)
			{
				this.GetFontListOperationCompleted = new SendOrPostCallback(this.OnGetFontListOperationCompleted);
			}
			base.InvokeAsync("GetFontList", new object[0], this.GetFontListOperationCompleted, userState);
		}
		private void OnGetFontListOperationCompleted(object arg)
		{
			if (this.GetFontListCompleted != null)
			{
				InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
				this.GetFontListCompleted(this, new GetFontListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		[SoapDocumentMethod("http://tempuri.org/GetCompanyList", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public GetCompanyListRespones GetCompanyList()
		{
			object[] results = base.Invoke("GetCompanyList", new object[0]);
			return (GetCompanyListRespones)results[0];
		}
		public void GetCompanyListAsync()
		{
			this.GetCompanyListAsync(null);
		}
		public void GetCompanyListAsync(object userState)
		{
			if (this.GetCompanyListOperationCompleted == null)
			{
				this.GetCompanyListOperationCompleted = new SendOrPostCallback(this.OnGetCompanyListOperationCompleted);
			}
			base.InvokeAsync("GetCompanyList", new object[0], this.GetCompanyListOperationCompleted, userState);
		}
		private void OnGetCompanyListOperationCompleted(object arg)
		{
			if (this.GetCompanyListCompleted != null)
			{
				InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
				this.GetCompanyListCompleted(this, new GetCompanyListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		[SoapDocumentMethod("http://tempuri.org/GetmachineList", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public GetMachineListRespones GetmachineList(long CompanyID)
		{
			object[] results = base.Invoke("GetmachineList", new object[]
			{
				CompanyID
			});
			return (GetMachineListRespones)results[0];
		}
		public void GetmachineListAsync(long CompanyID)
		{
			this.GetmachineListAsync(CompanyID, null);
		}
		public void GetmachineListAsync(long CompanyID, object userState)
		{
			if (this.GetmachineListOperationCompleted == null)
			{
				this.GetmachineListOperationCompleted = new SendOrPostCallback(this.OnGetmachineListOperationCompleted);
			}
			base.InvokeAsync("GetmachineList", new object[]
			{
				CompanyID
			}, this.GetmachineListOperationCompleted, userState);
		}
		private void OnGetmachineListOperationCompleted(object arg)
		{
			if (this.GetmachineListCompleted != null)
			{
				InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
				this.GetmachineListCompleted(this, new GetmachineListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		[SoapDocumentMethod("http://tempuri.org/GetOffcialToolList", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public GetOffcialToolListRespones GetOffcialToolList()
		{
			object[] results = base.Invoke("GetOffcialToolList", new object[0]);
			return (GetOffcialToolListRespones)results[0];
		}
		public void GetOffcialToolListAsync()
		{
			this.GetOffcialToolListAsync(null);
		}
		public void GetOffcialToolListAsync(object userState)
		{
			if (this.GetOffcialToolListOperationCompleted == null)
			{
				this.GetOffcialToolListOperationCompleted = new SendOrPostCallback(this.OnGetOffcialToolListOperationCompleted);
			}
			base.InvokeAsync("GetOffcialToolList", new object[0], this.GetOffcialToolListOperationCompleted, userState);
		}
		private void OnGetOffcialToolListOperationCompleted(object arg)
		{
			if (this.GetOffcialToolListCompleted != null)
			{
				InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
				this.GetOffcialToolListCompleted(this, new GetOffcialToolListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		[SoapDocumentMethod("http://tempuri.org/GetUnlock", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public UnlockResponse GetUnlock(UnlockRequest request)
		{
			object[] results = base.Invoke("GetUnlock", new object[]
			{
				request
			});
			return (UnlockResponse)results[0];
		}
		public void GetUnlockAsync(UnlockRequest request)
		{
			this.GetUnlockAsync(request, null);
		}
		public void GetUnlockAsync(UnlockRequest request, object userState)
		{
			if (this.GetUnlockOperationCompleted == null)
			{
				this.GetUnlockOperationCompleted = new SendOrPostCallback(this.OnGetUnlockOperationCompleted);
			}
			base.InvokeAsync("GetUnlock", new object[]
			{
				request
			}, this.GetUnlockOperationCompleted, userState);
		}
		private void OnGetUnlockOperationCompleted(object arg)
		{
			if (this.GetUnlockCompleted != null)
			{
				InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
				this.GetUnlockCompleted(this, new GetUnlockCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		[SoapDocumentMethod("http://tempuri.org/SaveApplicationFail", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public void SaveApplicationFail(ApplicationFail request)
		{
			base.Invoke("SaveApplicationFail", new object[]
			{
				request
			});
		}
		public void SaveApplicationFailAsync(ApplicationFail request)
		{
			this.SaveApplicationFailAsync(request, null);
		}
		public void SaveApplicationFailAsync(ApplicationFail request, object userState)
		{
			if (this.SaveApplicationFailOperationCompleted == null)
			{
				this.SaveApplicationFailOperationCompleted = new SendOrPostCallback(this.OnSaveApplicationFailOperationCompleted);
			}
			base.InvokeAsync("SaveApplicationFail", new object[]
			{
				request
			}, this.SaveApplicationFailOperationCompleted, userState);
		}
		private void OnSaveApplicationFailOperationCompleted(object arg)
		{
			if (this.SaveApplicationFailCompleted != null)
			{
				InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
				this.SaveApplicationFailCompleted(this, new AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		[SoapDocumentMethod("http://tempuri.org/SaveLogReport", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public void SaveLogReport(LogReport request)
		{
			base.Invoke("SaveLogReport", new object[]
			{
				request
			});
		}
		public void SaveLogReportAsync(LogReport request)
		{
			this.SaveLogReportAsync(request, null);
		}
		public void SaveLogReportAsync(LogReport request, object userState)
		{
			if (this.SaveLogReportOperationCompleted == null)
			{
				this.SaveLogReportOperationCompleted = new SendOrPostCallback(this.OnSaveLogReportOperationCompleted);
			}
			base.InvokeAsync("SaveLogReport", new object[]
			{
				request
			}, this.SaveLogReportOperationCompleted, userState);
		}
		private void OnSaveLogReportOperationCompleted(object arg)
		{
			if (this.SaveLogReportCompleted != null)
			{
				InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
				this.SaveLogReportCompleted(this, new AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		[SoapDocumentMethod("http://tempuri.org/SaveUnlockLog", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public void SaveUnlockLog(UnlockLog request)
		{
			base.Invoke("SaveUnlockLog", new object[]
			{
				request
			});
		}
		public void SaveUnlockLogAsync(UnlockLog request)
		{
			this.SaveUnlockLogAsync(request, null);
		}
		public void SaveUnlockLogAsync(UnlockLog request, object userState)
		{
			if (this.SaveUnlockLogOperationCompleted == null)
			{
				this.SaveUnlockLogOperationCompleted = new SendOrPostCallback(this.OnSaveUnlockLogOperationCompleted);
			}
			base.InvokeAsync("SaveUnlockLog", new object[]
			{
				request
			}, this.SaveUnlockLogOperationCompleted, userState);
		}
		private void OnSaveUnlockLogOperationCompleted(object arg)
		{
			if (this.SaveUnlockLogCompleted != null)
			{
				InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
				this.SaveUnlockLogCompleted(this, new AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		[SoapDocumentMethod("http://tempuri.org/GetRootList", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public GetRootListRespones GetRootList(GetRootRequest request)
		{
			object[] results = base.Invoke("GetRootList", new object[]
			{
				request
			});
			return (GetRootListRespones)results[0];
		}
		public void GetRootListAsync(GetRootRequest request)
		{
			this.GetRootListAsync(request, null);
		}
		public void GetRootListAsync(GetRootRequest request, object userState)
		{
			if (this.GetRootListOperationCompleted == null)
			{
				this.GetRootListOperationCompleted = new SendOrPostCallback(this.OnGetRootListOperationCompleted);
			}
			base.InvokeAsync("GetRootList", new object[]
			{
				request
			}, this.GetRootListOperationCompleted, userState);
		}
		private void OnGetRootListOperationCompleted(object arg)
		{
			if (this.GetRootListCompleted != null)
			{
				InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
				this.GetRootListCompleted(this, new GetRootListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		[SoapDocumentMethod("http://tempuri.org/GetRootListByType", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public GetRootListRespones GetRootListByType(int TypeID)
		{
			object[] results = base.Invoke("GetRootListByType", new object[]
			{
				TypeID
			});
			return (GetRootListRespones)results[0];
		}
		public void GetRootListByTypeAsync(int TypeID)
		{
			this.GetRootListByTypeAsync(TypeID, null);
		}
		public void GetRootListByTypeAsync(int TypeID, object userState)
		{
			if (this.GetRootListByTypeOperationCompleted == null)
			{
				this.GetRootListByTypeOperationCompleted = new SendOrPostCallback(this.OnGetRootListByTypeOperationCompleted);
			}
			base.InvokeAsync("GetRootListByType", new object[]
			{
				TypeID
			}, this.GetRootListByTypeOperationCompleted, userState);
		}
		private void OnGetRootListByTypeOperationCompleted(object arg)
		{
			if (this.GetRootListByTypeCompleted != null)
			{
				InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
				this.GetRootListByTypeCompleted(this, new GetRootListByTypeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		[SoapDocumentMethod("http://tempuri.org/GetDownloadInformationList", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public GetDownloadInformationistRespones GetDownloadInformationList(int TypeID)
		{
			object[] results = base.Invoke("GetDownloadInformationList", new object[]
			{
				TypeID
			});
			return (GetDownloadInformationistRespones)results[0];
		}
		public void GetDownloadInformationListAsync(int TypeID)
		{
			this.GetDownloadInformationListAsync(TypeID, null);
		}
		public void GetDownloadInformationListAsync(int TypeID, object userState)
		{
			if (this.GetDownloadInformationListOperationCompleted == null)
			{
				this.GetDownloadInformationListOperationCompleted = new SendOrPostCallback(this.OnGetDownloadInformationListOperationCompleted);
			}
			base.InvokeAsync("GetDownloadInformationList", new object[]
			{
				TypeID
			}, this.GetDownloadInformationListOperationCompleted, userState);
		}
		private void OnGetDownloadInformationListOperationCompleted(object arg)
		{
			if (this.GetDownloadInformationListCompleted != null)
			{
				InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
				this.GetDownloadInformationListCompleted(this, new GetDownloadInformationListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		[SoapDocumentMethod("http://tempuri.org/GetunlockEmailList", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public GetUnlockEmailRespones GetunlockEmailList()
		{
			object[] results = base.Invoke("GetunlockEmailList", new object[0]);
			return (GetUnlockEmailRespones)results[0];
		}
		public void GetunlockEmailListAsync()
		{
			this.GetunlockEmailListAsync(null);
		}
		public void GetunlockEmailListAsync(object userState)
		{
			if (this.GetunlockEmailListOperationCompleted == null)
			{
				this.GetunlockEmailListOperationCompleted = new SendOrPostCallback(this.OnGetunlockEmailListOperationCompleted);
			}
			base.InvokeAsync("GetunlockEmailList", new object[0], this.GetunlockEmailListOperationCompleted, userState);
		}
		private void OnGetunlockEmailListOperationCompleted(object arg)
		{
			if (this.GetunlockEmailListCompleted != null)
			{
				InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
				this.GetunlockEmailListCompleted(this, new GetunlockEmailListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		[SoapDocumentMethod("http://tempuri.org/GetTilteImageList", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public TitleImageData GetTilteImageList()
		{
			object[] results = base.Invoke("GetTilteImageList", new object[0]);
			return (TitleImageData)results[0];
		}
		public void GetTilteImageListAsync()
		{
			this.GetTilteImageListAsync(null);
		}
		public void GetTilteImageListAsync(object userState)
		{
			if (this.GetTilteImageListOperationCompleted == null)
			{
				this.GetTilteImageListOperationCompleted = new SendOrPostCallback(this.OnGetTilteImageListOperationCompleted);
			}
			base.InvokeAsync("GetTilteImageList", new object[0], this.GetTilteImageListOperationCompleted, userState);
		}
		private void OnGetTilteImageListOperationCompleted(object arg)
		{
			if (this.GetTilteImageListCompleted != null)
			{
				InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
				this.GetTilteImageListCompleted(this, new GetTilteImageListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		[SoapDocumentMethod("http://tempuri.org/GetDeviceForC", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public DeviceResponseForC GetDeviceForC(DeviceRequest request)
		{
			object[] results = base.Invoke("GetDeviceForC", new object[]
			{
				request
			});
			return (DeviceResponseForC)results[0];
		}
		public void GetDeviceForCAsync(DeviceRequest request)
		{
			this.GetDeviceForCAsync(request, null);
		}
		public void GetDeviceForCAsync(DeviceRequest request, object userState)
		{
			if (this.GetDeviceForCOperationCompleted == null)
			{
				this.GetDeviceForCOperationCompleted = new SendOrPostCallback(this.OnGetDeviceForCOperationCompleted);
			}
			base.InvokeAsync("GetDeviceForC", new object[]
			{
				request
			}, this.GetDeviceForCOperationCompleted, userState);
		}
		private void OnGetDeviceForCOperationCompleted(object arg)
		{
			if (this.GetDeviceForCCompleted != null)
			{
				InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
				this.GetDeviceForCCompleted(this, new GetDeviceForCCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		[SoapDocumentMethod("http://tempuri.org/GetMachineInfoForC", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public GetMachineInfoResponse GetMachineInfoForC(GetMachineInfoRequest request)
		{
			object[] results = base.Invoke("GetMachineInfoForC", new object[]
			{
				request
			});
			return (GetMachineInfoResponse)results[0];
		}
		public void GetMachineInfoForCAsync(GetMachineInfoRequest request)
		{
			this.GetMachineInfoForCAsync(request, null);
		}
		public void GetMachineInfoForCAsync(GetMachineInfoRequest request, object userState)
		{
			if (this.GetMachineInfoForCOperationCompleted == null)
			{
				this.GetMachineInfoForCOperationCompleted = new SendOrPostCallback(this.OnGetMachineInfoForCOperationCompleted);
			}
			base.InvokeAsync("GetMachineInfoForC", new object[]
			{
				request
			}, this.GetMachineInfoForCOperationCompleted, userState);
		}
		private void OnGetMachineInfoForCOperationCompleted(object arg)
		{
			if (this.GetMachineInfoForCCompleted != null)
			{
				InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
				this.GetMachineInfoForCCompleted(this, new GetMachineInfoForCCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		[SoapDocumentMethod("http://tempuri.org/SaveVCButtonLog", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public void SaveVCButtonLog(VCButtonLog request)
		{
			base.Invoke("SaveVCButtonLog", new object[]
			{
				request
			});
		}
		public void SaveVCButtonLogAsync(VCButtonLog request)
		{
			this.SaveVCButtonLogAsync(request, null);
		}
		public void SaveVCButtonLogAsync(VCButtonLog request, object userState)
		{
			if (this.SaveVCButtonLogOperationCompleted == null)
			{
				this.SaveVCButtonLogOperationCompleted = new SendOrPostCallback(this.OnSaveVCButtonLogOperationCompleted);
			}
			base.InvokeAsync("SaveVCButtonLog", new object[]
			{
				request
			}, this.SaveVCButtonLogOperationCompleted, userState);
		}
		private void OnSaveVCButtonLogOperationCompleted(object arg)
		{
			if (this.SaveVCButtonLogCompleted != null)
			{
				InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
				this.SaveVCButtonLogCompleted(this, new AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		[SoapDocumentMethod("http://tempuri.org/SaveVCMachineLog", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public void SaveVCMachineLog(VCMachineLog request)
		{
			base.Invoke("SaveVCMachineLog", new object[]
			{
				request
			});
		}
		public void SaveVCMachineLogAsync(VCMachineLog request)
		{
			this.SaveVCMachineLogAsync(request, null);
		}
		public void SaveVCMachineLogAsync(VCMachineLog request, object userState)
		{
			if (this.SaveVCMachineLogOperationCompleted == null)
			{
				this.SaveVCMachineLogOperationCompleted = new SendOrPostCallback(this.OnSaveVCMachineLogOperationCompleted);
			}
			base.InvokeAsync("SaveVCMachineLog", new object[]
			{
				request
			}, this.SaveVCMachineLogOperationCompleted, userState);
		}
		private void OnSaveVCMachineLogOperationCompleted(object arg)
		{
			if (this.SaveVCMachineLogCompleted != null)
			{
				InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
				this.SaveVCMachineLogCompleted(this, new AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		[SoapDocumentMethod("http://tempuri.org/SaveVCApkLog", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public void SaveVCApkLog(GetVCApklLogRequest request)
		{
			base.Invoke("SaveVCApkLog", new object[]
			{
				request
			});
		}
		public void SaveVCApkLogAsync(GetVCApklLogRequest request)
		{
			this.SaveVCApkLogAsync(request, null);
		}
		public void SaveVCApkLogAsync(GetVCApklLogRequest request, object userState)
		{
			if (this.SaveVCApkLogOperationCompleted == null)
			{
				this.SaveVCApkLogOperationCompleted = new SendOrPostCallback(this.OnSaveVCApkLogOperationCompleted);
			}
			base.InvokeAsync("SaveVCApkLog", new object[]
			{
				request
			}, this.SaveVCApkLogOperationCompleted, userState);
		}
		private void OnSaveVCApkLogOperationCompleted(object arg)
		{
			if (this.SaveVCApkLogCompleted != null)
			{
				InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
				this.SaveVCApkLogCompleted(this, new AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		[SoapDocumentMethod("http://tempuri.org/SaveVCMachineInfoLog", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public void SaveVCMachineInfoLog(VCMachineInfo model)
		{
			base.Invoke("SaveVCMachineInfoLog", new object[]
			{
				model
			});
		}
		public void SaveVCMachineInfoLogAsync(VCMachineInfo model)
		{
			this.SaveVCMachineInfoLogAsync(model, null);
		}
		public void SaveVCMachineInfoLogAsync(VCMachineInfo model, object userState)
		{
			if (this.SaveVCMachineInfoLogOperationCompleted == null)
			{
				this.SaveVCMachineInfoLogOperationCompleted = new SendOrPostCallback(this.OnSaveVCMachineInfoLogOperationCompleted);
			}
			base.InvokeAsync("SaveVCMachineInfoLog", new object[]
			{
				model
			}, this.SaveVCMachineInfoLogOperationCompleted, userState);
		}
		private void OnSaveVCMachineInfoLogOperationCompleted(object arg)
		{
			if (this.SaveVCMachineInfoLogCompleted != null)
			{
				InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
				this.SaveVCMachineInfoLogCompleted(this, new AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		[SoapDocumentMethod("http://tempuri.org/SaveMachineUserInfo", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public MachineUserInfoResult SaveMachineUserInfo(string QQ, string Imei, string PhoneNum, string Email)
		{
			object[] results = base.Invoke("SaveMachineUserInfo", new object[]
			{
				QQ,
				Imei,
				PhoneNum,
				Email
			});
			return (MachineUserInfoResult)results[0];
		}
		public void SaveMachineUserInfoAsync(string QQ, string Imei, string PhoneNum, string Email)
		{
			this.SaveMachineUserInfoAsync(QQ, Imei, PhoneNum, Email, null);
		}
		public void SaveMachineUserInfoAsync(string QQ, string Imei, string PhoneNum, string Email, object userState)
		{
			if (this.SaveMachineUserInfoOperationCompleted == null)
			{
				this.SaveMachineUserInfoOperationCompleted = new SendOrPostCallback(this.OnSaveMachineUserInfoOperationCompleted);
			}
			base.InvokeAsync("SaveMachineUserInfo", new object[]
			{
				QQ,
				Imei,
				PhoneNum,
				Email
			}, this.SaveMachineUserInfoOperationCompleted, userState);
		}
		private void OnSaveMachineUserInfoOperationCompleted(object arg)
		{
			if (this.SaveMachineUserInfoCompleted != null)
			{
				InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
				this.SaveMachineUserInfoCompleted(this, new SaveMachineUserInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		[SoapDocumentMethod("http://tempuri.org/SaveRootLogForC", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public void SaveRootLogForC(RootForCinfo request)
		{
			base.Invoke("SaveRootLogForC", new object[]
			{
				request
			});
		}
		public void SaveRootLogForCAsync(RootForCinfo request)
		{
			this.SaveRootLogForCAsync(request, null);
		}
		public void SaveRootLogForCAsync(RootForCinfo request, object userState)
		{
			if (this.SaveRootLogForCOperationCompleted == null)
			{
				this.SaveRootLogForCOperationCompleted = new SendOrPostCallback(this.OnSaveRootLogForCOperationCompleted);
			}
			base.InvokeAsync("SaveRootLogForC", new object[]
			{
				request
			}, this.SaveRootLogForCOperationCompleted, userState);
		}
		private void OnSaveRootLogForCOperationCompleted(object arg)
		{
			if (this.SaveRootLogForCCompleted != null)
			{
				InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
				this.SaveRootLogForCCompleted(this, new AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		[SoapDocumentMethod("http://tempuri.org/GetRootInfoForC", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public RootForCRequest GetRootInfoForC(RootForCResponse response)
		{
			object[] results = base.Invoke("GetRootInfoForC", new object[]
			{
				response
			});
			return (RootForCRequest)results[0];
		}
		public void GetRootInfoForCAsync(RootForCResponse response)
		{
			this.GetRootInfoForCAsync(response, null);
		}
		public void GetRootInfoForCAsync(RootForCResponse response, object userState)
		{
			if (this.GetRootInfoForCOperationCompleted == null)
			{
				this.GetRootInfoForCOperationCompleted = new SendOrPostCallback(this.OnGetRootInfoForCOperationCompleted);
			}
			base.InvokeAsync("GetRootInfoForC", new object[]
			{
				response
			}, this.GetRootInfoForCOperationCompleted, userState);
		}
		private void OnGetRootInfoForCOperationCompleted(object arg)
		{
			if (this.GetRootInfoForCCompleted != null)
			{
				InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
				this.GetRootInfoForCCompleted(this, new GetRootInfoForCCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		public new void CancelAsync(object userState)
		{
			base.CancelAsync(userState);
		}
		private bool IsLocalFileSystemWebService(string url)
		{
			if (url == null || url == string.Empty)
			{
				return false;
			}
			Uri uri = new Uri(url);
			return uri.Port >= 1024 && string.Compare(uri.Host, "localHost", StringComparison.OrdinalIgnoreCase) == 0;
		}
	}
}
