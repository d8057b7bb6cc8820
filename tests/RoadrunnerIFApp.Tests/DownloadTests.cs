/*
 * Drives the download dialog against scripted device replies and checks what reaches the race list
 * and the log files. The later tests check place calculation, group finish placing and time
 * formatting directly. All tests share the one application fixture, so event names and replies set
 * here stay for later tests. laneRace and groupPiece build lane and group race frames for event 3.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RoadrunnerIFApp;
using RoadrunnerInterface;
using Xunit;

namespace RoadrunnerIFApp.Tests
{
    [Collection("App")]
    public class DownloadTests
    {
        private AppFixture app;

        public DownloadTests(AppFixture fixture)
        {
            app = fixture;
        }

        private static string laneRace(int race, int heat, params object[] times)
        {
            // Event byte 3 is followed by the heat number, then by the times, four bytes each in
            // tenths of a millisecond.
            return AppFixture.timerFrame(30, 0, MessageType.LANE_TIMER_RACE_TIMES, 0x50, race, 3, heat, AppFixture.bytes(times));
        }

        private static string groupPiece(int total, int first, params object[] times)
        {
            // Each piece carries the race's total place count and its first place as two-byte
            // values with a zero high byte, followed by that piece's times. Pieces with total 3
            // starting at 1 and at 3 make one three-place race.
            return AppFixture.timerFrame(31, 0, MessageType.GROUP_TIMER_RACE_TIMES, 0x50, 1, 3, 1, 0, total, 0, first, AppFixture.bytes(times));
        }

        /// <summary>
        /// Lane timer 30 (lane 10) holds two heats of event 3; group timer 2 sends its race in two
        /// pieces. Every heat is logged in four forms and lands in the race list.
        /// </summary>
        [Fact]
        public void downloadLogsEveryStoredRace()
        {
            AppFixture.useEventNames();
            // Each line answers a written request that begins with its left side. First come
            // status requests for timers 30 (0x1E) and 31 (0x1F), then race requests naming the
            // timer and race number. Timer 31's one race comes back as two frames in a single
            // reply.
            app.setReplies(
                "FE ED 00 06 03 82 1E > " + AppFixture.timerFrame(30, 0, MessageType.TIMER_STATUS, 0x50, 2),
                "FE ED 00 06 03 82 1F > " + AppFixture.timerFrame(31, 0, MessageType.TIMER_STATUS, 0x50, 1),
                "FE ED 00 07 03 83 1E 01 > " + laneRace(1, 1, AppFixture.time(12345), AppFixture.time(25678)),
                "FE ED 00 07 03 83 1E 02 > " + laneRace(2, 2, AppFixture.time(13000)),
                "FE ED 00 07 03 83 1F 01 > " + groupPiece(3, 1, AppFixture.time(30000), AppFixture.time(31000)) + " " +
                    groupPiece(3, 3, AppFixture.time(32500)));

            DownloadTimersDlg dlg = app.openDialog<DownloadTimersDlg>("downloadTimesItem");
            // Timers with no reply line are still asked, with retries, so this wait allows 60
            // seconds instead of the default 10.
            app.waitFor(() => dlg.Controls.Find("captionLbl", true)[0].Text == "Finished", 60000);
            app.ui(() => dlg.Close());

            List<HeatNumber> heats = Globals.raceList.getHeats(3);
            HeatNumber heat1 = heats.Find(heat => heat.heatNumber == 1);
            // Times are sent in tenths of a millisecond: time(12345) sends 123450, yet the list
            // holds 12345.
            Assert.Equal(new uint[] { 12345, 25678 }, heat1.laneList.getLaneInfo(10).splitTimes);
            Assert.Equal(new uint[] { 13000 }, heats.Find(heat => heat.heatNumber == 2).laneList.getLaneInfo(10).splitTimes);
            // Slot 1 is timer 31's group, and the times from both pieces are joined in place
            // order.
            Assert.Equal(new uint[] { 30000, 31000, 32500 }, heat1.groupList.groupTimes[1].places.Select(gfi => gfi.finalTime));

            string xml = File.ReadAllText(Directory.GetFiles(AppFixture.logs("XML"), "Event_3_Heat_1_*.xml").Single());
            Assert.Contains("<Event number=\"3\" name=\"100m\">", xml);
            Assert.Contains("<Lane number=\"10\" place=\"1\">", xml);
            Assert.Contains("<Split number=\"2\">25.678</Split>", xml);
            Assert.Contains("<Place number=\"3\">32.500</Place>", xml);

            string[] lif = File.ReadAllLines(Directory.GetFiles(AppFixture.logs("LIF"), "Event_3_Heat_1_*_L.lif").Single());
            Assert.StartsWith("3,1,1,100m,", lif[0]);
            // Each split is followed by its lap in brackets: 25.678 minus 12.345 gives 13.333, and
            // the first split's lap equals the split itself.
            Assert.Equal("1,,10,,,,25.678,,,,\"12.345 (12.345),25.678 (13.333)\",,,,", lif[1]);

            Assert.Contains("10,12.345,25.678", File.ReadAllText(Directory.GetFiles(AppFixture.logs("CSV"), "Event_3_Heat_1_*_L.csv").Single()));
            Assert.Contains("3,,32.500,,", File.ReadAllText(Directory.GetFiles(AppFixture.logs("CSV"), "Event_3_Heat_1_*_G.csv").Single()));

            string text = File.ReadAllText(AppFixture.logs("Roadrunner_Log.txt"));
            Assert.Contains("Event 3  100m" + System.Environment.NewLine + "Heat 2", text);
            Assert.Contains("13.000", text);
        }

        /// <summary>
        /// Group timer 1 answers only after a retry. Each status retry asks once, and the next
        /// timer, which never answers, is still asked the first time and 10 times more.
        /// </summary>
        [Fact]
        public void everyTimerGetsTenStatusRetries()
        {
            TextWriter stdout = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            // Counts captured console lines that read exactly "Request " plus the timer number, so
            // a line for timer 10 is not counted as one for timer 1.
            Func<int, int> requests = timer => { lock (Console.Out) return output.ToString().Split('\n').Count(line => line.Trim() == "Request " + timer); };
            // With only the ping line left in the replies, no timer answers, so timer 0 is asked
            // again until it has been seen more than once.
            app.setReplies();

            DownloadTimersDlg dlg = app.openDialog<DownloadTimersDlg>("downloadTimesItem");
            app.waitFor(() => requests(0) > 1);
            app.setReplies("FE ED 00 06 03 82 00 > " + AppFixture.timerFrame(0, 0, MessageType.TIMER_STATUS, 0x50, 0));
            app.waitFor(() => dlg.Controls.Find("statusLbl", true)[0].Text == "Timer 2A");
            app.ui(() => dlg.Close());
            // Standard output is restored before asserting, so a failed assertion does not leave
            // the capture in place for later tests.
            Console.SetOut(stdout);

            // Eleven is the first request plus 10 retries for timer 1, which has no reply line.
            Assert.Equal(11, requests(1));
        }

        [Fact]
        public void lanePlacesShareDeadHeatsAndSkipTheNext()
        {
            LaneList laneList = new LaneList();
            laneList.addSplitTime(1, 10000);
            laneList.addSplitTime(2, 5000);
            laneList.addSplitTime(2, 12000);
            laneList.addSplitTime(3, 12000);
            laneList.addSplitTime(4, 15000);
            // Lane 1 at 10000 is first. Lanes 2 and 3 tie at 12000 and share place 2, with lane 2
            // placed by its last split, not 5000. Lane 4 at 15000 therefore takes place 4, and
            // lane 5, with no splits, gets 0.
            laneList.calculatePlaces();
            Assert.Equal(new[] { 1, 2, 2, 4, 0 }, Enumerable.Range(1, 5).Select(lane => laneList.getPlace(lane)));
            // The list holds ten lanes numbered 1 to 10, even though only four received times.
            Assert.Equal(Enumerable.Range(1, 10), laneList.lanes.Select(lane => lane.laneNumber));
        }

        [Fact]
        public void groupFinishTimesArePlacedInOrder()
        {
            GroupList groupList = new GroupList();
            groupList.setFinishTimes(3, new List<uint>() { 9000, 9500, 9400 });
            // Places follow arrival order, not time order: 9500 stays second ahead of 9400, and
            // getLastTime returns the last entry, 9400, not the largest.
            Assert.Equal(new[] { 1, 2, 3 }, groupList.groupTimes[2].places.Select(gfi => gfi.place));
            Assert.Equal(new uint[] { 9000, 9500, 9400 }, groupList.groupTimes[2].places.Select(gfi => gfi.finalTime));
            Assert.Equal(9400u, groupList.getLastTime(3));
        }

        [Fact]
        public void timesAreFormattedAndRoundedUp()
        {
            Assert.Equal("5.432", Utils.convertTimeToString(5432, true));
            Assert.Equal("1:05.432", Utils.convertTimeToString(65432, true));
            // Hundredths are truncated, so 65439 gives .43, not .44.
            Assert.Equal("1:05.43", Utils.convertTimeToString(65439, false));
            // 3723045 ms is 1 h, 2 min, 3 s and 45 ms, so the fraction is padded to 045.
            Assert.Equal("1:02:03.045", Utils.convertTimeToString(3723045, true));
            Assert.Equal(65440, Utils.roundTimeUp(65431));
            Assert.Equal(65430, Utils.roundTimeUp(65430));
        }
    }
}
