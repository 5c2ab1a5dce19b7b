using System.Reflection;

namespace AndroidTool.Common
{
    /// <summary>
    /// 客户端版本, read from this library's assembly version (the project's Version).
    /// </summary>
    public class VersionManager
    {
        private System.Version Current()
        {
            return Assembly.GetExecutingAssembly().GetName().Version;
        }

        /// <summary>
        /// The version as one number: 1.0.2.746 gives 100020746.
        /// </summary>
        public int getCurrentVersion()
        {
            System.Version v = Current();
            return ((v.Major * 100 + v.Minor) * 100 + v.Build) * 10000 + v.Revision;
        }

        public string getVersionString()
        {
            return Current().ToString();
        }
    }
}
