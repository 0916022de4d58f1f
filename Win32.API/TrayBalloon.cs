using System;
using System.Runtime.InteropServices;

namespace Win32.API
{

  // ------------------------------------------------
  // TrayBalloon: the shell calls and the tray's callback messages
  // ------------------------------------------------
	public partial class TrayBalloon{
		private const int WM_APP = 0x8000;
		private const int WM_LBUTTONUP = 0x0202;
		private const int WM_LBUTTONDBLCLK = 0x0203;
		private const int WM_RBUTTONUP = 0x0205;
		private const int WM_RBUTTONDBLCLK = 0x0206;
		private const int NIN_BALLOONSHOW = 0x0402;
		private const int NIN_BALLOONTIMEOUT = 0x0404;
		private const int NIN_BALLOONUSERCLICK = 0x0405;
		private const uint NIF_MESSAGE = 0x1;
		private const uint NIF_ICON = 0x2;
		private const uint NIF_TIP = 0x4;
		private const uint NIF_INFO = 0x10;
		private MessageHook hook;

		/// <summary>
		/// Keeps the form and its handle and hooks the form's messages for the tray's callback
		/// message
		/// </summary>
		unsafe
		private void Init(System.Windows.Forms.Form parent){
			this.frm = parent;
			this.hWnd = (HWND__*)parent.Handle.ToPointer();
			this.msg = WM_APP + 1;
			this.hook = new MessageHook(this);
			this.hook.AssignHandle(parent.Handle);
		}

		/// <summary>
		/// Shows the balloon with Title and Text
		/// </summary>
		/// <param name="type">	balloon type, see BalloonType</param>
		/// <param name="timeout">	time in milliseconds the balloon stays</param>
		unsafe
		public void Pop(int type, int timeout){
			this.ShellNotifyIcon(true, 1, this.hWnd, this.icon, type, timeout);
		}

		/// <summary>
		/// One Shell_NotifyIconW call: action 0 adds the icon, 1 modifies it and 2 deletes it
		/// </summary>
		unsafe
		private void ShellNotifyIcon([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool pop, int action, HWND__* hWnd, HICON__* hIcon, int type, int timeout){
			NOTIFYICONDATAW data = new NOTIFYICONDATAW();
			data.cbSize = (uint)sizeof(NOTIFYICONDATAW);
			data.hWnd = hWnd;
			data.uFlags = NIF_MESSAGE | NIF_ICON | NIF_TIP;
			data.uCallbackMessage = (uint)this.msg;
			data.hIcon = hIcon;
			Copy(this.tip, data.szTip, 128);
			if(pop){
				data.uFlags |= NIF_INFO;
				Copy(this.text, data.szInfo, 256);
				Copy(this.title, data.szInfoTitle, 64);
				data.dwInfoFlags = (uint)type;
				data.uTimeout = (uint)timeout;
			}
			NativeMethods.Shell_NotifyIconW((uint)action, &data);
		}

		unsafe
		private static void Copy(string source, ushort* target, int capacity){
			int length = source == null ? 0 : Math.Min(source.Length, capacity - 1);
			for(int i = 0; i < length; i++) target[i] = source[i];
			target[length] = 0;
		}

		/// <summary>
		/// Raises the event for a notification that the tray's callback message carries in its
		/// lParam
		/// </summary>
		private void Notify(int notification){
			switch(notification){
				case WM_LBUTTONUP: raise_TrayLeftClick(this, EventArgs.Empty); break;
				case WM_RBUTTONUP:
					raise_TrayRightClick(this, EventArgs.Empty);
					if(menu != null) menu.Show(frm, frm.PointToClient(System.Windows.Forms.Control.MousePosition));
					break;
				case WM_LBUTTONDBLCLK: raise_TrayLeftDblClick(this, EventArgs.Empty); break;
				case WM_RBUTTONDBLCLK: raise_TrayRightDblClick(this, EventArgs.Empty); break;
				case NIN_BALLOONUSERCLICK: raise_BalloonClick(this, EventArgs.Empty); break;
				case NIN_BALLOONTIMEOUT: raise_BalloonClose(this, EventArgs.Empty); break;
				case NIN_BALLOONSHOW: raise_BalloonPop(this, EventArgs.Empty); break;
			}
		}

		/// <summary>
		/// Sees the form's messages before the form does and hands the tray's callback on
		/// </summary>
		private class MessageHook : System.Windows.Forms.NativeWindow{
			private TrayBalloon owner;

			public MessageHook(TrayBalloon owner){
				this.owner = owner;
			}

			protected override void WndProc(ref System.Windows.Forms.Message m){
				if(m.Msg == owner.msg) owner.Notify((int)m.LParam.ToInt64() & 0xFFFF);
				else base.WndProc(ref m);
			}
		}
	}
}
