using AndroidTool.ClientBusiness;
using Xunit;

namespace Tests
{
    public class AdbParseTests
    {
        [Fact]
        public void BuildPropGivesTheModelAndVersions()
        {
            string prop = "ro.product.model: Box A\nro.build.version.release: 4.0.4\n";
            MobileMode mode = AdbParse.MobileModeParseBuildProp(prop);
            Assert.Equal("Box A", mode.Model);
            Assert.Equal("4.0.4", mode.SystemVersion);
        }
    }
}
