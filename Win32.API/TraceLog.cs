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
		/// <param name="message">	message text string</param>
		public abstract void Log(string message);

		/// <summary>
		/// Writes the first characters of a message text
		/// </summary>
		/// <param name="message">	message text string</param>
		/// <param name="length">	length of message text</param>
		public unsafe abstract void Log(ushort* message, uint length);

		/// <summary>
		/// Writes a message text formatted by wsprintf
		/// </summary>
		/// <param name="format">format string for wsprintf family of functions</param>
		/// <param name="message">	message text string</param>
		public unsafe abstract void Log(ushort* format, ushort* message);

		/// <summary>
		/// Writes a null-terminated message text
		/// </summary>
		/// <param name="message">	message text string</param>
		public unsafe abstract void Log(ushort* message);

		/// <summary>
		/// wsprintf writes at most this many characters, the terminating null included.
		/// </summary>
		protected const int FormatBufferLength = 1024;
	}

  // ------------------------------------------------
  // TraceDBG: the pointer forms
  // ------------------------------------------------
	public partial class TraceDBG{
		public unsafe override void Log(ushort* message){
			NativeMethods.OutputDebugStringW(message);
		}

		public unsafe override void Log(ushort* message, uint length){
			IntPtr ip = Marshal.AllocHGlobal((int)(length + 1) * sizeof(ushort));
			ushort* text = (ushort*)ip.ToPointer();
			for(uint i = 0; i < length; i++) text[i] = message[i];
			text[length] = 0;
			NativeMethods.OutputDebugStringW(text);
			Marshal.FreeHGlobal(ip);
		}

		public unsafe override void Log(ushort* format, ushort* message){
			ushort* text = stackalloc ushort[FormatBufferLength];
			NativeMethods.wsprintfW(text, format, message);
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

		public unsafe override void Log(ushort* message){
			uint length = 0;
			while(message[length] != 0) length++;
			this.Log(message, length);
		}

		/// <summary>
		/// Writes the UTF-16 text and a line end
		/// </summary>
		public unsafe override void Log(ushort* message, uint length){
			uint written;
			ushort* lineEnd = stackalloc ushort[2];
			lineEnd[0] = '\r';
			lineEnd[1] = '\n';
			NativeMethods.WriteFile(hLogFile, message, length * sizeof(ushort), &written, null);
			NativeMethods.WriteFile(hLogFile, lineEnd, 2 * sizeof(ushort), &written, null);
		}

		public unsafe override void Log(ushort* format, ushort* message){
			ushort* text = stackalloc ushort[FormatBufferLength];
			NativeMethods.wsprintfW(text, format, message);
			this.Log(text);
		}
	}
}
