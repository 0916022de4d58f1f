/*
 * Fills Workstation's version, remote-session and lock fields from the Windows API. Version data
 * is mapped to a type and then a class, session data comes from two terminal-services queries, and
 * lock data comes from the input desktop and the screen saver state. The three loaders write
 * separate fields and do not read each other's results, so their call order does not matter. A
 * failed call leaves the related fields unchanged, except that m_locked is set before the screen
 * saver query can fail.
 */
using System;
using System.Runtime.InteropServices;

namespace Win32.API
{

  // ------------------------------------------------
  // Workstation: loading the operating system, session and lock data
  // ------------------------------------------------
	public partial class Workstation{
		/// <summary>
		/// These dwPlatformId codes choose the Win32s, 9x and NT branches in LoadOSData.
		/// </summary>
		private const uint VER_PLATFORM_WIN32s = 0;
		private const uint VER_PLATFORM_WIN32_WINDOWS = 1;
		private const uint VER_PLATFORM_WIN32_NT = 2;
		/// <summary>
		/// The wProductType value for a client edition. Any other product type takes the server
		/// branches.
		/// </summary>
		private const byte VER_NT_WORKSTATION = 1;
		/// <summary>
		/// Suite bits are tested in the order datacenter, enterprise, blade, so a mask with several
		/// of these bits set takes the first match.
		/// </summary>
		private const ushort VER_SUITE_ENTERPRISE = 0x2;
		private const ushort VER_SUITE_DATACENTER = 0x80;
		private const ushort VER_SUITE_PERSONAL = 0x200;
		private const ushort VER_SUITE_BLADE = 0x400;
		/// <summary>
		/// WTS_INFO_CLASS values passed to WTSQuerySessionInformationW.
		/// </summary>
		private const int WTSConnectState = 8;
		private const int WTSClientProtocolType = 16;
		/// <summary>
		/// Queries the session this process runs in.
		/// </summary>
		private const uint WTS_CURRENT_SESSION = 0xFFFFFFFF;
		/// <summary>
		/// The only desktop right needed, since the desktop is only switched to.
		/// </summary>
		private const uint DESKTOP_SWITCHDESKTOP = 0x100;
		/// <summary>
		/// This SystemParametersInfoW action writes a BOOL saying whether a screen saver is
		/// running.
		/// </summary>
		private const uint SPI_GETSCREENSAVERRUNNING = 0x72;

		/// <summary>
		/// Reads the version, and from it and the platform the type; from the product type and
		/// suite mask the class
		/// </summary>
		private unsafe void LoadOSData(){
			OSVERSIONINFOEXW info = new OSVERSIONINFOEXW();
			// Passing the extended size asks for the product type and suite mask as well.
			info.dwOSVersionInfoSize = (uint)sizeof(OSVERSIONINFOEXW);
			// On failure the method returns and leaves osVer untouched.
			if(NativeMethods.GetVersionExW(&info) == 0) return;
			this.osVer.major = (int)info.dwMajorVersion;
			this.osVer.minor = (int)info.dwMinorVersion;
			this.osVer.build = (int)info.dwBuildNumber;
			if(info.dwPlatformId == VER_PLATFORM_WIN32s){
				this.osVer.type = Workstation.OSVersionType.OS_WIN3X;
			}
			else if(info.dwPlatformId == VER_PLATFORM_WIN32_WINDOWS){
				// Minor versions 0, 10 and 90 select the 9x release. Any other value leaves type
				// unset.
				if(info.dwMinorVersion == 0) this.osVer.type = Workstation.OSVersionType.OS_WIN95;
				else if(info.dwMinorVersion == 10) this.osVer.type = Workstation.OSVersionType.OS_WIN98;
				else if(info.dwMinorVersion == 90) this.osVer.type = Workstation.OSVersionType.OS_WINME;
			}
			else if(info.dwPlatformId == VER_PLATFORM_WIN32_NT){
				// For example, 5.1 gives OS_XP, 5.2 falls through to OS_2003, and 6.0 or higher
				// gives OS_LH.
				if(info.dwMajorVersion <= 4) this.osVer.type = Workstation.OSVersionType.OS_NT;
				else if(info.dwMajorVersion == 5 && info.dwMinorVersion == 0) this.osVer.type = Workstation.OSVersionType.OS_2000;
				else if(info.dwMajorVersion == 5 && info.dwMinorVersion == 1) this.osVer.type = Workstation.OSVersionType.OS_XP;
				else if(info.dwMajorVersion == 5) this.osVer.type = Workstation.OSVersionType.OS_2003;
				else this.osVer.type = Workstation.OSVersionType.OS_LH;

				// For client editions, major version 4 or less gives workstation. Later versions
				// give home when the personal bit is set and pro otherwise.
				if(info.wProductType == VER_NT_WORKSTATION){
					if(info.dwMajorVersion <= 4) this.osVer.cls = Workstation.OSVersionClass.OS_CLS_WORKSTATION;
					else if((info.wSuiteMask & VER_SUITE_PERSONAL) != 0) this.osVer.cls = Workstation.OSVersionClass.OS_CLS_HOME;
					else this.osVer.cls = Workstation.OSVersionClass.OS_CLS_PRO;
				}
				else if((info.wSuiteMask & VER_SUITE_DATACENTER) != 0) this.osVer.cls = Workstation.OSVersionClass.OS_CLS_DATACENTER;
				else if((info.wSuiteMask & VER_SUITE_ENTERPRISE) != 0){
					// Depends on type having been set above: the enterprise bit means advanced on
					// OS_2000 and enterprise otherwise. A server with none of the three bits is
					// standard on OS_2003 and OS_LH, and plain server on earlier NT.
					if(this.osVer.type == Workstation.OSVersionType.OS_2000) this.osVer.cls = Workstation.OSVersionClass.OS_CLS_ADVANCED;
					else this.osVer.cls = Workstation.OSVersionClass.OS_CLS_ENTERPRISE;
				}
				else if((info.wSuiteMask & VER_SUITE_BLADE) != 0) this.osVer.cls = Workstation.OSVersionClass.OS_CLS_WEBEDITION;
				else if(this.osVer.type == Workstation.OSVersionType.OS_2003 || this.osVer.type == Workstation.OSVersionType.OS_LH) this.osVer.cls = Workstation.OSVersionClass.OS_CLS_STANDARD;
				else this.osVer.cls = Workstation.OSVersionClass.OS_CLS_SERVER;
			}
		}

