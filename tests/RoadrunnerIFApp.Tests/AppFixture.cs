using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using RoadrunnerIFApp;
using RoadrunnerInterface;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RoadrunnerIFApp.Tests
{
    /// <summary>
    /// RoadrunnerIF's read worker and mutex are static, so the whole run shares one MainForm on a
    /// UI thread of its own. It reaches the stand-in PCIF through a replies file the tests write.
    /// </summary>
    public class AppFixture
    {
        public const string pingLine = "FE ED 00 06 00 00 00 > ";
        public MainForm form;
        public string dir;
        public int uiThreadId;
        private string repliesFile;

        public AppFixture()
        {
            dir = Path.Combine(Path.GetTempPath(), "roadrunner-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.CurrentDirectory = dir;
            repliesFile = Path.Combine(dir, "replies.txt");
            Environment.SetEnvironmentVariable("FTDI_STUB_DEVICE", "PCIF");
            Environment.SetEnvironmentVariable("FTDI_STUB_REPLIES", repliesFile);
            string status = frame(bytes(0xFF, 0x05, "1.2.3"));
            File.WriteAllLines(repliesFile, new[] { " > " + status, pingLine + status });

            // Controls then throw when a thread other than their own changes them.
            Control.CheckForIllegalCrossThreadCalls = true;
            ManualResetEvent shown = new ManualResetEvent(false);
            Thread ui = new Thread(() =>
            {
                uiThreadId = Thread.CurrentThread.ManagedThreadId;
                form = new MainForm();
                form.Shown += (sender, e) => shown.Set();
                Application.Run(form);
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            Assert.True(shown.WaitOne(30000));
        }

        /// <summary>
        /// The ping line answers with the PCIF status; the given lines follow it. The file is
        /// replaced whole, since the stand-in may read it at any time.
        /// </summary>
        public void setReplies(params string[] lines)
        {
            File.WriteAllLines(repliesFile + ".new", new[] { pingLine + frame(bytes(0xFF, 0x05, "1.2.3")) }.Concat(lines));
            File.Replace(repliesFile + ".new", repliesFile, null);
        }

        public void send(params byte[] message)
        {
            form.roadrunnerIf.sendMessage(message, message.Length);
        }

        public T ui<T>(Func<T> func)
        {
            return (T)form.Invoke(func);
        }

        public void ui(Action action)
        {
            form.Invoke(action);
        }

        public void waitFor(Func<bool> condition, int milliseconds = 10000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!ui(condition))
            {
                Assert.True(DateTime.Now < end, "timed out");
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Clicks a menu item of the main window without waiting, since it may open a modal
        /// dialog, and returns that dialog once it is open.
        /// </summary>
        public T openDialog<T>(string menuItem) where T : Form
        {
            form.BeginInvoke(new Action(() => form.MainMenuStrip.Items.Find(menuItem, false)[0].PerformClick()));
            return openForm<T>();
        }

        public T openForm<T>() where T : Form
        {
            waitFor(() => Application.OpenForms.OfType<T>().Any());
            return ui(() => Application.OpenForms.OfType<T>().First());
        }

        public static T control<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        public string text(Control parent, string name)
        {
            return ui(() => control<Control>(parent, name).Text);
        }

        public static string logs(params string[] parts)
        {
            return Path.Combine(new[] { Settings.logFileDirectory }.Concat(parts).ToArray());
        }

        public static string frame(byte[] body)
        {
            List<byte> message = new List<byte>() { 0xFE, 0xED, (byte)((body.Length + 3) >> 8), (byte)(body.Length + 3) };
            message.AddRange(body);
            RoadrunnerIF.CalcChecksumAndCheckForFE(message);
            return String.Join(" ", message.Select(b => b.ToString("X2")));
        }

        /// <summary>
        /// Flattens numbers, byte arrays and ASCII strings into one body.
        /// </summary>
        public static byte[] bytes(params object[] parts)
        {
            List<byte> body = new List<byte>();
            foreach (object part in parts)
            {
                if (part is byte[])
                    body.AddRange((byte[])part);
                else if (part is string)
                    body.AddRange(((string)part).Select(c => (byte)c));
                else
                    body.Add(Convert.ToByte(part));
            }
            return body.ToArray();
        }

        /// <summary>
        /// A time in milliseconds as the devices send it, in tenths of a millisecond.
        /// </summary>
        public static byte[] time(uint milliseconds)
        {
            uint raw = milliseconds * 10;
            return new byte[] { (byte)(raw >> 24), (byte)(raw >> 16), (byte)(raw >> 8), (byte)raw };
        }

        /// <summary>
        /// A timer or starter frame: sender at body offset 2, state at 3, type at 4.
        /// </summary>
        public static string timerFrame(int sender, SystemState state, MessageType type, params object[] rest)
        {
            return frame(bytes(0, 0, sender, state, type, bytes(rest)));
        }

        public static void useEventNames()
        {
            EventSets.clearEventSets();
            EventSets.addEventSet(new EventSet("Meet"));
            EventSets.setCurrentEventSetIndex(0);
            EventSets.setEventName(3, "100m");
            EventSets.setEventName(4, "Relay");
        }
    }

    [CollectionDefinition("App")]
    public class AppCollection : ICollectionFixture<AppFixture>
    {
    }
}
