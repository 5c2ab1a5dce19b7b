namespace AndroidTool.ClientBusiness.Properties
{

	[global::System.Runtime.CompilerServices.CompilerGenerated()]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
	internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
	{

		private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

		public static Settings Default
		{
			get
			{
				return defaultInstance;
			}
		}

		[global::System.Configuration.ApplicationScopedSettingAttribute()]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
		[global::System.Configuration.DefaultSettingValueAttribute("http://localhost:2741/PackageService.asmx")]
		public string AndroidTool_ClientBusiness_Package_PackageService
		{
			get
			{
				return ((string)(this["AndroidTool_ClientBusiness_Package_PackageService"]));
			}
		}

		[global::System.Configuration.ApplicationScopedSettingAttribute()]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
		[global::System.Configuration.DefaultSettingValueAttribute("http://localhost:2741/VersionUpgrade.asmx")]
		public string AndroidTool_ClientBusiness_VersionUpgrade_VersionUpgrade1
		{
			get
			{
				return ((string)(this["AndroidTool_ClientBusiness_VersionUpgrade_VersionUpgrade1"]));
			}
		}

		[global::System.Configuration.ApplicationScopedSettingAttribute()]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
		[global::System.Configuration.DefaultSettingValueAttribute("http://localhost:55751/market.asmx")]
		public string AndroidTool_ClientBusiness_MarketService_market
		{
			get
			{
				return ((string)(this["AndroidTool_ClientBusiness_MarketService_market"]));
			}
		}
	}
}
