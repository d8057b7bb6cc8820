/*
 * Polls the interface with a request every 500 ms and shows link and battery levels for the
 * starter, three repeaters, four groups and ten lanes in eighteen LevelControls. Requests go out
 * through timer_Elapsed, once from the constructor and then from a timer. setLinkLevels takes a
 * PCIFLinkLevelsMessage, updates the controls and reads, and may reset, entries of the shared
 * Globals.battLevels array. Closing the form stops and disposes the timer.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RoadrunnerInterface;

namespace RoadrunnerIFApp
{
    public partial class ConnectionsDlg : Form
    {
        /// <summary>
        /// Passed in by the caller; every outgoing message is sent through it.
        /// </summary>
        RoadrunnerInterface.RoadrunnerIF roadrunnerIf;
        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, so timer_Elapsed runs off
        /// the UI thread when the timer calls it.
        /// </summary>
        System.Timers.Timer timer;

        public ConnectionsDlg(RoadrunnerIF C5IF)
        {
            roadrunnerIf = C5IF;

            InitializeComponent();

            // Names follow the designer layout: left column starter, repeaters and groups; right
            // column lanes 1 to 10.
            levelControl1.name = "Starter";
            levelControl2.name = "Repeater 1";
            levelControl3.name = "Repeater 2";
            levelControl4.name = "Repeater 3";
            levelControl5.name = "Group 1";
            levelControl6.name = "Group 2";
            levelControl7.name = "Group 3";
            levelControl8.name = "Group 4";
            levelControl9.name = "Lane 1";
            levelControl10.name = "Lane 2";
            levelControl11.name = "Lane 3";
            levelControl12.name = "Lane 4";
            levelControl13.name = "Lane 5";
            levelControl14.name = "Lane 6";
            levelControl15.name = "Lane 7";
            levelControl16.name = "Lane 8";
            levelControl17.name = "Lane 9";
            levelControl18.name = "Lane 10";

		    // Sends the first request at once, because the timer's first Elapsed only comes 500 ms
		    // after Start.
		    timer_Elapsed(this, null);


            timer = new System.Timers.Timer(500);
            timer.Elapsed += new System.Timers.ElapsedEventHandler(timer_Elapsed);
            timer.AutoReset = true;
            timer.Start();
        }

        /// <summary>
        /// Typed EventArgs so it works as an ElapsedEventHandler and can also be called directly
        /// with null; neither argument is read.
        /// </summary>
        private void timer_Elapsed(object sender, EventArgs e)
	    {
            List<byte> TxMessage = new List<byte>() { 0xFE, 0xED, 0, 4, 4 };
            // The helper gets the list before it is copied to an array, so any change it makes to
            // the list is part of the bytes sent.
            RoadrunnerIF.CalcChecksumAndCheckForFE(TxMessage);

            byte[] buffer = TxMessage.ToArray();
            roadrunnerIf.sendMessage(buffer, buffer.Length);
         }

        /// <summary>
        /// Same send pattern as timer_Elapsed with a different fixed payload.
        /// </summary>
        public void requestTimersStatus()
        {
            List<byte> TxMessage = new List<byte>() { 0xFE, 0xED, 0, 6, 2, 0x82, 0x3E };
            RoadrunnerIF.CalcChecksumAndCheckForFE(TxMessage);

            byte[] buffer = TxMessage.ToArray();
            roadrunnerIf.sendMessage(buffer, buffer.Length);
         }

        /// <summary>
        /// Levels come straight from the message; battery levels come from Globals.battLevels,
        /// where the starter uses index 63, group 1 index 0, groups 2 to 4 indices 31 to 33, and
        /// lanes 1 to 10 indices 1 to 10.
        /// </summary>
        public void setLinkLevels(PCIFLinkLevelsMessage message)
        {
            // A link level of 0 overwrites the shared entry with -1 before it is shown, so the
            // stale reading is cleared for every reader of Globals.battLevels; for example,
            // starter 0 sets battLevels[63] to -1.
            levelControl1.level = message.starter;
            if (message.starter == 0)
            {
                Globals.battLevels[63] = -1;
            }
            levelControl1.battLevel = Globals.battLevels[63];
            System.Console.WriteLine("St - "+Globals.battLevels[63].ToString());

            // Repeaters read no battLevels entry; their battery level is always -1, whatever the
            // link level.
            levelControl2.level = message.repeater1;
            levelControl2.battLevel = -1;

            levelControl3.level = message.repeater2;
            levelControl3.battLevel = -1;

            levelControl4.level = message.repeater3;
            levelControl4.battLevel = -1;

            levelControl5.level = message.group1;
            if (message.group1 == 0)
            {
                Globals.battLevels[0] = -1;
            }
            levelControl5.battLevel = Globals.battLevels[0];

            levelControl6.level = message.group2;
            if (message.group2 == 0)
            {
                Globals.battLevels[31] = -1;
            }
            levelControl6.battLevel = Globals.battLevels[31];

            levelControl7.level = message.group3;
            if (message.group3 == 0)
            {
                Globals.battLevels[32] = -1;
            }
            levelControl7.battLevel = Globals.battLevels[32];

            levelControl8.level = message.group4;
            if (message.group4 == 0)
            {
                Globals.battLevels[33] = -1;
            }
            levelControl8.battLevel = Globals.battLevels[33];

            levelControl9.level = message.lane1;
            if (message.lane1 == 0)
            {
                Globals.battLevels[1] = -1;
            }
            levelControl9.battLevel = Globals.battLevels[1];

            levelControl10.level = message.lane2;
            if (message.lane2 == 0)
            {
                Globals.battLevels[2] = -1;
            }
            levelControl10.battLevel = Globals.battLevels[2];

            levelControl11.level = message.lane3;
            if (message.lane3 == 0)
            {
                Globals.battLevels[3] = -1;
            }
            levelControl11.battLevel = Globals.battLevels[3];

            levelControl12.level = message.lane4;
            if (message.lane4 == 0)
            {
                Globals.battLevels[4] = -1;
            }
            levelControl12.battLevel = Globals.battLevels[4];

            levelControl13.level = message.lane5;
            if (message.lane5 == 0)
            {
                Globals.battLevels[5] = -1;
            }
            levelControl13.battLevel = Globals.battLevels[5];

            levelControl14.level = message.lane6;
            if (message.lane6 == 0)
            {
                Globals.battLevels[6] = -1;
            }
            levelControl14.battLevel = Globals.battLevels[6];

            levelControl15.level = message.lane7;
            if (message.lane7 == 0)
            {
                Globals.battLevels[7] = -1;
            }
            levelControl15.battLevel = Globals.battLevels[7];

            levelControl16.level = message.lane8;
            if (message.lane8 == 0)
            {
                Globals.battLevels[8] = -1;
            }
            levelControl16.battLevel = Globals.battLevels[8];

            levelControl17.level = message.lane9;
            if (message.lane9 == 0)
            {
                Globals.battLevels[9] = -1;
            }
            levelControl17.battLevel = Globals.battLevels[9];

            levelControl18.level = message.lane10;
            if (message.lane10 == 0)
            {
                Globals.battLevels[10] = -1;
            }
            levelControl18.battLevel = Globals.battLevels[10];


        }



        /// <summary>
        /// Stopping and disposing the timer ends the polling; without this, requests would keep
        /// being sent after the dialog closes.
        /// </summary>
        private void ConnectionsDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            timer.Stop();
            timer.Dispose();
        }

    }
}
