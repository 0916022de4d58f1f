using System;
using System.Runtime.InteropServices;

namespace Win32.API
{
  
  // ------------------------------------------------
  // TraceDBG implementation
  // ------------------------------------------------
	public partial class TraceDBG : Win32.API.Trace{
		/// <summary>
		/// Writes a message string to the operating system's debug trace mechanism
		/// </summary>
		/// <param name="message">	message text string</param>
		public override void Log(string message){
			IntPtr buffer = Marshal.StringToHGlobalUni(message);
			unsafe{
				// StringToHGlobalUni allocates a null-terminated UTF-16 copy on every platform, so the
				// pointer can go to the pointer overload without a length.
				this.Log((ushort*)buffer.ToPointer());
				// The buffer is unmanaged and must be freed here after the pointer overload
				// returns; that overload must not keep the pointer.
				Marshal.FreeHGlobal(buffer);
			}
		}
	}
  
  // ------------------------------------------------
  // TraceNull implementation
  // ------------------------------------------------
	public class TraceNull : Win32.API.Trace{
		/// <summary>
		/// Do nothing
		/// </summary>
		/// <param name="message">	message text string</param>
		public override void Log(string message){
			return;
		}

		/// <summary>
		/// Do nothing
		/// </summary>
		/// <param name="message">	message text string</param>
		/// <param name="length">	length of message text</param>
		public unsafe override void Log(ushort* message, uint length){
			return;
		}

		/// <summary>
		/// Do nothing
		/// </summary>
		/// <param name="format">format string for wsprintf family of functions</param>
		/// <param name="message">	message text string</param>
		public unsafe override void Log(ushort* format, ushort* message){
			return;
		}

		/// <summary>
		/// Do nothing
		/// </summary>
		/// <param name="message">	message text string</param>
		public unsafe override void Log(ushort* message){
			return;
		}
	}
  
  // ------------------------------------------------
  // TraceFile implementation
  // ------------------------------------------------
	public partial class TraceFile : Win32.API.Trace{
		/// <summary>
		/// The native file handle is held as a raw pointer, so the garbage collector neither tracks
		/// nor closes it.
		/// </summary>
		unsafe
		private void* hLogFile;
    
		/// <summary>
		/// Write a message string to a text file
		/// </summary>
		/// <param name="message">message text string</param>
		public override void Log(string message){
			IntPtr buffer = Marshal.StringToHGlobalUni(message);
			unsafe{
				// The text is marshalled to a null-terminated UTF-16 buffer, which must stay alive
				// until the pointer overload returns and is freed just after.
				this.Log((ushort*)buffer.ToPointer());
				Marshal.FreeHGlobal(buffer);
			}
		}
	}
  
  // ------------------------------------------------
  // TrayBalloon implementation
  // ------------------------------------------------
	public partial class TrayBalloon{
		

