/*
 * Process-wide static values shared across the application: system state, a timer, the live event
 * and heat numbers, a starter message, a drawing scale factor, a simulation flag and a race list.
 */
using RoadrunnerInterface;
using System;
using System.Drawing;
using System.Linq;
using System.Timers;

namespace RoadrunnerIFApp
{
    public static class Globals
    {
        public static SystemState systemState;
        public static System.Timers.Timer monitorGroupTimerTimer;
        public static System.Int32 liveEvent = 0;
        public static System.Int32 liveHeat = 0;
        public static System.String textMessageForStarter = "";
        public static SizeF scaleFactor = new SizeF(1.0f, 1.0f);
        public static System.Boolean simMode = false;            
        public static RaceList raceList = new RaceList();
        /// <summary>
        /// Has 64 entries, each starting at -1.
        /// </summary>
        public static System.Int32[] battLevels = Enumerable.Repeat(-1, 64).ToArray();
    }
}
