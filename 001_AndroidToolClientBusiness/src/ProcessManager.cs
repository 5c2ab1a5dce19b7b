/*
 * Finds the visible, unowned top-level window that belongs to a given process, using the user32
 * window enumeration calls declared here. GetMainWindowHandle records the target process id and
 * runs EnumWindows with EnumWindowsCallback, which stops at the first matching window and stores
 * its handle. The handle is cached and returned again while the same id is asked for and the
 * stored handle is nonzero.
 */
using System;
using System.Runtime.InteropServices;

namespace AndroidTool.ClientBusiness
{
	public class ProcessManager
	{
		[DllImport("user32.dll", CharSet=CharSet.Auto, SetLastError=true)]
		public static extern bool EnumWindows(EnumThreadWindowsCallback callback, IntPtr extraData);
		[DllImport("user32.dll", CharSet=CharSet.Auto, SetLastError=true)]
		public static extern int GetWindowThreadProcessId([In] HandleRef handle, out int processId);
		[DllImport("user32.dll", ExactSpelling=true, CharSet=CharSet.Auto)]
		public static extern IntPtr GetWindow(HandleRef hWnd, int uCmd);
		[DllImport("user32.dll", CharSet=CharSet.Auto)]
		public static extern bool IsWindowVisible(HandleRef hWnd);

		private bool searched;
		private IntPtr mainWindowHandle = IntPtr.Zero;
		private int targetProcessId;
		public ProcessManager()
		{
		}

		public IntPtr GetMainWindowHandle(int processId)
		{
			// Enumerates again on the first call, when a different process id is given, or when
			// the previous search found no window.
			if (!searched || processId != targetProcessId || mainWindowHandle == IntPtr.Zero)
			{
				mainWindowHandle = IntPtr.Zero;
				targetProcessId = processId;
				EnumThreadWindowsCallback enumCallback = EnumWindowsCallback;
				EnumWindows(enumCallback, IntPtr.Zero);
				// Keeps the delegate reachable until EnumWindows returns, because native code
				// calls it and the collector cannot see that reference.
				GC.KeepAlive(enumCallback);
				searched = true;
			}
			return mainWindowHandle;
		}

		private bool EnumWindowsCallback(IntPtr handle, IntPtr extraParameter)
		{
			int processId;
			GetWindowThreadProcessId(new HandleRef(this, handle), out processId);
			if (processId == targetProcessId && IsMainWindow(handle))
			{
				mainWindowHandle = handle;
				// Returning false ends the enumeration, so the first matching window wins.
				return false;
			}
			return true;
		}

		private bool IsMainWindow(IntPtr handle)
		{
			// GetWindow with uCmd 4 (GW_OWNER) returns the owner window; a main window has no
			// owner and must also be visible.
			return GetWindow(new HandleRef(this, handle), 4) == IntPtr.Zero && IsWindowVisible(new HandleRef(this, handle));
		}

		public delegate bool EnumThreadWindowsCallback(IntPtr hWnd, IntPtr lParam);
	}
}
