/*
 * Stand-in for the version upgrade web service (VersionUpgrade.svc) that MainWindow asks at start.
 * The current version of the client is the number in data/upgrade.txt (VersionManager's form:
 * 1.0.2.746 is 100020746); a client older than that gets New, any other gets Current.
 */
using System.IO;
using AndroidTool.ClientBusiness.VersionUpgrade;

namespace StubServer
{
    public class UpgradeService : IVersionUpgrade
    {
        public UpgradeResponse Validate(int oldversion)
        {
            Program.Keep("Validate", oldversion);
            int current = int.Parse(File.ReadAllText(Path.Combine(Program.DataDir, "upgrade.txt")).Trim());
            UpgradeResponse response = new UpgradeResponse();
            response.ResponseCode = oldversion < current ? EUpgradeCodeType.New : EUpgradeCodeType.Current;
            return response;
        }
    }
}
