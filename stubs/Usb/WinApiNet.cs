/*
 * Stand-in for WinApiNet (Win32 API wrappers). AndroidDeviceManager names the namespace but calls
 * nothing in it; a namespace exists in an assembly only through a type, hence this one.
 */
namespace WinApiNet
{
    internal static class NativeMethods
    {
    }
}
