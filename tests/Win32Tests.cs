/*
 * Tests for the Win32 wrapper types run against the environment variables in Settings, since the
 * Workstation values follow them, and against what TraceDBG and TrayBalloon write to standard
 * error. StandardError points file descriptor 2 at a temporary file around an action and returns
 * the captured text. TraceFile is checked through the file it writes. TrayBalloon events are
 * driven by posting its callback message to the owning form. Each test sets its variables, and
 * Dispose clears them all afterwards.
 */
namespace Tests
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Windows.Forms;
    using Win32.API;
    using Xunit;

    /// <summary>
    /// Declared unsafe because the trace tests pin strings with fixed and pass them on as ushort
    /// pointers.
    /// </summary>
    public unsafe class Win32Tests : IDisposable
    {
        /// <summary>
        /// Every variable any test sets; a name missing here would stay set after the test and leak
        /// into later tests.
        /// </summary>
        static readonly string[] Settings = { "WIN32_VERSION", "WIN32_PLATFORM", "WIN32_PRODUCT_TYPE", "WIN32_SUITE_MASK", "WIN32_SESSION_PROTOCOL", "WIN32_LOCKED", "WIN32_SCREENSAVER" };

        /// <summary>
        /// xUnit builds a new instance for each test and disposes it afterwards, so every test
        /// starts with none of these variables set.
        /// </summary>
        public void Dispose()
        {
            // Passing null deletes the variable rather than setting it to an empty string.
            foreach (string name in Settings) Environment.SetEnvironmentVariable(name, null);
        }

        /// <summary>
        /// POSIX descriptor calls from libc, used to redirect the process's own standard error
        /// (descriptor 2) rather than Console.Error.
        /// </summary>
        [DllImport("libc")] static extern int dup(int fd);
        [DllImport("libc")] static extern int dup2(int fd, int fd2);
        [DllImport("libc")] static extern int close(int fd);

        /// <summary>
        /// What the stand-ins write to standard error while the action runs.
        /// </summary>
        static string StandardError(Action action)
        {
            string path = Path.GetTempFileName();
            using (FileStream file = new FileStream(path, FileMode.Create))
            {
                // Keeps a duplicate of the real descriptor 2 so it can be restored afterwards.
                int saved = dup(2);
                // Makes descriptor 2 refer to the temporary file, so native writes to standard
                // error land there while the action runs.
                dup2(file.SafeFileHandle.DangerousGetHandle().ToInt32(), 2);
                // The finally block restores descriptor 2 even if the action throws, and closes
                // the duplicate so it is not leaked.
                try { action(); }
                finally { dup2(saved, 2); close(saved); }
            }
            // The file is only read after the using block has closed the stream.
            string text = File.ReadAllText(path);
            File.Delete(path);
            return text;
        }

        [Fact]
        public void TraceDbgWritesEachFormToTheDebuggerOutput()
        {
            // TraceDBG adds no separator or newline, so each logged piece ends with a pipe to show
            // where one call's output stops and the next begins.
            TraceDBG trace = new TraceDBG();
            string output = StandardError(() =>
            {
                trace.Log("plain|");
                fixed (char* text = "pointer|", format = "<%s>|", argument = "formatted")
                {
                    // The three pointer overloads: the whole string, only the first 3 characters
                    // ("poi"), and a printf-style format with one string argument
                    // ("<formatted>|").
                    trace.Log((ushort*)text);
                    trace.Log((ushort*)text, 3);
                    trace.Log((ushort*)format, (ushort*)argument);
                }
            });
            Assert.Equal("plain|pointer|poi<formatted>|", output);
        }

        [Fact]
        public void TraceFileAppendsEachFormAsALine()
        {
            // GetTempFileName creates the file empty, so the first instance's line is the only
            // text before the second instance starts.
            string path = Path.GetTempFileName();
            new TraceFile(path).Log("first");
            // A second TraceFile on the same path must append, not truncate, or "first" would be
            // lost.
            TraceFile trace = new TraceFile(path);
            fixed (char* text = "second", format = "%s: 100%%")
            {
                // Logs only 3 characters, "sec". The format call then writes "second: 100%",
                // because %s takes the text and %% becomes a single percent sign.
                trace.Log((ushort*)text, 3);
                trace.Log((ushort*)format, (ushort*)text);
            }
            // FileShare.ReadWrite lets the file be read while the trace may still hold it open;
            // the text is UTF-16 with CRLF line ends.
            using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                Assert.Equal("first\r\nsec\r\nsecond: 100%\r\n", new StreamReader(stream, Encoding.Unicode).ReadToEnd());
            // Keeps trace alive until after the read, so it is not collected while the file is
            // still being checked.
            GC.KeepAlive(trace);
        }

        [Fact]
        public void TrayBalloonShowsPopsChangesAndHidesItsIcon()
        {
            using (Form form = new Form())
            {
                TrayBalloon tray = new TrayBalloon(form, SystemIcons.Application, null);
                tray.Tooltip = "tip";
                tray.Title = "title";
                tray.Text = "text";
                string calls = StandardError(() =>
                {
                    tray.Show();
                    tray.Pop(TrayBalloon.BalloonType.BalloonWarning, 3000);
                    tray.Icon = SystemIcons.Information;
                    tray.Hide();
                });
                // Show adds the icon; Pop sends a modify carrying the balloon, with BalloonWarning
                // written as type=2; changing Icon while shown sends a plain modify; Hide deletes.
                Assert.Equal("Shell_NotifyIconW add tip=\"tip\"\n"
                    + "Shell_NotifyIconW modify tip=\"tip\" balloon title=\"title\" text=\"text\" type=2 timeout=3000\n"
                    + "Shell_NotifyIconW modify tip=\"tip\"\n"
                    + "Shell_NotifyIconW delete tip=\"tip\"\n", calls);
            }
        }

        [Fact]
        public void WorkstationReportsTheSystem()
        {
            // With none of the variables set, Workstation reports version 5.1.2600 as OS_XP, class
            // OS_CLS_PRO, and a session that is not remote, locked or showing a screensaver.
            Workstation workstation = new Workstation();
            Assert.Equal(Workstation.OSVersionType.OS_XP, workstation.OSVersion.type);
            Assert.Equal(Workstation.OSVersionClass.OS_CLS_PRO, workstation.OSVersion.cls);
            Assert.Equal(new[] { 5, 1, 2600 }, new[] { workstation.OSVersion.major, workstation.OSVersion.minor, workstation.OSVersion.build });
            Assert.False(workstation.Remote);
            Assert.False(workstation.Locked);
            Assert.False(workstation.ScreenSaverRunning);
        }

        [Theory]
        [InlineData(0, "3.10.0", 1, 0, Workstation.OSVersionType.OS_WIN3X, Workstation.OSVersionClass.OS_CLS_UNKNOWN)]
        [InlineData(1, "4.10.1998", 1, 0, Workstation.OSVersionType.OS_WIN98, Workstation.OSVersionClass.OS_CLS_UNKNOWN)]
        [InlineData(2, "4.0.1381", 1, 0, Workstation.OSVersionType.OS_NT, Workstation.OSVersionClass.OS_CLS_WORKSTATION)]
        [InlineData(2, "5.1.2600", 1, 0x200, Workstation.OSVersionType.OS_XP, Workstation.OSVersionClass.OS_CLS_HOME)]
        [InlineData(2, "6.0.6000", 1, 0, Workstation.OSVersionType.OS_LH, Workstation.OSVersionClass.OS_CLS_PRO)]
        [InlineData(2, "5.2.3790", 3, 0x82, Workstation.OSVersionType.OS_2003, Workstation.OSVersionClass.OS_CLS_DATACENTER)]
        [InlineData(2, "5.0.2195", 3, 0x2, Workstation.OSVersionType.OS_2000, Workstation.OSVersionClass.OS_CLS_ADVANCED)]
        [InlineData(2, "5.2.3790", 2, 0x2, Workstation.OSVersionType.OS_2003, Workstation.OSVersionClass.OS_CLS_ENTERPRISE)]
        [InlineData(2, "5.2.3790", 3, 0x400, Workstation.OSVersionType.OS_2003, Workstation.OSVersionClass.OS_CLS_WEBEDITION)]
        [InlineData(2, "5.2.3790", 3, 0, Workstation.OSVersionType.OS_2003, Workstation.OSVersionClass.OS_CLS_STANDARD)]
        [InlineData(2, "5.0.2195", 3, 0, Workstation.OSVersionType.OS_2000, Workstation.OSVersionClass.OS_CLS_SERVER)]
        public void OsTypeAndClassFollowPlatformVersionProductAndSuite(int platform, string version, int productType, int suiteMask, Workstation.OSVersionType type, Workstation.OSVersionClass cls)
        {
            // For example, platform 2, version 5.2.3790, product type 3 and suite mask 0 give
            // OS_2003 with OS_CLS_STANDARD. The same row with mask 0x400 gives OS_CLS_WEBEDITION
            // instead.
            Environment.SetEnvironmentVariable("WIN32_PLATFORM", platform.ToString());
            Environment.SetEnvironmentVariable("WIN32_VERSION", version);
            Environment.SetEnvironmentVariable("WIN32_PRODUCT_TYPE", productType.ToString());
            Environment.SetEnvironmentVariable("WIN32_SUITE_MASK", suiteMask.ToString());
            Workstation.OSVersionInfo os = new Workstation().OSVersion;
            Assert.Equal(type, os.type);
            Assert.Equal(cls, os.cls);
        }

        [Theory]
        [InlineData(0, false)]
        [InlineData(1, false)]
        [InlineData(2, true)]
        public void OnlyRdpSessionsAreRemote(int protocol, bool remote)
        {
            Workstation workstation = new Workstation();
            // The variable is set after the Workstation is built, so Remote must be read when the
            // property is accessed, not captured by the constructor.
            Environment.SetEnvironmentVariable("WIN32_SESSION_PROTOCOL", protocol.ToString());
            Assert.Equal(remote, workstation.Remote);
        }

        [Fact]
        public void LockDataReadsFalseWhenTheStateCannotBeRead()
        {
            Workstation workstation = new Workstation();
            // Also set after construction; both properties read the state on each access.
            Environment.SetEnvironmentVariable("WIN32_LOCKED", "1");
            Environment.SetEnvironmentVariable("WIN32_SCREENSAVER", "1");
            Assert.True(workstation.Locked);
            Assert.True(workstation.ScreenSaverRunning);
            // A screensaver value of -1 makes both properties false, even though WIN32_LOCKED is
            // still 1.
            Environment.SetEnvironmentVariable("WIN32_SCREENSAVER", "-1");
            Assert.False(workstation.Locked);
            Assert.False(workstation.ScreenSaverRunning);
        }

        [Fact]
        public void VisibleShowsAndHidesOnlyOnAChange()
        {
            using (Form form = new Form())
            {
                // Built with only the form, so the tooltip is empty.
                TrayBalloon tray = new TrayBalloon(form);
                string calls = StandardError(() =>
                {
                    // Repeated sets to the same value produce no call, and an Icon change while
                    // hidden sends nothing, so only one add and one delete appear.
                    tray.Visible = true;
                    tray.Visible = true;
                    Assert.True(tray.Visible);
                    tray.Visible = false;
                    tray.Visible = false;
                    tray.Icon = SystemIcons.Information;
                });
                Assert.False(tray.Visible);
                Assert.Equal("Shell_NotifyIconW add tip=\"\"\nShell_NotifyIconW delete tip=\"\"\n", calls);
            }
        }

        [Theory]
        [InlineData(0x0202, "TrayLeftClick")]
        [InlineData(0x0205, "TrayRightClick")]
        [InlineData(0x0203, "TrayLeftDblClick")]
        [InlineData(0x0206, "TrayRightDblClick")]
        [InlineData(0x0405, "BalloonClick")]
        [InlineData(0x0404, "BalloonClose")]
        [InlineData(0x0402, "BalloonPop")]
        [InlineData(0x0200, null)]
        public void EachTrayNotificationRaisesItsEvent(int notification, string expected)
        {
            using (Form form = new Form())
            {
                TrayBalloon tray = new TrayBalloon(form);
                var raised = new List<string>();
                // Subscribes one handler to every public event, recording the event's name, so the
                // test can check that exactly one event, or none, fires.
                foreach (EventInfo e in typeof(TrayBalloon).GetEvents())
                {
                    string name = e.Name;
                    e.AddEventHandler(tray, new EventHandler((sender, args) => raised.Add(name)));
                }

                // As the shell does: the callback message, the icon's ID in wParam, the notification in lParam.
                int message = (int)typeof(TrayBalloon).GetField("msg", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tray);
                // XplatUI and Msg are internal to the Windows Forms assembly, so both the types
                // and PostMessage are reached by reflection.
                Type xplatUI = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUI");
                Type msgType = typeof(Form).Assembly.GetType("System.Windows.Forms.Msg");
                xplatUI.GetMethod("PostMessage", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static, null, new[] { typeof(IntPtr), msgType, typeof(IntPtr), typeof(IntPtr) }, null)
                    .Invoke(null, new object[] { form.Handle, Enum.ToObject(msgType, message), IntPtr.Zero, new IntPtr(notification) });
                // Pumps the queue so the form's window dispatches the posted message to the tray
                // before the assertion.
                Application.DoEvents();

                // Notification 0x0200 has no event mapped and must raise nothing.
                Assert.Equal(expected == null ? new string[0] : new[] { expected }, raised);
            }
        }
    }
}
