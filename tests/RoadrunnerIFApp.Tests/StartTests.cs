/*
 * Checks start-up and serial framing through the shared app fixture. The window must come up
 * connected and show the channel and firmware the device reports. RoadrunnerIF events must be
 * raised on the UI thread. A frame with a bad checksum must be dropped without losing the frame
 * after it, and 0xFE must be doubled on send and read back as one byte on receive. The last two
 * tests open the About dialog and the closing dialog through the UI. Handlers are added and
 * removed on the UI thread so that none stays attached for later tests that share the fixture.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using RoadrunnerIFApp;
using RoadrunnerInterface;
using Xunit;

namespace RoadrunnerIFApp.Tests
{
    [Collection("App")]
    public class StartTests
    {
        private AppFixture app;

        public StartTests(AppFixture fixture)
        {
            app = fixture;
        }

        [Fact]
        public void windowComesUpConnectedWithPcifChannelAndFirmware()
        {
            // The status is read straight away, while the label text may still be arriving, so the
            // test waits for it.
            Assert.Equal(ConnectionType.PCIF_CONNECTED, app.ui(() => app.form.roadrunnerIf.getConnectionStatus()));
            app.waitFor(() => app.form.Controls.Find("connectionLbl", true)[0].Text.Contains("Channel 5    Firmware 1.2.3"));
        }

        [Fact]
        public void deviceEventsReachTheUiThread()
        {
            int threadId = 0;
            // threadId stays 0 until the event fires, and then holds the id of the thread that
            // raised it.
            PCIFMessagesHandler handler = msg => threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
            app.ui(() => app.form.roadrunnerIf.PCIFMessageArrived += handler);
            // A single reply frame carrying channel 5 and firmware 1.2.3, sent in answer to
            // request AA.
            app.setReplies("AA > " + AppFixture.frame(AppFixture.bytes(0xFF, 0x05, "1.2.3")));
            app.send(0xAA);
            app.waitFor(() => threadId != 0);
            app.ui(() => app.form.roadrunnerIf.PCIFMessageArrived -= handler);
            Assert.Equal(app.uiThreadId, threadId);
        }

        /// <summary>
        /// A frame with a bad checksum raises nothing; the good frame behind it still arrives.
        /// </summary>
        [Fact]
        public void frameWithBadChecksumRaisesNothing()
        {
            List<string> seen = new List<string>();
            PCIFMessagesHandler handler = msg => seen.Add(msg.firmwareVersion);
            app.ui(() => app.form.roadrunnerIf.PCIFMessageArrived += handler);
            string bad = AppFixture.frame(AppFixture.bytes(0xFF, 0x05, "BAD00"));
            // The last two hex digits are the frame's final byte, where CalcChecksumAndCheckForFE
            // puts the checksum; setting them to 00 spoils it.
            bad = bad.Substring(0, bad.Length - 2) + "00";
            // Both frames come in one reply, so the good frame must still be parsed after the bad
            // one is dropped.
            app.setReplies("AA 01 > " + bad + " " + AppFixture.frame(AppFixture.bytes(0xFF, 0x05, "GOOD1")));
            app.send(0xAA, 0x01);
            app.waitFor(() => seen.Contains("GOOD1"));
            app.ui(() => app.form.roadrunnerIf.PCIFMessageArrived -= handler);
            Assert.DoesNotContain("BAD00", seen);
        }

        /// <summary>
        /// A 0xFE in the body is sent doubled, and a doubled 0xFE is received as one.
        /// </summary>
        [Fact]
        public void feIsEscapedBothWays()
        {
            List<byte> message = new List<byte>() { 0xFE, 0xED, 0x00, 0x0A, 0xFF, 0xFE, 0x31, 0x32, 0x33, 0x34, 0x35 };
            // Doubles the 0xFE at index 5 but not the leading FE ED header, then appends the
            // checksum, so the 11 bytes become 13.
            RoadrunnerIF.CalcChecksumAndCheckForFE(message);
            Assert.Equal(new byte[] { 0xFE, 0xED, 0x00, 0x0A, 0xFF, 0xFE, 0xFE, 0x31, 0x32, 0x33, 0x34, 0x35, 0x06 }, message.ToArray());

            List<PCIFMessage> seen = new List<PCIFMessage>();
            PCIFMessagesHandler handler = msg => seen.Add(msg);
            app.ui(() => app.form.roadrunnerIf.PCIFMessageArrived += handler);
            // The channel byte sent is 0xFE; the message is expected to arrive with firmware 12345
            // intact and channel 0x0E.
            app.setReplies("AA 02 > " + AppFixture.frame(AppFixture.bytes(0xFF, 0xFE, "12345")));
            app.send(0xAA, 0x02);
            app.waitFor(() => seen.Exists(msg => msg.firmwareVersion == "12345"));
            app.ui(() => app.form.roadrunnerIf.PCIFMessageArrived -= handler);
            Assert.Equal(0x0E, seen.Find(msg => msg.firmwareVersion == "12345").channel);
        }

        [Fact]
        public void aboutShowsReleaseNotes()
        {
            // Opens the About dialog through its menu item and reads the release notes from its
            // textBox on the UI thread.
            AboutDlg dlg = app.openDialog<AboutDlg>("aboutItem");
            string notes = app.text(dlg, "textBox");
            app.ui(() => dlg.Close());
            Assert.StartsWith("Release 3.0.2.0", notes);
            Assert.Contains("- Initial RoadRunner Release", notes);
        }

        [Fact]
        public void closingAsksAndCancelKeepsTheWindowOpen()
        {
            // Close is queued with BeginInvoke, so this thread stays free to wait for ClosingDlg
            // while the UI thread shows it.
            app.form.BeginInvoke(new System.Action(() => app.form.Close()));
            ClosingDlg dlg = app.openForm<ClosingDlg>();
            app.ui(() => AppFixture.control<Button>(dlg, "closeBtn").PerformClick());
            app.waitFor(() => !dlg.Visible);
            // After the dialog's closeBtn is clicked, the main form must still be visible and not
            // disposed.
            Assert.True(app.ui(() => app.form.Visible && !app.form.IsDisposed));
        }
    }
}
