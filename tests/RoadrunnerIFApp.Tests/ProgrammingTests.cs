/*
 * Tests firmware programming through RoadrunnerIF. firmware builds a zero-filled image of the
 * expected size with only the header bytes the file checks read, and ack builds a reply frame.
 * program hooks ProgrammingMessageArrived, starts the work on the UI thread and collects messages
 * until one arrives whose status is not OK. One test scripts a reply for every request of a
 * successful run and checks progress and the final UI. The other covers the file errors that
 * programDevice returns directly, and a run that stops on a block acknowledgement with the wrong
 * index.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RoadrunnerIFApp;
using RoadrunnerInterface;
using Xunit;

namespace RoadrunnerIFApp.Tests
{
    [Collection("App")]
    public class ProgrammingTests
    {
        private AppFixture app;

        public ProgrammingTests(AppFixture fixture)
        {
            app = fixture;
        }

        /// <summary>
        /// 30244 bytes: a 24-byte info block ending 00 'C' '5' 'S', then the device byte.
        /// </summary>
        private static byte[] firmware(TargetDevice device)
        {
            // Only bytes 21 to 24 are set; the second test changes byte 22, or the device byte, to
            // trip each check.
            byte[] data = new byte[30244];
            data[21] = (byte)'C';
            data[22] = (byte)'5';
            data[23] = (byte)'S';
            data[24] = (byte)device;
            return data;
        }

        private static string ack(int type, int index, int data2)
        {
            // Reply frame of 0xC0 followed by a type, an index and one data byte; the tests pass
            // the type and index of the request being answered.
            return AppFixture.frame(AppFixture.bytes(0xC0, type, index, data2));
        }

        /// <summary>
        /// Records every programming message until the end state comes.
        /// </summary>
        private List<ProgrammingMessage> program(System.Action start)
        {
            List<ProgrammingMessage> seen = new List<ProgrammingMessage>();
            // The handler is kept in a variable so the same delegate can be removed afterwards.
            ProgrammingMessageHandler handler = msg => seen.Add(msg);
            app.ui(() => app.form.roadrunnerIf.ProgrammingMessageArrived += handler);
            app.ui(start);
            // The wait ends on the first message whose status is not OK, whether that is FINISHED
            // or an error; the 60-second limit leaves time for 68 scripted exchanges.
            app.waitFor(() => seen.Count > 0 && seen.Last().status != ProgrammingStatus.OK, 60000);
            app.ui(() => app.form.roadrunnerIf.ProgrammingMessageArrived -= handler);
            return seen;
        }

        [Fact]
        public void firmwareIsProgrammedStepByStep()
        {
            // One reply per request: an opening exchange, eight blocks, 58 pages numbered 00 to 39
            // hex, and a closing exchange. The X2 formatting must match the request bytes exactly.
            List<string> replies = new List<string>() { "FE ED 00 07 C0 10 3A 01 > " + ack(0x10, 0x3A, 0x01) };
            for (int block = 0; block < 8; block++)
                replies.Add("FE ED 00 47 C0 12 " + block.ToString("X2") + " > " + ack(0x12, block, 0));
            for (int page = 0; page < 58; page++)
                replies.Add("FE ED 00 07 C0 13 " + page.ToString("X2") + " > " + ack(0x13, page, 0));
            replies.Add("FE ED 00 07 C0 11 01 > " + ack(0x11, 1, 0));
            app.setReplies(replies.ToArray());
            string file = Path.Combine(app.dir, "firmware.bin");
            File.WriteAllBytes(file, firmware(TargetDevice.PCIF));

            List<ProgrammingMessage> seen = program(() => app.form.programFirmwareFile(file));

            // 58 page messages plus the finished message make 59. Progress is page * 100 / 58 with
            // integer division, so page 1 gives 1, page 29 gives 50 and page 58 gives 100.
            Assert.Equal(59, seen.Count);
            Assert.Equal(Enumerable.Range(1, 58).Select(page => page * 100 / 58), seen.Take(58).Select(msg => msg.progress));
            Assert.Equal(ProgrammingStatus.FINISHED, seen.Last().status);
            Assert.Equal("Programming finished", app.text(app.form, "programmingLbl"));
            Assert.Equal(100, app.ui(() => AppFixture.control<System.Windows.Forms.ProgressBar>(app.form, "programmingBar").Value));
        }

        [Fact]
        public void badFilesAndBadAcknowledgementsFail()
        {
            RoadrunnerIF roadrunnerIf = app.form.roadrunnerIf;
            // These three fail before any request is sent and return their status directly: an
            // image one byte short, a wrong header letter, and a repeater image given for a PCIF.
            Assert.Equal(ProgrammingStatus.BAD_FILE_WRONG_SIZE, roadrunnerIf.programDevice(new byte[30243], TargetDevice.PCIF));
            byte[] badHeader = firmware(TargetDevice.PCIF);
            badHeader[22] = (byte)'6';
            Assert.Equal(ProgrammingStatus.BAD_FILE_BAD_DATA, roadrunnerIf.programDevice(badHeader, TargetDevice.PCIF));
            Assert.Equal(ProgrammingStatus.BAD_FILE_WRONG_DEVICE_TYPE, roadrunnerIf.programDevice(firmware(TargetDevice.REPEATER), TargetDevice.PCIF));

            // The block acknowledgement gives index 5 for block 00, so programming stops with a
            // block error as its only message.
            app.setReplies("FE ED 00 07 C0 10 3A 02 > " + ack(0x10, 0x3A, 0x02), "FE ED 00 47 C0 12 00 > " + ack(0x12, 5, 0));
            List<ProgrammingMessage> seen = program(() => roadrunnerIf.programDevice(firmware(TargetDevice.REPEATER), TargetDevice.REPEATER));
            Assert.Equal(ProgrammingStatus.COMMUNICATION_ERROR_BLOCK_ERROR, seen.Single().status);
        }
    }
}
