using System;
using System.Runtime.InteropServices;

namespace Win32.API
{

  // ------------------------------------------------
  // Trace: the base of the trace writers
  // ------------------------------------------------
	public abstract class Trace{
		/// <summary>
		/// Writes a message string
		/// </summary>
		/// <param name="msg1">	message text string</param>
		public abstract void Log(string msg1);

		/// <summary>
		/// Writes the first characters of a message text
		/// </summary>
		/// <param name="msg1">	message text string</param>
		/// <param name="msg2">	length of message text</param>
		public unsafe abstract void Log(ushort* msg1, uint msg2);

		/// <summary>
		/// Writes a message text formatted by wsprintf
		/// </summary>
		/// <param name="msg1">format string for wsprintf family of functions</param>
		/// <param name="msg2">	message text string</param>
		public unsafe abstract void Log(ushort* msg1, ushort* msg2);

		/// <summary>
		/// Writes a null-terminated message text
		/// </summary>
		/// <param name="msg1">	message text string</param>
		public unsafe abstract void Log(ushort* msg1);

		/// <summary>
		/// wsprintf writes at most this many characters, the terminating null included.
		/// </summary>
		protected const int FormatBufferLength = 1024;
	}

  // ------------------------------------------------
  // TraceDBG: the pointer forms
  // ------------------------------------------------
	public partial class TraceDBG{
		public unsafe override void Log(ushort* msg1){
			NativeMethods.OutputDebugStringW(msg1);
		}

		public unsafe override void Log(ushort* msg1, uint msg2){
			IntPtr ip = Marshal.AllocHGlobal((int)(msg2 + 1) * sizeof(ushort));
			ushort* text = (ushort*)ip.ToPointer();
			for(uint i = 0; i < msg2; i++) text[i] = msg1[i];
			text[msg2] = 0;
			NativeMethods.OutputDebugStringW(text);
			Marshal.FreeHGlobal(ip);
		}

		public unsafe override void Log(ushort* msg1, ushort* msg2){
			ushort* text = stackalloc ushort[FormatBufferLength];
			NativeMethods.wsprintfW(text, msg1, msg2);
			NativeMethods.OutputDebugStringW(text);
		}
	}

  // ------------------------------------------------
  // TraceFile: the log file and the pointer forms
  // ------------------------------------------------
	public partial class TraceFile{
		private const uint FILE_APPEND_DATA = 0x4;
		private const uint FILE_SHARE_READ = 0x1;
		private const uint OPEN_ALWAYS = 4;
		private const uint FILE_ATTRIBUTE_NORMAL = 0x80;

		/// <summary>
		/// Opens the log file, creating it if needed; each message is appended to it
		/// </summary>
		/// <param name="path">	path of the log file</param>
		public TraceFile(string path){
			unsafe{
				hLogFile = NativeMethods.CreateFileW(path, FILE_APPEND_DATA, FILE_SHARE_READ, null, OPEN_ALWAYS, FILE_ATTRIBUTE_NORMAL, null);
			}
		}

		~TraceFile(){
			unsafe{
				NativeMethods.CloseHandle(hLogFile);
			}
		}

		public unsafe override void Log(ushort* msg1){
			uint length = 0;
			while(msg1[length] != 0) length++;
			this.Log(msg1, length);
		}

		/// <summary>
		/// Writes the UTF-16 text and a line end
		/// </summary>
		public unsafe override void Log(ushort* msg1, uint msg2){
			uint written;
			ushort* lineEnd = stackalloc ushort[2];
			lineEnd[0] = '\r';
			lineEnd[1] = '\n';
			NativeMethods.WriteFile(hLogFile, msg1, msg2 * sizeof(ushort), &written, null);
			NativeMethods.WriteFile(hLogFile, lineEnd, 2 * sizeof(ushort), &written, null);
		}

		public unsafe override void Log(ushort* msg1, ushort* msg2){
			ushort* text = stackalloc ushort[FormatBufferLength];
			NativeMethods.wsprintfW(text, msg1, msg2);
			this.Log(text);
		}
	}
}
