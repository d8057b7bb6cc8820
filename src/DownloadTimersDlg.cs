/*
 * Runs a two-phase download from 34 timers, numbered 0 to 33, over the interface passed in. First
 * it asks each timer in turn for its race count. Then it fetches each race from every timer that
 * reported some races, and finally writes the collected heats to log files and the global race
 * list. Replies arrive through the public process methods. Two one-shot timeouts resend a request
 * up to 10 times before moving on. currentTimer, currentRaceIndex and currentRetries carry the
 * position between replies and timeouts, and both phases share the retry counter.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Timers;

namespace RoadrunnerIFApp
{
    public partial class DownloadTimersDlg : Form
    {
        /// <summary>
        /// Interface that every status and race request is sent through.
        /// </summary>
        private RoadrunnerInterface.RoadrunnerIF classFiveIf;
        /// <summary>
        /// Timer being queried or downloaded, kept in 0..33 while requests go out; values past 33
        /// end the download.
        /// </summary>
        private int currentTimer = 0;
        System.Timers.Timer statusTimer;
        System.Timers.Timer downloadTimer;
        /// <summary>
        /// Retries used for the current request; each timeout handler resets it when it gives up on
        /// a request.
        /// </summary>
        private int currentRetries = 0;
        /// <summary>
        /// One-based race number on currentTimer to request next; a timer is done when this exceeds
        /// its entry in raceTotals.
        /// </summary>
        private int currentRaceIndex = 1;
        /// <summary>
        /// Races reported by each timer, indexed by timer number; a timer that never answers keeps
        /// 0 and is skipped during download.
        /// </summary>
        List<int> raceTotals = new List<int>();
        /// <summary>
        /// Sum of raceTotals once discovery ends, used as the denominator for download progress.
        /// </summary>
        private int totalNumberOfRaces;
        private int numOfRacesDownloaded;

        /// <summary>
        /// Downloaded results grouped by event and then heat, filled by getHeat in the order
        /// replies first name them.
        /// </summary>
        List<EventNumber> eventNums = new List<EventNumber>();

        public DownloadTimersDlg(RoadrunnerInterface.RoadrunnerIF c5if)
        {
            classFiveIf = c5if;
            InitializeComponent();
            doneBtn.Hide();
            this.Location = new System.Drawing.Point(0, 88);
            captionLbl.Text = "Discovering Timers";

            // One slot per timer, 0 through 33, so timer numbers can index the list directly.
            for (int number = 0; number <= 33; number++)
            {
                raceTotals.Add(0);
            }

            // Status reply timeout of 30 ms, one-shot; SynchronizingObject raises Elapsed on the
            // dialog's thread.
            statusTimer = new System.Timers.Timer(30);
            statusTimer.Elapsed += new ElapsedEventHandler(status_timer_Elapsed);
            statusTimer.AutoReset = false;
            statusTimer.SynchronizingObject = this;
            statusTimer.Start();

            // Race reply timeout of 100 ms, started only by startDownload and the retry path.
            downloadTimer = new System.Timers.Timer(100);
            downloadTimer.Elapsed += new ElapsedEventHandler(download_timer_Elapsed);
            downloadTimer.AutoReset = false;
            downloadTimer.SynchronizingObject = this;

            sendStatusRequest(currentTimer);
            statusLbl.Text = getTimerNameString(currentTimer);
            progressBar.Value = 0;
        }

        /// <summary>
        /// Timeout for a race reply: resends the same request up to 10 times, then skips that race
        /// by advancing the index and letting startDownload pick the next request.
        /// </summary>
        void download_timer_Elapsed(object sender, EventArgs e)
        {
            downloadTimer.Stop();
            if (currentRetries < 10)
            {
                currentRetries++;
                Console.WriteLine("Retries " + currentRetries + "   Race Index " + currentRaceIndex);
                sendRaceRequest(currentTimer, currentRaceIndex);
                downloadTimer.Start();
            }
            else
            {
                currentRaceIndex++;
                startDownload();
            }
        }

        /// <summary>
        /// Timeout for a status reply. After 10 retries the timer is treated as absent and
        /// discovery moves on. Both timers raise Elapsed on the dialog's thread, so a timeout
        /// never runs at the same time as a reply.
        /// </summary>
        void status_timer_Elapsed(object sender, EventArgs e)
        {
            statusTimer.Stop();
            if (currentRetries < 10)
            {
                currentRetries++;
                sendStatusRequest(currentTimer);
                statusTimer.Start();
            }
            else
            {
                currentRetries = 0;
                if (currentTimer < 33)
                {
                    raceTotals[currentTimer] = 0;
                    currentTimer++;

                    this.Invoke(new System.Windows.Forms.MethodInvoker(() =>
                    {
                    // At most 33 * 3 = 99, so the bar stays within its default 0..100 range during
                    // discovery.
                    progressBar.Value = currentTimer * 3;
                    }));

                    sendStatusRequest(currentTimer);
                    statusTimer.Start();
                    this.Invoke(new System.Windows.Forms.MethodInvoker(() =>
                {
                    statusLbl.Text = getTimerNameString(currentTimer);
                }));
                }
                else
                {
                    currentTimer = 0;
                    for (int index = 0; index <= 33; index++)
                    {
                        totalNumberOfRaces += raceTotals[index];
                    }
                    this.Invoke(new System.Windows.Forms.MethodInvoker(() =>
                    {
                    progressBar.Value = 0;
                    }));
                    progressBar.Value = 0;
                    currentRaceIndex = 1;
                    
                    startDownload();
                }
            }
        }

        /// <summary>
        /// Status reply: records the timer's race count, then either asks the next timer or, after
        /// the last one, totals the counts and starts downloading. Stopping the timeout first keeps
        /// a pending retry from firing for a timer that has already answered.
        /// </summary>
        public void processTimerStatusMessage(RoadrunnerInterface.TimerStatusMessage tsm)
        {
            statusTimer.Stop();
            currentRetries = 0;
            raceTotals[tsm.timerNumber] = tsm.numberOfRaces;
            Console.WriteLine(tsm.timerNumber + "  " + tsm.numberOfRaces);
            // Timer 33 is the last one, so any number above 32 ends discovery.
            if (tsm.timerNumber > 32)
            {
                currentTimer = 0;
                for (int index = 0; index <= 33; index++)
                {
                    totalNumberOfRaces += raceTotals[index];
                }
                progressBar.Value = 0;
                currentRaceIndex = 1;

                startDownload();
            }
            else
            {
                currentTimer = tsm.timerNumber + 1;
                progressBar.Value = currentTimer * 3;
                sendStatusRequest(currentTimer);
                statusTimer.Start();
                statusLbl.Text = getTimerNameString(currentTimer);
            }
        }

        /// <summary>
        /// Sends the next race request or finishes. The loop skips every timer whose count is below
        /// the current race index. For example, with raceTotals[0] = 0 and raceTotals[1] = 2, index
        /// 1 on timer 0 moves to timer 1, index 1, and requests race (1, 1). It calls finished once
        /// no timer is left.
        /// </summary>
        private void startDownload()
        {
            statusTimer.Stop();
            if (currentTimer > 33 || currentTimer < 0)
            {
                finished();
                return;
            }
            this.Invoke(new System.Windows.Forms.MethodInvoker(() =>
{
    captionLbl.Text = "Downloading Times";
}));
            
            this.Invoke(new System.Windows.Forms.MethodInvoker(() =>
                {
                    statusLbl.Text = getTimerNameString(currentTimer);
                }));
            
            currentRetries = 0;
            while (currentRaceIndex > raceTotals[currentTimer])
            {
                currentTimer++;
                currentRaceIndex = 1;
                if (currentTimer > 33)
                {
                    downloadTimer.Stop();
                    finished();
                    return;
                }
            }
            sendRaceRequest(currentTimer, currentRaceIndex);
            downloadTimer.Start();
        }

        /// <summary>
        /// Writes each collected heat in four log formats and registers it in Globals.raceList,
        /// then switches the dialog to its finished state with only the Done button showing.
        /// </summary>
        private void finished()
        {
            foreach (EventNumber eNumber in eventNums)
            {
                foreach (HeatNumber heat in eNumber.heats)
                {
                    Logging.logXmlFile(eNumber.eventNumber, heat.heatNumber, heat.laneList, heat.groupList);
                    Logging.logLIFFile(eNumber.eventNumber, heat.heatNumber, heat.laneList, heat.groupList);
                    Logging.logCSVFile(eNumber.eventNumber, heat.heatNumber, heat.laneList, heat.groupList);
                    Logging.logTextFile(eNumber.eventNumber, heat.heatNumber, heat.laneList, heat.groupList);
                    
                    Globals.raceList.addRace(eNumber.eventNumber, heat.heatNumber);
                    Globals.raceList.setLaneList(eNumber.eventNumber, heat.heatNumber, heat.laneList);
                    Globals.raceList.setGroupList(eNumber.eventNumber, heat.heatNumber, heat.groupList);
                }
            }
            downloadTimer.Stop();
            this.Invoke(new System.Windows.Forms.MethodInvoker(() =>
                    {
                        captionLbl.Text = "Finished";
                    }));
            this.Invoke(new System.Windows.Forms.MethodInvoker(() =>
                    {
                        doneBtn.Show();
                    }));
            this.Invoke(new System.Windows.Forms.MethodInvoker(() =>
                    {
                        progressBar.Hide();
                    }));
            this.Invoke(new System.Windows.Forms.MethodInvoker(() =>
                    {
                        statusLbl.Text = "";
                    }));
         }

        /// <summary>
        /// Lane race reply: stores split times for that lane in its heat, updates progress, and
        /// advances to the next race. For example, 3 of 12 races downloaded gives 25.
        /// </summary>
        public void processLaneRaceMessage(RoadrunnerInterface.LaneTimerRaceTimesMessage tm)
        {
            downloadTimer.Stop();
            getHeat(tm.eventNumber, tm.heatNumber).laneList.setSplitTimes(tm.lane, tm.times);
            numOfRacesDownloaded++;
            float progress = numOfRacesDownloaded / (float)totalNumberOfRaces * 100;
            if (progress > 100) progress = 100;
            progressBar.Value = (int)progress;
            currentRaceIndex++;
            startDownload();
        }

        /// <summary>
        /// A partial group reply restarts the race timeout so a long multi-part answer is not
        /// resent while it is still arriving.
        /// </summary>
        public void partailGroupMsgReceived()
        {
            downloadTimer.Stop();
            downloadTimer.Start();
        }

        /// <summary>
        /// Group race reply: stores finish times under the reply's timer number and advances
        /// exactly as the lane handler does.
        /// </summary>
        public void processGroupRaceMessage(RoadrunnerInterface.GroupTimerRaceTimesMessage tm)
        {
            downloadTimer.Stop();
            getHeat(tm.eventNumber, tm.heatNumber).groupList.setFinishTimes(tm.timerNumber, tm.times);
            Console.WriteLine("TN = " + tm.timerNumber);
            numOfRacesDownloaded++;
            float progress = numOfRacesDownloaded * 100 / totalNumberOfRaces;
            if (progress > 100) progress = 100;
            progressBar.Value = (int)progress;
            currentRaceIndex++;
            startDownload();
        }

        /// <summary>
        /// Find-or-create for the event and then the heat, so replies for the same event and heat
        /// number accumulate into one HeatNumber.
        /// </summary>
        private HeatNumber getHeat(int eventNumber, int heatNum)
        {
            EventNumber eventNum = eventNums.Find(item => item.eventNumber == eventNumber);
            if (eventNum == null)
            {
                eventNum = new EventNumber();
                eventNum.eventNumber = eventNumber;
                eventNums.Add(eventNum);
            }

            HeatNumber heatNumber = eventNum.heats.Find(item => item.heatNumber == heatNum);
            if (heatNumber == null)
            {
                heatNumber = new HeatNumber();
                heatNumber.heatNumber = heatNum;
                eventNum.heats.Add(heatNumber);
            }
            return heatNumber;
        }

        /// <summary>
        /// Builds and sends a status request for one timer; numbers outside 0..33 are logged but
        /// not sent.
        /// </summary>
        private void sendStatusRequest(int tNum)
        {
            Console.WriteLine("Request " + tNum);
            if (tNum < 0 || tNum > 33)
                return;
            byte timer = (byte)tNum;
            List<byte> outBuffer = new List<byte>()
            {
                0xfe,
                0xed,
                0x00, 
                0x06,
                0x03,
                0x82,
                timer,
            };
            // Runs on the list before it is copied to an array, so the bytes sent are the list as
            // it stands after this call.
            RoadrunnerInterface.RoadrunnerIF.CalcChecksumAndCheckForFE(outBuffer);
            byte[] buffer = outBuffer.ToArray();
            classFiveIf.sendMessage(buffer, buffer.Length);
        }

        /// <summary>
        /// Race request: the low 6 bits of the timer number go into one byte, and bits 8 and 9 of
        /// the race number fill that byte's top two bits. For example, timer 5 and race 300 (0x12C)
        /// give 0x45 then 0x2C.
        /// </summary>
        private void sendRaceRequest(int tNum, int raceNumber)
        {
            if (tNum < 0 || tNum > 33)
                return;
            byte timer = (byte)tNum;
            List<byte> outBuffer = new List<byte>()
            {
            0xfe,
            0xed,
            0x00, 
            0x07,
            0x03,
            0x83,
            (byte)((timer & 0x3f) | ((raceNumber & 0x300) >> 2)),
            (byte)(raceNumber & 0xff),
            };
            RoadrunnerInterface.RoadrunnerIF.CalcChecksumAndCheckForFE(outBuffer);
            byte[] buffer = outBuffer.ToArray();
            classFiveIf.sendMessage(buffer, buffer.Length);
        }

        /// <summary>
        /// Display name for a timer number: 0 and 31 to 33 are group timers, and 1 to 30 are three
        /// banks of ten, so 14 gives "Timer 4B". Other values give an empty string.
        /// </summary>
        private string getTimerNameString(int timerNumber)
        {
            switch (timerNumber)
            {
                case 0: return "Group Timer 1";
                case 1: return "Timer 1A";
                case 2: return "Timer 2A";
                case 3: return "Timer 3A";
                case 4: return "Timer 4A";
                case 5: return "Timer 5A";
                case 6: return "Timer 6A";
                case 7: return "Timer 7A";
                case 8: return "Timer 8A";
                case 9: return "Timer 9A";
                case 10: return "Timer 10A";
                case 11: return "Timer 1B";
                case 12: return "Timer 2B";
                case 13: return "Timer 3B";
                case 14: return "Timer 4B";
                case 15: return "Timer 5B";
                case 16: return "Timer 6B";
                case 17: return "Timer 7B";
                case 18: return "Timer 8B";
                case 19: return "Timer 9B";
                case 20: return "Timer 10B";
                case 21: return "Timer 1C";
                case 22: return "Timer 2C";
                case 23: return "Timer 3C";
                case 24: return "Timer 4C";
                case 25: return "Timer 5C";
                case 26: return "Timer 6C";
                case 27: return "Timer 7C";
                case 28: return "Timer 8C";
                case 29: return "Timer 9C";
                case 30: return "Timer 10C";
                case 31: return "Group Timer 2";
                case 32: return "Group Timer 3";
                case 33: return "Group Timer 4";
            }
            return "";
        }

        /// <summary>
        /// Stops and disposes both timeouts so no Elapsed handler runs against the closing dialog.
        /// </summary>
        private void DownloadTimersDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            statusTimer.Stop();
            statusTimer.Dispose();
            downloadTimer.Stop();
            downloadTimer.Dispose();
        }
    }
}
