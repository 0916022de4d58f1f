// A form with a notification-area icon that pops a balloon, with each step traced to the debugger
// output and to a log file, and the workstation's facts printed.
namespace Win32Example
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using Win32.API;

    static class Program
    {
        /// <summary>
        /// Windows Forms needs the main thread to run in a single-threaded apartment.
        /// </summary>
        [STAThread]
        static unsafe void Main()
        {
            string logPath = Path.Combine(Path.GetTempPath(), "Win32Example.log");
            // File.Delete does nothing when the file is missing, so each run starts the log
            // afresh.
            File.Delete(logPath);
            TraceDBG debugger = new TraceDBG();
            TraceFile log = new TraceFile(logPath);

            Form form = new Form();
            form.Text = "Win32 example";
            form.Show();
            debugger.Log("form shown\n");
            log.Log("form shown");

            // Choosing Exit in the icon's menu closes the form.
            ContextMenu menu = new ContextMenu(new[] { new MenuItem("Exit", (s, e) => form.Close()) });
            TrayBalloon tray = new TrayBalloon(form, SystemIcons.Application, menu);
            tray.Tooltip = "Win32 example";
            tray.Show();
            // The fixed statement pins the string so its characters stay put while the calls read
            // them; a char is 16 bits wide, hence the ushort pointer.
            fixed (char* step = "tray icon shown\n")
            {
                debugger.Log((ushort*)step);
                log.Log((ushort*)step, 15);
            }

            tray.Title = "Hello";
            tray.Text = "The balloon of the example";
            tray.Pop(TrayBalloon.BalloonType.BalloonInfo, 5000);
            // The title is pinned together with both format strings, so all three pointers stay
            // valid across both calls.
            fixed (char* line = "balloon popped: %s\n", format = "balloon popped: %s", title = tray.Title)
            {
                debugger.Log((ushort*)line, (ushort*)title);
                log.Log((ushort*)format, (ushort*)title);
            }

            tray.Icon = SystemIcons.Information;
            fixed (char* step = "icon changed\nand more")
            {
                debugger.Log((ushort*)step, 13);
                log.Log((ushort*)step);
            }

            tray.Hide();
            debugger.Log("tray icon hidden, visible: " + tray.Visible + "\n");
            log.Log("tray icon hidden");
            // Pending window messages are handled before the form closes.
            Application.DoEvents();
            form.Close();

            Workstation workstation = new Workstation();
            Workstation.OSVersionInfo os = workstation.OSVersion;
            Console.WriteLine("operating system: " + os.type + " " + os.cls + " " + os.major + "." + os.minor + "." + os.build);
            Console.WriteLine("remote: " + workstation.Remote + ", locked: " + workstation.Locked + ", screen saver running: " + workstation.ScreenSaverRunning);

            // This keeps the log object reachable up to here, so the collector cannot reclaim it
            // before its file is read back.
            GC.KeepAlive(log);
            Console.WriteLine("log file " + logPath + ":");
            // FileShare.ReadWrite lets the file open even while another handle still has it open
            // for writing, and the reader decodes it as UTF-16.
            using (FileStream stream = new FileStream(logPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (StreamReader reader = new StreamReader(stream, Encoding.Unicode))
                Console.Write(reader.ReadToEnd());
        }
    }
}
