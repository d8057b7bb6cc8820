/*
 * Main window that turns RoadrunnerIF events into the live race view and hands device answers to
 * whichever dialog is open. Each timer or starter message first stores its battery level in
 * Globals.battLevels. Split and finish times go into the live heat in Globals.raceList, which is
 * created on demand, and both grids are rebuilt from it. Starter messages move the live event and
 * heat, and a reset logs the old heat first. Download and link-level messages reach
 * DownloadTimersDlg or ConnectionsDlg only while those fields are set, which is only while their
 * dialog is shown modally. Group race pieces are held in groupRaceTimes until the full count of
 * places has arrived.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RoadrunnerInterface;

namespace RoadrunnerIFApp
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Created once in the constructor; the Connections and Download Times handlers pass this
        /// same instance to their dialogs.
        /// </summary>
        internal RoadrunnerIF roadrunnerIf;
        /// <summary>
        /// Set while the dialog is open, so that the device's answers reach it.
        /// </summary>
        internal ConnectionsDlg connectionsDlg;
        /// <summary>
        /// Non-null only between ShowDialog and Dispose in downloadTimesItem_Click; timer status,
        /// lane race and group race messages are forwarded only then, though their battery levels
        /// are always stored.
        /// </summary>
        internal DownloadTimersDlg downloadTimersDlg;
        /// <summary>
        /// The times of the group race being downloaded, by place, until its last piece arrives.
        /// </summary>
        private SortedDictionary<int, UInt32> groupRaceTimes = new SortedDictionary<int, UInt32>();

        /// <summary>
        /// RoadrunnerIF is created here, on the UI thread, so its read worker reports to this
        /// thread. processUsbMessages raises its events with no null check, so every one of the
        /// 13 gets a handler.
        /// </summary>
        public MainForm()
        {
            // Must run first: the grids and labels used below are created here.
            InitializeComponent();

            // Lane grid gets 12 columns, lane, place and splits 1 to 10, matching the 12-cell rows
            // built in showLiveRace.
            lanesDGV.Columns.Add("laneCol", "Lane");
            lanesDGV.Columns.Add("placeCol", "Place");
            for (int split = 1; split <= 10; split++)
                lanesDGV.Columns.Add("splitCol" + split, "Split #" + split);
            // Group grid gets 5 columns, place and timers 1 to 4, matching the 5-cell rows in
            // showLiveRace.
            groupDGV.Columns.Add("groupPlaceCol", "Place");
            for (int timer = 1; timer <= 4; timer++)
                groupDGV.Columns.Add("timerCol" + timer, "Timer " + timer);

            Settings.ReadSettingsFile();

            roadrunnerIf = new RoadrunnerIF();
            roadrunnerIf.PCIFMessageArrived += roadrunnerIf_PCIFMessageArrived;
            roadrunnerIf.PCIFLinkLevelsMessageArrived += roadrunnerIf_PCIFLinkLevelsMessageArrived;
            roadrunnerIf.RepeaterMessageArrived += roadrunnerIf_RepeaterMessageArrived;
            roadrunnerIf.TimerSplitTimeMessageArrived += roadrunnerIf_TimerSplitTimeMessageArrived;
            roadrunnerIf.TimerFinishTimeMessageArrived += roadrunnerIf_TimerFinishTimeMessageArrived;
            roadrunnerIf.TimerStatusMessageArrived += roadrunnerIf_TimerStatusMessageArrived;
            roadrunnerIf.GroupTimerRaceTimesMessageArrived += roadrunnerIf_GroupTimerRaceTimesMessageArrived;
            roadrunnerIf.LaneTimerRaceTimesMessageArrived += roadrunnerIf_LaneTimerRaceTimesMessageArrived;
            // The four starter events share one handler, which branches on the message's state.
            roadrunnerIf.StarterConfigMessageArrived += roadrunnerIf_StarterMessageArrived;
            roadrunnerIf.StarterStoppedMessageArrived += roadrunnerIf_StarterMessageArrived;
            roadrunnerIf.StarterResetMessageArrived += roadrunnerIf_StarterMessageArrived;
            roadrunnerIf.StarterRunningMessageArrived += roadrunnerIf_StarterMessageArrived;
            roadrunnerIf.ProgrammingMessageArrived += roadrunnerIf_ProgrammingMessageArrived;

            // Startup text only; later PCIF or repeater messages replace it with channel and
            // firmware details.
            switch (roadrunnerIf.getConnectionStatus())
            {
                case ConnectionType.PCIF_CONNECTED:
                    connectionLbl.Text = "PCIF connected";
                    break;
                case ConnectionType.REPEATER_CONNECTED:
                    connectionLbl.Text = "Repeater connected";
                    break;
                default:
                    connectionLbl.Text = "No PCIF or repeater connected";
                    break;
            }
        }

        private void roadrunnerIf_PCIFMessageArrived(PCIFMessage pcifMsg)
        {
            connectionLbl.Text = "PCIF connected    Channel " + pcifMsg.channel + "    Firmware " + pcifMsg.firmwareVersion;
        }

        private void roadrunnerIf_RepeaterMessageArrived(RepeaterMessage rptMsg)
        {
            connectionLbl.Text = "Repeater " + rptMsg.repeaterId + " connected    Channel " + rptMsg.channel + "    Firmware " + rptMsg.firmwareVersion;
        }

        private void roadrunnerIf_PCIFLinkLevelsMessageArrived(PCIFLinkLevelsMessage pcifLLMsg)
        {
            // Link levels that arrive while the Connections dialog is closed are dropped.
            if (connectionsDlg != null)
                connectionsDlg.setLinkLevels(pcifLLMsg);
        }

        /// <summary>
        /// Group timers 1 to 4 keep their battery levels in slots 0, 31, 32 and 33.
        /// </summary>
        private static int groupTimerSlot(int timerNumber)
        {
            // Timer 2 gives 2 + 29 = 31; every number other than 1 follows the same sum.
            return (timerNumber == 1) ? 0 : timerNumber + 29;
        }

        private void roadrunnerIf_TimerSplitTimeMessageArrived(SplitTimeMessage splitTimeMsg)
        {
            // Split messages index battLevels by timer number directly, unlike group timers, which
            // go through groupTimerSlot.
            Globals.battLevels[splitTimeMsg.timerNumber] = splitTimeMsg.batteryLevel;
            // A split that arrives before any starter message is added to whatever event and heat
            // Globals already holds.
            getLiveHeat().laneList.addSplitTime(splitTimeMsg.lane, splitTimeMsg.time);
            showLiveRace();
        }

        /// <summary>
        /// A place the timer already holds gets the new time instead of a second entry.
        /// </summary>
        private void roadrunnerIf_TimerFinishTimeMessageArrived(PlaceTimeMessage finishTimeMsg)
        {
            Globals.battLevels[groupTimerSlot(finishTimeMsg.timerNumber)] = finishTimeMsg.batteryLevel;
            GroupList groupList = getLiveHeat().groupList;
            // Timers 1 to 4 map to groupTimes[0] to [3]; the place number, not the list position,
            // decides whether this is a repeat.
            if (groupList.groupTimes[finishTimeMsg.timerNumber - 1].places.Exists(item => item.place == finishTimeMsg.placeNumber))
            {
                groupList.replaceTime(finishTimeMsg.timerNumber, finishTimeMsg.placeNumber, finishTimeMsg.placeTime);
            }
            else
            {
                GroupFinishInfo gfi = new GroupFinishInfo();
                gfi.place = finishTimeMsg.placeNumber;
                gfi.finalTime = finishTimeMsg.placeTime;
                groupList.addFinishTime(finishTimeMsg.timerNumber, gfi);
            }
            showLiveRace();
        }

        private void roadrunnerIf_TimerStatusMessageArrived(TimerStatusMessage timerStatusMsg)
        {
            // Same direct timer-number index as split messages.
            Globals.battLevels[timerStatusMsg.timerNumber] = timerStatusMsg.batteryLevel;
            if (downloadTimersDlg != null)
                downloadTimersDlg.processTimerStatusMessage(timerStatusMsg);
        }

        private void roadrunnerIf_LaneTimerRaceTimesMessageArrived(LaneTimerRaceTimesMessage laneTimerRaceTimesMessage)
        {
            Globals.battLevels[laneTimerRaceTimesMessage.timerNumber] = laneTimerRaceTimesMessage.batteryLevel;
            if (downloadTimersDlg != null)
                downloadTimersDlg.processLaneRaceMessage(laneTimerRaceTimesMessage);
        }

        /// <summary>
        /// A group race comes in pieces. Their times are joined in place order, and the last piece
        /// hands on one message with every time of the race.
        /// </summary>
        private void roadrunnerIf_GroupTimerRaceTimesMessageArrived(GroupTimerRaceTimesMessage groupTimerRaceTimesMessage)
        {
            // Stored even when the dialog is closed; the times themselves are discarded in that
            // case.
            Globals.battLevels[groupTimerSlot(groupTimerRaceTimesMessage.timerNumber)] = groupTimerRaceTimesMessage.batteryLevel;
            if (downloadTimersDlg == null)
                return;

            // A piece starting at place 1 (or lower) begins a new race, so leftovers from an
            // earlier unfinished download are discarded.
            if (groupTimerRaceTimesMessage.firstPlaceInThisMessage <= 1)
                groupRaceTimes.Clear();
            // Keyed by place, so a resent piece overwrites instead of adding entries; a piece with
            // first place 11 and 5 times fills places 11 to 15.
            for (int index = 0; index < groupTimerRaceTimesMessage.times.Count; index++)
                groupRaceTimes[groupTimerRaceTimesMessage.firstPlaceInThisMessage + index] = groupTimerRaceTimesMessage.times[index];
            // Completeness is the count of distinct places: with totalPlaces 25 and pieces 1–10
            // and 11–20 held, 20 < 25, so only a partial notice is sent.
            if (groupRaceTimes.Count < groupTimerRaceTimesMessage.totalPlaces)
            {
                downloadTimersDlg.partailGroupMsgReceived();
                return;
            }

            // SortedDictionary yields values in ascending place order, so the list is ordered by
            // place even if pieces came out of order; the incoming message object itself is
            // changed.
            groupTimerRaceTimesMessage.times = groupRaceTimes.Values.ToList();
            groupRaceTimes.Clear();
            downloadTimersDlg.processGroupRaceMessage(groupTimerRaceTimesMessage);
        }

        /// <summary>
        /// Config, running, stopped and reset messages all set the live race. A reset first logs
        /// the heat that was live.
        /// </summary>
        private void roadrunnerIf_StarterMessageArrived(StarterMessage starterMessage)
        {
            // Slot 63 holds the starter's battery level.
            Globals.battLevels[63] = starterMessage.batteryLevel;
            // Logging happens before liveEvent and liveHeat are overwritten, so it records the
            // heat that was live up to the reset.
            if (starterMessage.state == SystemState.RESET)
                logLiveHeat();

            Globals.systemState = starterMessage.state;
            Globals.liveEvent = starterMessage.eventNumber;
            Globals.liveHeat = starterMessage.heatNumber;
            showLiveRace();
        }

        /// <summary>
        /// Logs the live heat, if it holds any time, as DownloadTimersDlg logs a downloaded heat,
        /// and then its event's whole XML file.
        /// </summary>
        private void logLiveHeat()
        {
            // Find returns null when the heat was never created, for example when no time arrived
            // for it.
            HeatNumber heat = Globals.raceList.getHeats(Globals.liveEvent).Find(item => item.heatNumber == Globals.liveHeat);
            if ((heat == null) || (heat.laneList.isEmpty() && heat.groupList.isEmpty()))
                return;

            Logging.logXmlFile(Globals.liveEvent, Globals.liveHeat, heat.laneList, heat.groupList);
            Logging.logLIFFile(Globals.liveEvent, Globals.liveHeat, heat.laneList, heat.groupList);
            Logging.logCSVFile(Globals.liveEvent, Globals.liveHeat, heat.laneList, heat.groupList);
            Logging.logTextFile(Globals.liveEvent, Globals.liveHeat, heat.laneList, heat.groupList);
            Logging.logEventInXmlFile(Globals.liveEvent);
        }

        /// <summary>
        /// The live race is added to Globals.raceList the first time it is asked for.
        /// </summary>
        private HeatNumber getLiveHeat()
        {
            Globals.raceList.addRace(Globals.liveEvent, Globals.liveHeat);
            return Globals.raceList.getHeats(Globals.liveEvent).Find(item => item.heatNumber == Globals.liveHeat);
        }

        private void showLiveRace()
        {
            HeatNumber heat = getLiveHeat();
            liveRaceLbl.Text = "Event " + Globals.liveEvent + "  " + EventSets.getEventName(Globals.liveEvent) +
                               "    Heat " + Globals.liveHeat + "    " + Globals.systemState;

            // Places are computed before the rows are built, so the Place column reflects every
            // time received so far.
            heat.laneList.calculatePlaces();
            // The grid is rebuilt from scratch on every update rather than edited row by row.
            lanesDGV.Rows.Clear();
            foreach (LaneInfo lane in heat.laneList.lanes)
            {
                // Lanes with no split time get no row.
                if (lane.splitTimes.Count == 0)
                    continue;
                // Splits past the tenth are not shown; cells without a split stay null and appear
                // blank.
                object[] row = new object[12];
                row[0] = lane.laneNumber;
                row[1] = lane.place;
                for (int split = 0; (split < lane.splitTimes.Count) && (split < 10); split++)
                    row[split + 2] = Utils.convertTimeToString((int)lane.splitTimes[split], true);
                lanesDGV.Rows.Add(row);
            }

            groupDGV.Rows.Clear();
            // getMaxTimes sets the row count; a timer with fewer places leaves blanks, e.g. timer
            // 1 with 3 places and timer 2 with 1 gives 3 rows with timer 2 empty in rows 2 and 3.
            for (int place = 1; place <= heat.groupList.getMaxTimes(); place++)
            {
                object[] row = new object[5];
                row[0] = place;
                for (int timer = 0; timer < 4; timer++)
                    if (heat.groupList.groupTimes[timer].places.Count >= place)
                        row[timer + 1] = Utils.convertTimeToString((int)heat.groupList.groupTimes[timer].places[place - 1].finalTime, true);
                groupDGV.Rows.Add(row);
            }
        }

        private void roadrunnerIf_ProgrammingMessageArrived(ProgrammingMessage progMsg)
        {
            // The device's progress figure goes straight into the bar, whose range is left at the
            // ProgressBar default.
            programmingBar.Value = progMsg.progress;
            programmingLbl.Text = programmingStatusText(progMsg.status, progMsg.progress);
        }

        /// <summary>
        /// Used both for progress reports and for the warning when programDevice refuses a file.
        /// </summary>
        private static string programmingStatusText(ProgrammingStatus status, int progress)
        {
            switch (status)
            {
                case ProgrammingStatus.OK: return "Programming " + progress + " %";
                case ProgrammingStatus.FINISHED: return "Programming finished";
                case ProgrammingStatus.BAD_FILE_WRONG_SIZE: return "The firmware file has the wrong size.";
                case ProgrammingStatus.BAD_FILE_BAD_DATA: return "The firmware file is not a valid firmware file.";
                case ProgrammingStatus.BAD_FILE_WRONG_DEVICE_TYPE: return "The firmware file is for another device.";
                case ProgrammingStatus.COMMUNICATION_ERROR: return "Programming failed: communication error";
                case ProgrammingStatus.COMMUNICATION_ERROR_BLOCK_ERROR: return "Programming failed: block error";
                case ProgrammingStatus.BASE_NOT_RESPONDING: return "Programming failed: the base is not responding";
                case ProgrammingStatus.PROGRAMMING_CANCELLED: return "Programming cancelled";
            }
            // Statuses without their own text show the enum name.
            return status.ToString();
        }

        private void editEventsItem_Click(object sender, EventArgs e)
        {
            EditEventsDlg dlg = new EditEventsDlg();
            dlg.ShowDialog(this);
            dlg.Dispose();
        }

        private void connectionsItem_Click(object sender, EventArgs e)
        {
            // The field is set before ShowDialog so link-level messages reach the dialog while it
            // is modal; the timer status request goes out before it is shown.
            connectionsDlg = new ConnectionsDlg(roadrunnerIf);
            connectionsDlg.requestTimersStatus();
            connectionsDlg.ShowDialog(this);
            connectionsDlg.Dispose();
            // Cleared after closing so later link-level messages are ignored instead of reaching a
            // disposed dialog.
            connectionsDlg = null;
        }

        private void downloadTimesItem_Click(object sender, EventArgs e)
        {
            downloadTimersDlg = new DownloadTimersDlg(roadrunnerIf);
            downloadTimersDlg.ShowDialog(this);
            downloadTimersDlg.Dispose();
            // Cleared so later download messages are no longer forwarded.
            downloadTimersDlg = null;
        }

        private void programDeviceItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Title = "Choose Firmware File";
            // Nothing is sent unless a file is chosen with OK.
            if (dlg.ShowDialog(this) == DialogResult.OK)
                programFirmwareFile(dlg.FileName);
            dlg.Dispose();
        }

        /// <summary>
        /// The file goes to the attached device type. A file it refuses is reported and nothing
        /// is sent.
        /// </summary>
        internal void programFirmwareFile(string fileName)
        {
            // PCIF is the target unless a repeater is connected, including when nothing is
            // connected.
            TargetDevice target = TargetDevice.PCIF;
            if (roadrunnerIf.getConnectionStatus() == ConnectionType.REPEATER_CONNECTED)
                target = TargetDevice.REPEATER;

            // The whole file is read into memory; after an OK result, progress arrives through
            // ProgrammingMessageArrived.
            ProgrammingStatus status = roadrunnerIf.programDevice(File.ReadAllBytes(fileName), target);
            if (status != ProgrammingStatus.OK)
            {
                MessageBox.Show(programmingStatusText(status, 0), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The bar restarts at 0 for each accepted file.
            programmingBar.Value = 0;
            programmingLbl.Text = programmingStatusText(status, 0);
        }

        private void cancelProgrammingItem_Click(object sender, EventArgs e)
        {
            roadrunnerIf.cancelProgramming();
        }

        private void aboutItem_Click(object sender, EventArgs e)
        {
            AboutDlg dlg = new AboutDlg();
            dlg.ShowDialog(this);
            dlg.Dispose();
        }

        /// <summary>
        /// The window stays open unless ClosingDlg is answered with Quit.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            ClosingDlg dlg = new ClosingDlg();
            // Any answer other than OK, including closing ClosingDlg itself, keeps the window
            // open.
            if (dlg.ShowDialog(this) != DialogResult.OK)
                e.Cancel = true;
            dlg.Dispose();
        }
    }
}
