using System;
using System.IO;
using AndroidTool.ClientBusiness;
using AndroidTool.ClientBusiness.VersionUpgrade;
using AndroidTool.Common;
using Xunit;

namespace Tests
{
    public class StartTests
    {
        private static int Validations()
        {
            return Directory.GetFiles(Path.Combine(Environment.GetEnvironmentVariable("STUB_DATA"), "received"), "Validate-*").Length;
        }

        [Fact]
        public void StartReadsSettingsAndAsksTheUpgradeService()
        {
            AndroidInfomation info = AndroidInfomation.Instance();
            info.Init();
            Assert.StartsWith("http://127.0.0.1:", info.ServiceUrl);
            int version = new VersionManager().getCurrentVersion();
            Assert.NotEqual(EUpgradeCodeType.New, new VersionUpgradeClient().Validate(version).ResponseCode);
            Assert.Equal(EUpgradeCodeType.New, new VersionUpgradeClient().Validate(version - 1).ResponseCode);
            Assert.Equal(info.TempVersion, new VersionManager().getVersionString());
        }

        [Fact]
        public void SkipUpdateLeavesTheServerUncalled()
        {
            AndroidInfomation info = AndroidInfomation.Instance();
            int before = Validations();
            info.SkipUpdate = true;
            try
            {
                info.Init();
                if (info.SkipUpdate == false)
                    new VersionUpgradeClient().Validate(new VersionManager().getCurrentVersion());
            }
            finally
            {
                info.SkipUpdate = false;
            }
            Assert.Equal(before, Validations());
        }
    }
}