		/// <summary>
		/// Reads the client protocol and the connect state of the current terminal session
		/// </summary>
		private unsafe void LoadTSData(){
			// Both queries reuse buffer and bytes, and bytes is never read.
			ushort* buffer;
			uint bytes;
			// Nonzero means success. buffer then holds the protocol as a 16-bit value, which is
			// read as one ushort.
			if(NativeMethods.WTSQuerySessionInformationW(null, WTS_CURRENT_SESSION, WTSClientProtocolType, &buffer, &bytes) != 0){
				// Protocol codes 0, 1 and 2 map to console, ICA and RDP. Any other value maps to
				// unknown.
				switch(*buffer){
					case 0: this.osRemote.prot = Workstation.OSRemoteProtocol.OS_REMOTE_CONSOLE; break;
					case 1: this.osRemote.prot = Workstation.OSRemoteProtocol.OS_REMOTE_ICA; break;
					case 2: this.osRemote.prot = Workstation.OSRemoteProtocol.OS_REMOTE_RDP; break;
					default: this.osRemote.prot = Workstation.OSRemoteProtocol.OS_REMOTE_UNKNOWN; break;
				}
				// Freed only on success, since buffer is set only then.
				NativeMethods.WTSFreeMemory(buffer);
			}
			// The connect state is read as a 32-bit value and cast straight to OSConnectState, so
			// that enum's values must match the native codes.
			if(NativeMethods.WTSQuerySessionInformationW(null, WTS_CURRENT_SESSION, WTSConnectState, &buffer, &bytes) != 0){
				this.osRemote.state = (Workstation.OSConnectState)(*(int*)buffer);
				NativeMethods.WTSFreeMemory(buffer);
			}
		}

		/// <summary>
		/// Reads whether the workstation is locked and whether the screen saver runs
		/// </summary>
		/// <returns>0 when the state could be read, else the error</returns>
		private unsafe uint LoadLockData(){
			// A null handle and a failed switch both set m_locked, so any error here reads as
			// locked.
			void* desktop = NativeMethods.OpenInputDesktop(0, 0, DESKTOP_SWITCHDESKTOP);
			this.m_locked = (desktop == null || NativeMethods.SwitchDesktop(desktop) == 0);
			// The handle is closed whether or not the switch succeeded.
			if(desktop != null) NativeMethods.CloseDesktop(desktop);
			// SystemParametersInfoW writes a four-byte BOOL into running.
			int running = 0;
			// On failure, returns the last Win32 error and leaves m_screenSaverRunning unchanged,
			// while m_locked has already been updated.
			if(NativeMethods.SystemParametersInfoW(SPI_GETSCREENSAVERRUNNING, 0, &running, 0) == 0){
				return (uint)Marshal.GetLastWin32Error();
			}
			this.m_screenSaverRunning = (running != 0);
			// Zero means both states were read.
			return 0;
		}
	}
}
