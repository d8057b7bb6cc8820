/*
 * Checks that the connections dialog shows link and battery levels taken from the device replies.
 * The replies answer two written requests: one with status frames from timers 1 and 31, the other
 * with a link-levels broadcast. The test waits on the dialog's controls before it checks them.
 */
using RoadrunnerIFApp;
using RoadrunnerInterface;
using Xunit;

namespace RoadrunnerIFApp.Tests
{
    [Collection("App")]
    public class ConnectionsTests
    {
        private AppFixture app;

        public ConnectionsTests(AppFixture fixture)
        {
            app = fixture;
        }

        /// <summary>
        /// Timer status frames store battery levels at their slots; the link-levels frames then
        /// set the dialog's controls. A link level of 0 puts the slot back to -1.
        /// </summary>
        [Fact]
        public void connectionsShowLinkAndBatteryLevels()
        {
            // Seeding slot 63 with a non-default value lets the final check prove that it was
            // actually reset to -1.
            Globals.battLevels[63] = 5;
            app.setReplies(
                "FE ED 00 06 02 82 3E > " +
                    AppFixture.timerFrame(1, 0, MessageType.TIMER_STATUS, 0x90, 0) + " " +
                    AppFixture.timerFrame(31, 0, MessageType.TIMER_STATUS, 0x70, 0),
                "FE ED 00 04 04 > " + AppFixture.frame(AppFixture.bytes(0xF4, 0, 0, 0, 0, 0, 120, 0, 0, 180, 0, 0, 0, 0, 0, 0, 0, 0, 0)));

            ConnectionsDlg dlg = app.openDialog<ConnectionsDlg>("connectionsItem");
            LevelControl starter = AppFixture.control<LevelControl>(dlg, "levelControl1");
            LevelControl group2 = AppFixture.control<LevelControl>(dlg, "levelControl6");
            LevelControl lane1 = AppFixture.control<LevelControl>(dlg, "levelControl9");
            // Battery byte 0x90 from timer 1 shows as lane 1's level 9, and 0x70 from timer 31
            // shows as group 2's level 7. Waiting for both ensures both frames were handled before
            // the dialog closes.
            app.waitFor(() => lane1.battLevel == 9 && group2.battLevel == 7);
            app.ui(() => dlg.Close());

            Assert.Equal(180, lane1.level);
            Assert.Equal(120, group2.level);
            Assert.Equal(0, starter.level);
            Assert.Equal(-1, starter.battLevel);
            Assert.Equal(-1, Globals.battLevels[63]);
        }
    }
}