		/// <summary>
		/// Occurs when the current balloon tip is dismissed by the user.
		/// </summary>
		[method: System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public event System.EventHandler BalloonPop;

		/// <summary>
		/// Occurs when the balloon tip is clicked by a user.
		/// </summary>
		[method: System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public event System.EventHandler BalloonClick;

		/// <summary>
		/// Occurs when the balloon tip is either closed because of a timeout or a mouse click by the user.
		/// </summary>
		[method: System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public event System.EventHandler BalloonClose;

		/// <summary>
		/// Occurs when the tray icon is left-clicked by the user.
		/// </summary>
		[method: System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public event System.EventHandler TrayLeftClick;

		/// <summary>
		/// Occurs when the tray icon is right-clicked by the user.
		/// </summary>
		[method: System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public event System.EventHandler TrayRightClick;

		/// <summary>
		/// Occurs when the tray icon is left-double-clicked by the user.
		/// </summary>
		[method: System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public event System.EventHandler TrayLeftDblClick;

		/// <summary>
		/// Occurs when the tray icon is right-double-clicked by the user.
		/// </summary>
		[method: System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public event System.EventHandler TrayRightDblClick;
		

		/// <summary>
		/// These numbers are passed to ShellNotifyIcon as the balloon type; keep them in step with
		/// what ShellNotifyIcon expects.
		/// </summary>
		public class BalloonType
		{
			public BalloonType(){}
			public static int BalloonError = 3;
			public static int BalloonInfo = 1;
			public static int BalloonWarning = 2;
			public static int BalloonNone = 0;
		}
		private System.Drawing.Icon oIcon;
		private System.Windows.Forms.Form frm;
		private System.Windows.Forms.ContextMenu menu;
		private string title;
		private string text;
		private string tip;
		private int timeout;
		private bool visible;
		private int type;
		unsafe
		private HWND__* hWnd;
		unsafe
		private HICON__* icon;
		private int msg;

		public TrayBalloon(System.Windows.Forms.Form parent,System.Drawing.Icon icon,System.Windows.Forms.ContextMenu menu){
		    this.Init(parent);
			this.Icon = icon;
			this.ContextMenu = menu;
		}
		public TrayBalloon(System.Windows.Forms.Form parent){
		    this.Init(parent);
		}
		unsafe
		public void Show(){
			// Action 0 is used for showing, 1 for updating the icon and 2 for hiding.
			this.ShellNotifyIcon(false,0,this.hWnd,this.icon);
			// The flag is set after the call, so a failing call leaves Visible false.
			this.visible = true;
		}
		unsafe
		public void Hide(){
			// The flag is cleared before the call, so Visible reads false even if hiding fails.
			this.visible = false;
			this.ShellNotifyIcon(false,2,this.hWnd,this.icon);
		}
		public void Pop(){
			// Uses the stored Type and Timeout; set them before calling Pop.
			this.Pop(this.type,this.timeout);
		}
		public bool Visible{
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get{
				return visible;
			}
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			set{
				// Show and Hide already change the flag, so the final assignment only confirms it.
				// Setting the current value does nothing.
				if(visible!=value){
					if(visible)Hide();
					else Show();
					visible = value;
				}
			}
		}
		public string Title{
		    get{
				return title;
			}
			set{
		         title = value;
			}
		}
		public string Text{
		    get{
				return text;
			}
			set{
		         text = value;
			}
		}
		public string Tooltip{
		    get{
				return tip;
			}
			set{
		         tip = value;
			}
		}
		unsafe
		public System.Drawing.Icon Icon{
		    get{
				return oIcon;
			}
			set{
		         oIcon = value;
				 // A null icon keeps the previous native handle, so the tray keeps showing the old
				 // icon.
				 if(oIcon!=null){
					// The handle belongs to the Icon object; oIcon holds a reference so the handle
					// stays valid while it is used.
		            icon = (HICON__*)oIcon.Handle.ToPointer();
				 }
         // When hidden, the new icon is only stored and is used by the next Show.
         if(visible)ShellNotifyIcon(false,1,this.hWnd,icon);
			}
		}
		public System.Windows.Forms.ContextMenu ContextMenu{
		    get{
				return menu;
			}
			set{
		         menu = value;
			}
		}
		public int Timeout{
		    get{
				return timeout;
			}
			set{
		         timeout = value;
			}
		}
		/// <summary>
		/// Balloon tooltip type, see BalloonType
		/// </summary>
		public int Type{
		    get{
				return type;
			}
			set{
		         type = value;
			}
		}
		unsafe
		private void ShellNotifyIcon([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool pop,int action,HWND__* hWnd,HICON__* hIcon){
			// The stored type and timeout are used for every call made through this overload.
			this.ShellNotifyIcon(pop,action,hWnd,hIcon,this.type,this.timeout);
		}
		/// <summary>
		/// Synchronized locks the instance while handlers run, so a handler that waits on another
		/// thread touching this object can deadlock.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected void raise_TrayRightDblClick(System.Object sender,System.EventArgs e){
			if(TrayRightDblClick != null){
					TrayRightDblClick(sender,e);
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected void raise_TrayLeftDblClick(System.Object sender,System.EventArgs e){
			if(TrayLeftDblClick != null){
					TrayLeftDblClick(sender,e);
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected void raise_TrayRightClick(System.Object sender,System.EventArgs e){
			if(TrayRightClick != null){
					TrayRightClick(sender,e);
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected void raise_TrayLeftClick(System.Object sender,System.EventArgs e){
			if(TrayLeftClick != null){
					TrayLeftClick(sender,e);
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected void raise_BalloonClose(System.Object sender,System.EventArgs e){
			if(BalloonClose != null){
					BalloonClose(sender,e);
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected void raise_BalloonClick(System.Object sender,System.EventArgs e){
			if(BalloonClick != null){
					BalloonClick(sender,e);
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected void raise_BalloonPop(System.Object sender,System.EventArgs e){
			if(BalloonPop != null){
					BalloonPop(sender,e);
			}
		}
	}
  
  // ------------------------------------------------
  // Workstation implementation
  // ------------------------------------------------
	public partial class Workstation{
		
		

		public class OSVersionInfo{
			public OSVersionInfo(){}
			public OSVersionType type;
			public OSVersionClass cls;
			public int major;
			public int minor;
			public int build;
		}
		public enum OSVersionClass{
			OS_CLS_SERVER = 11,
			OS_CLS_WORKSTATION = 10,
			OS_CLS_ADVANCED = 9,
			OS_CLS_WEBEDITION = 8,
			OS_CLS_STANDARD = 7,
			OS_CLS_DATACENTER = 6,
			OS_CLS_ENTERPRISE = 5,
			OS_CLS_PRO = 4,
			OS_CLS_HOME = 3,
			OS_CLS_SE = 2,
			OS_CLS_OSR2 = 1,
			OS_CLS_UNKNOWN = 0,
		}
		public enum OSVersionType{
			OS_LH = 10,
			OS_2003 = 9,
			OS_XP = 8,
			OS_2000 = 7,
			OS_NT = 6,
			OS_WINME = 5,
			OS_WIN98 = 4,
			OS_WIN95 = 3,
			OS_WIN3X = 2,
			OS_DOS = 1,
			OS_UNKNOWN = 0,
		}
		public class OSRemoteInfo{
			public OSRemoteInfo(){}
			public OSRemoteProtocol prot;
			public OSConnectState state;
		}
		public enum OSRemoteProtocol{
			OS_REMOTE_ICA = 3,
			OS_REMOTE_RDP = 2,
			OS_REMOTE_CONSOLE = 1,
			OS_REMOTE_UNKNOWN = 0,
		}
		public enum OSConnectState{
			WTS_UNKNOWN = 10,
			WTSInit = 9,
			WTSDown = 8,
			WTSReset = 7,
			WTSListen = 6,
			WTSIdle = 5,
			WTSDisconnected = 4,
			WTSShadow = 3,
			WTSConnectQuery = 2,
			WTSConnected = 1,
			WTSActive = 0,
		}
		private bool m_locked;
		private bool m_screenSaverRunning;
		private bool m_remote;
		private Workstation.OSVersionInfo osVer;
		private Workstation.OSRemoteInfo osRemote;
		private Trace dbg;
		/// <summary>
		/// Defaults are set before loading so the fields hold defined values if LoadOSData or
		/// LoadTSData leaves them unset.
		/// </summary>
		public Workstation()
		{
			this.osVer = new Workstation.OSVersionInfo();
			this.osVer.type = Workstation.OSVersionType.OS_UNKNOWN;
			this.osVer.cls = Workstation.OSVersionClass.OS_CLS_UNKNOWN;
			this.osVer.major = 0;
			this.osVer.minor = 0;
			this.osVer.build = 0;
			this.osRemote = new Workstation.OSRemoteInfo();
			this.osRemote.prot = Workstation.OSRemoteProtocol.OS_REMOTE_UNKNOWN;
			// WTSIdle is the value used until LoadTSData sets a state.
			this.osRemote.state = Workstation.OSConnectState.WTSIdle;
			this.LoadOSData();
			this.LoadTSData();
		}

		public bool Locked{
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get{
				// Reads fresh lock data on every access, so each read does a native query.
				return this.GetLockData(ref m_locked);
			}
		}

		public bool ScreenSaverRunning{
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get{
				return this.GetLockData(ref m_screenSaverRunning);
			}
		}

		public Workstation.OSVersionInfo OSVersion{
			get{
				return this.osVer;
			}
		}

		public bool Remote{
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get{
				// Reloads terminal session data on every access, so the answer tracks reconnects.
				this.LoadTSData();
				// Only RDP counts as remote; ICA and console sessions return false.
				return (this.osRemote.prot == Workstation.OSRemoteProtocol.OS_REMOTE_RDP);
			}
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		private bool GetLockData(ref bool flag){
			if (this.LoadLockData() == 0)
			{
				return flag;
			}
			return false;
		}
	}
}
