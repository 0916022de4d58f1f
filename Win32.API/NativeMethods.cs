/*
 * Declares the kernel32, user32, wtsapi32 and shell32 entry points used by the trace, tray and
 * workstation classes, along with the native structures those calls fill. Every signature uses raw
 * pointers, so callers run in unsafe code. Callers also own the handles and buffers they get back,
 * releasing them through CloseHandle, CloseDesktop or WTSFreeMemory.
 */
using System;
using System.Runtime.InteropServices;

namespace Win32.API
{
	/// <summary>
	/// The Windows API entry points that the classes of this library call.
	/// </summary>
	internal unsafe static class NativeMethods{
		/// <summary>
		/// Takes a null-terminated UTF-16 string and returns nothing, so a failure cannot be seen.
		/// </summary>
		[DllImport("kernel32.dll", CharSet=CharSet.Unicode)]
		public static extern void OutputDebugStringW(ushort* outputString);

		/// <summary>
		/// Returns the handle as a raw pointer. On failure this is INVALID_HANDLE_VALUE, not null,
		/// and the error comes from Marshal.GetLastWin32Error.
		/// </summary>
		[DllImport("kernel32.dll", CharSet=CharSet.Unicode, SetLastError=true)]
		public static extern void* CreateFileW(string fileName, uint desiredAccess, uint shareMode, void* securityAttributes, uint creationDisposition, uint flagsAndAttributes, void* templateFile);

		/// <summary>
		/// Returns nonzero on success. numberOfBytesToWrite is a byte count, not a character count.
		/// </summary>
		[DllImport("kernel32.dll", SetLastError=true)]
		public static extern int WriteFile(void* file, void* buffer, uint numberOfBytesToWrite, uint* numberOfBytesWritten, void* overlapped);

		[DllImport("kernel32.dll", SetLastError=true)]
		public static extern int CloseHandle(void* handle);

		/// <summary>
		/// dwOSVersionInfoSize must be set before the call, or the call fails.
		/// </summary>
		[DllImport("kernel32.dll", SetLastError=true)]
		public static extern int GetVersionExW(OSVERSIONINFOEXW* versionInformation);

		/// <summary>
		/// There is no buffer size parameter, so output must hold the longest result. This
		/// declaration passes exactly one argument pointer.
		/// </summary>
		[DllImport("user32.dll")]
		public static extern int wsprintfW(ushort* output, ushort* format, ushort* argument);

		/// <summary>
		/// Returns null when the input desktop cannot be opened.
		/// </summary>
		[DllImport("user32.dll", SetLastError=true)]
		public static extern void* OpenInputDesktop(uint flags, int inherit, uint desiredAccess);

		[DllImport("user32.dll", SetLastError=true)]
		public static extern int SwitchDesktop(void* desktop);

		[DllImport("user32.dll", SetLastError=true)]
		public static extern int CloseDesktop(void* desktop);

		[DllImport("user32.dll", SetLastError=true)]
		public static extern int SystemParametersInfoW(uint action, uint param, void* value, uint winIni);

		/// <summary>
		/// On success, buffer points to memory the system allocated, which must be released with
		/// WTSFreeMemory.
		/// </summary>
		[DllImport("wtsapi32.dll", SetLastError=true)]
		public static extern int WTSQuerySessionInformationW(void* server, uint sessionId, int infoClass, ushort** buffer, uint* bytesReturned);

		[DllImport("wtsapi32.dll")]
		public static extern void WTSFreeMemory(void* memory);

		/// <summary>
		/// message is the add, modify or delete code. The structure's cbSize tells the shell which
		/// layout it received.
		/// </summary>
		[DllImport("shell32.dll")]
		public static extern int Shell_NotifyIconW(uint message, NOTIFYICONDATAW* data);
	}

	/// <summary>
	/// OSVERSIONINFOEXW, as GetVersionExW fills it in.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	internal unsafe struct OSVERSIONINFOEXW{
		/// <summary>
		/// Must hold sizeof(OSVERSIONINFOEXW) before the call so that the extended fields get
		/// filled.
		/// </summary>
		public uint dwOSVersionInfoSize;
		public uint dwMajorVersion;
		public uint dwMinorVersion;
		public uint dwBuildNumber;
		public uint dwPlatformId;
		/// <summary>
		/// A fixed buffer of 128 UTF-16 characters, which keeps the struct blittable.
		/// </summary>
		public fixed ushort szCSDVersion[128];
		public ushort wServicePackMajor;
		public ushort wServicePackMinor;
		public ushort wSuiteMask;
		/// <summary>
		/// wProductType and wReserved are single bytes in the native struct, despite the w prefix.
		/// </summary>
		public byte wProductType;
		public byte wReserved;
	}

	/// <summary>
	/// NOTIFYICONDATAW with the balloon members, as Shell_NotifyIconW takes it.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	internal unsafe struct NOTIFYICONDATAW{
		/// <summary>
		/// Set to this struct's size, which identifies the layout that includes the balloon fields.
		/// </summary>
		public uint cbSize;
		public HWND__* hWnd;
		public uint uID;
		public uint uFlags;
		public uint uCallbackMessage;
		public HICON__* hIcon;
		/// <summary>
		/// szTip, szInfo and szInfoTitle are fixed UTF-16 buffers of 128, 256 and 64 characters,
		/// each counting its terminating null.
		/// </summary>
		public fixed ushort szTip[128];
		public uint dwState;
		public uint dwStateMask;
		public fixed ushort szInfo[256];
		public uint uTimeout;
		public fixed ushort szInfoTitle[64];
		public uint dwInfoFlags;
		/// <summary>
		/// guidItem and hBalloonIcon come last, and cbSize includes them.
		/// </summary>
		public Guid guidItem;
		public HICON__* hBalloonIcon;
	}

	/// <summary>
	/// The native window handle type.
	/// </summary>
	public struct HWND__{
		/// <summary>
		/// Exists only to give the type a size, so that pointers to it act as typed handles.
		/// </summary>
		public int unused;
	}

	/// <summary>
	/// The native icon handle type.
	/// </summary>
	public struct HICON__{
		public int unused;
	}
}
