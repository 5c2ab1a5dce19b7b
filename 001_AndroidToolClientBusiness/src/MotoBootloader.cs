/*
 * Declares an empty Bootloader controller class with only a default constructor.
 */
using AndroidTool.Common.Store;


namespace AndroidTool.ClientBusiness
{
    /// <summary>
    /// Bootloader控制器
    /// </summary>
    public class MotoBootloader
    {
        public MotoBootloader()
        {
        }
    }
}
