using System;
using System.Collections.Generic;

namespace StubServer
{
    /// <summary>
    /// Registers each service of the stand-in; each issue's service adds its line here.
    /// </summary>
    public static class Services
    {
        public static void Register()
        {
            Program.WcfServices.Add(new KeyValuePair<Type, KeyValuePair<Type, string>>(typeof(UpgradeService), new KeyValuePair<Type, string>(typeof(AndroidTool.ClientBusiness.VersionUpgrade.IVersionUpgrade), "VersionUpgrade.svc")));
            Program.WcfServices.Add(new KeyValuePair<Type, KeyValuePair<Type, string>>(typeof(PackageService), new KeyValuePair<Type, string>(typeof(AndroidTool.ClientBusiness.Package.IPackage), "Package.svc")));
            PackageService.BuildProcessZips();
        }
    }
}
