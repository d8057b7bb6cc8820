/*
 * Drives a whole race through the main window from scripted device replies. The helpers build
 * starter, split and finish frames with AppFixture.timerFrame. app.setReplies maps each request
 * the test sends to a string of those frames. The test reads the lanes grid, the group grid and
 * the race label on the UI thread. A second request resets the race to the next heat, and the test
 * then checks the XML, LIF, CSV and text logs written under the fixture's log folders for the
 * finished heat.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RoadrunnerIFApp;
using RoadrunnerInterface;
using Xunit;

namespace RoadrunnerIFApp.Tests
{
    [Collection("App")]
    public class LiveRaceTests
    {
        private AppFixture app;

        public LiveRaceTests(AppFixture fixture)
        {
            app = fixture;
        }

        private static string starter(SystemState state, int heat)
        {
            // Starter frame that carries the given system state and heat, with AppFixture.time(0)
            // as its time.
            return AppFixture.timerFrame(63, state, MessageType.STARTER_MESSAGE, 0xC0, AppFixture.time(0), 4, heat, 0);
        }

        private static string split(int timer, uint milliseconds)
        {
            // Split frame for one timer; for example, split(1, 10000) shows as 10.000 in the lanes
            // grid.
            return AppFixture.timerFrame(timer, 0, MessageType.SPLIT_TIME, 0x81, AppFixture.time(milliseconds), 0);
        }

        private static string finish(int place, uint milliseconds)
        {
            // Finish frame for a group place; when the same place is sent twice, the later time is
            // the one the grid and the logs keep.
            return AppFixture.timerFrame(0, 0, MessageType.FINISH_TIME, 0x80, place, AppFixture.time(milliseconds), 0);
        }

        private string[] row(string grid, int index)
        {
            // Reads one grid row as strings on the UI thread, turning null cells into empty
            // strings so that rows compare against literal arrays.
            return app.ui(() => AppFixture.control<DataGridView>(app.form, grid).Rows[index].Cells.Cast<DataGridViewCell>()
                .Select(cell => cell.Value == null ? "" : cell.Value.ToString()).ToArray());
        }

        /// <summary>
        /// Event 4 heat 2 runs with lanes 1 and 10 tied, and group timer 1's place 1 is sent again
        /// with a new time. The reset to heat 3 logs heat 2 and event 4's whole file.
        /// </summary>
        [Fact]
        public void liveRaceIsShownAndLoggedOnReset()
        {
            AppFixture.useEventNames();
            // Request AA 04 gets the whole race in a single reply, and AA 05 gets the reset to
            // heat 3.
            app.setReplies(
                "AA 04 > " + starter(SystemState.RUN, 2) + " " + split(1, 10000) + " " + split(1, 20000) + " " +
                    split(2, 21000) + " " + split(30, 20000) + " " + finish(1, 22000) + " " + finish(2, 23000) + " " + finish(1, 22100),
                "AA 05 > " + starter(SystemState.RESET, 3));

            app.send(0xAA, 0x04);
            // Frames are handled asynchronously, so wait for two group rows, three lane rows and
            // the resent place 1 time, 22.100, which only appears after the last finish frame.
            app.waitFor(() => AppFixture.control<DataGridView>(app.form, "groupDGV").Rows.Count == 2 &&
                              AppFixture.control<DataGridView>(app.form, "lanesDGV").Rows.Count == 3 &&
                              row("groupDGV", 0)[1] == "22.100");
            Assert.Equal("Event 4  Relay    Heat 2    RUN", app.text(app.form, "liveRaceLbl"));
            // Lanes 1 and 10 both reach 20.000 and share place 1, so lane 2 at 21.000 is place 3,
            // not 2.
            Assert.Equal(new[] { "1", "1", "10.000", "20.000" }, row("lanesDGV", 0).Take(4));
            Assert.Equal(new[] { "2", "3", "21.000", "" }, row("lanesDGV", 1).Take(4));
            Assert.Equal(new[] { "10", "1", "20.000", "" }, row("lanesDGV", 2).Take(4));
            Assert.Equal(new[] { "2", "23.000", "", "", "" }, row("groupDGV", 1));

            app.send(0xAA, 0x05);
            // The heat 2 logs are checked only after the label shows the heat 3 reset.
            app.waitFor(() => app.form.Controls.Find("liveRaceLbl", true)[0].Text.EndsWith("Heat 3    RESET"));

            // Log file names begin with the event and heat; the event-level XML is the single
            // Event_4 file without Heat in its name.
            string heatXml = File.ReadAllText(Directory.GetFiles(AppFixture.logs("XML"), "Event_4_Heat_2_*.xml").Single());
            Assert.Contains("<Place number=\"1\">22.100</Place>", heatXml);
            string eventXml = File.ReadAllText(Directory.GetFiles(AppFixture.logs("XML"), "Event_4_*.xml").Single(file => !file.Contains("Heat")));
            Assert.Contains("<Event number=\"4\" name=\"Relay\">", eventXml);
            Assert.Contains("<Lane number=\"10\" place=\"1\">", eventXml);
            // Each split is logged with its lap in brackets: 20.000 (10.000) is 20.000 minus the
            // earlier 10.000.
            Assert.Contains("1,,1,,,,20.000,,,,\"10.000 (10.000),20.000 (10.000)\",,,,",
                File.ReadAllText(Directory.GetFiles(AppFixture.logs("LIF"), "Event_4_Heat_2_*_L.lif").Single()));
            Assert.Contains("2,21.000", File.ReadAllText(Directory.GetFiles(AppFixture.logs("CSV"), "Event_4_Heat_2_*_L.csv").Single()));
            // The group CSV has 22.100 for place 1, the resent time, not the first 22.000.
            Assert.Contains("1,22.100,,,", File.ReadAllText(Directory.GetFiles(AppFixture.logs("CSV"), "Event_4_Heat_2_*_G.csv").Single()));
            Assert.Contains("Event 4  Relay", File.ReadAllText(AppFixture.logs("Roadrunner_Log.txt")));
        }
    }
}
