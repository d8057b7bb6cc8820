/*
 * Tracks split times per lane, starting with lanes 1–10 and no times; the last split in a lane is
 * its latest time. Times are appended with addSplitTime or replaced with setSplitTimes, and both
 * add any missing lane number. calculatePlaces ranks lanes by their last split, with dead heats
 * sharing a place, then sorts the list back into lane-number order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RoadrunnerInterface;

namespace RoadrunnerIFApp
{
    /// <summary>
    /// place stays 0 for a lane with no splits after calculatePlaces.
    /// </summary>
    public class LaneInfo
    {
        public System.Int32 laneNumber = new System.Int32();

        public List<System.UInt32> splitTimes = new List<UInt32>();

        public System.Int32 place = new System.Int32();
    }

    /// <summary>
    /// Orders lanes that have times first, ascending by last split time; lanes without times go
    /// last, and equal last times compare as 0.
    /// </summary>
    public class PlaceSorter : IComparer<LaneInfo>
    {
        public int Compare(LaneInfo x, LaneInfo y)
        {
            // zero split times goes to the bottom of the pile.
            if ((x.splitTimes.Count == 0) && (y.splitTimes.Count > 0))
                return 1;

            // zero split times goes to the bottom of the pile.
            if ((x.splitTimes.Count > 0) && (y.splitTimes.Count == 0))
                return -1;

            // Two lanes without times rank equally.
            if ((x.splitTimes.Count == 0) && (y.splitTimes.Count == 0))
                return 0;

            // no two entries should finish at the same time, unless a dead heat.
            if (x.splitTimes.Last<System.UInt32>() < y.splitTimes.Last<System.UInt32>())
                return -1;

            if (x.splitTimes.Last<System.UInt32>() > y.splitTimes.Last<System.UInt32>())
                return 1;

            return 0;
        }
    }

    /// <summary>
    /// Ascending lane number; used to put the list back into lane order after ranking.
    /// </summary>
    public class LaneSorter : IComparer<LaneInfo>
    {
        public int Compare(LaneInfo x, LaneInfo y)
        {
            if (x.laneNumber < y.laneNumber)
                return -1;

            if (x.laneNumber > y.laneNumber)
                return 1;

            return 0;
        }
    }

    public class LaneList
    {
        public List<LaneInfo> lanes;

        public LaneList()
        {
            lanes = new List<LaneInfo>();
            for (int i = 1; i <= 10; i++)
            {
                LaneInfo laneInfo = new LaneInfo();
                laneInfo.laneNumber = i;
                lanes.Add(laneInfo);
            }
        }

        public System.Boolean isEmpty()
        {
            foreach (LaneInfo item in lanes)            
                if (item.splitTimes.Count > 0)
                    return false;            
            return true;
        }

        public void clearTimes()
        {
            foreach (LaneInfo item in lanes)
                item.splitTimes.Clear();
        }

        public LaneInfo getLaneInfo(System.Int32 laneNumber)
        {            
            return lanes.Find(delegate(LaneInfo item) { return item.laneNumber == laneNumber; });
        }

        /// <summary>
        /// Returns -1 for an unknown lane, unlike 0 for a known lane that has no splits.
        /// </summary>
        public System.Int32 getNumberOfSplits(System.Int32 laneNumber)
        {
            LaneInfo ans = lanes.Find(delegate(LaneInfo item) { return item.laneNumber == laneNumber; });

            if (ans != null)
                return ans.splitTimes.Count;

            return -1;
        }

        /// <summary>
        /// For lanes 1–10 returns the next split number, count+1, capped at 10: 3 splits give 4 and
        /// 12 splits give 10; a missing lane gives 1.
        /// </summary>
        public System.Byte[] getNextSplitNumbers()
        {
            // Ten zero bytes, one per lane, indexed by lane-1.
            System.Byte[] ret = Enumerable.Repeat(new byte(), 10).ToArray(); 
            for(int lane=1;lane<=10;lane++)
            {
            // find lane number info.
                 LaneInfo laneInfo = lanes.Find(delegate(LaneInfo item) { return item.laneNumber == lane; });
                 if (laneInfo == null)
                 {
                     ret[lane - 1] = 1;
                     continue;
                 }
                 ret[lane - 1] = (System.Byte)(laneInfo.splitTimes.Count() + 1);
                 if (ret[lane - 1] > 10)
                     ret[lane - 1] = 10;
            }
            return ret;
        }

        /// <summary>
        /// Creates the lane when it is missing, so lane numbers outside 1–10 can enter the list.
        /// </summary>
        public void addSplitTime(System.Int32 lane, System.UInt32 time)
        {            
            LaneInfo i = lanes.Find(delegate(LaneInfo item) { return item.laneNumber == lane;});

            if (i == null)
            {
                i = new LaneInfo();
                i.laneNumber = lane;
                i.splitTimes = new List<UInt32>();
                lanes.Add(i);
            }
            i.splitTimes.Add(time);
        }

        public System.Int32 getNumberOfActiveLanes()
        {
            System.Int32 ret = 0;
            foreach(LaneInfo item in lanes)
                if (item.splitTimes.Count > 0)
                    ret++;
            return ret;
        }

        /// <summary>
        /// 0 covers both an unknown lane and a lane with no splits.
        /// </summary>
        public System.UInt32 getLastTimeForLane(System.Int32 laneNumber)
        {
            LaneInfo li = lanes.Find(delegate(LaneInfo item) { return item.laneNumber == laneNumber;});
            if ((li == null) || (li.splitTimes.Count() == 0))
                return 0;
            return li.splitTimes.Last();
        }

        public void removeLastSplit(System.Int32 laneNumber)
        {
            LaneInfo li = lanes.Find(delegate(LaneInfo item) { return item.laneNumber == laneNumber; });
            if ((li == null) || (li.splitTimes.Count == 0))
                return;
            li.splitTimes.RemoveAt(li.splitTimes.Count - 1);
        }

        /// <summary>
        /// Assigns the caller's list object itself, so later changes the caller makes to that list
        /// show up in this lane.
        /// </summary>
        public void setSplitTimes(System.Int32 laneNumber, List<System.UInt32> splitTimes)
        {
            LaneInfo i = lanes.Find(delegate(LaneInfo item) { return item.laneNumber == laneNumber; });

            if (i == null)
            {
                i = new LaneInfo();
                i.laneNumber = laneNumber;
                i.splitTimes = new List<UInt32>();
                lanes.Add(i);
            }
            i.splitTimes = splitTimes;
        }
        
        /// <summary>
        /// Returns the place from the most recent calculatePlaces, or 0 for an unknown lane.
        /// </summary>
        public System.Int32 getPlace(System.Int32 laneNumber)
        {
            LaneInfo i = lanes.Find(delegate(LaneInfo item) { return item.laneNumber == laneNumber; });
            if (i == null)
                return 0;
            return i.place;
        }

        /// <summary>
        /// place is the last rank given, switchPlace counts extra lanes tied at that rank, and time
        /// holds the previous finish. Trace for finishes 100, 100, 120: the first gets place 1; the
        /// second equals 100, so it also gets 1 and switchPlace becomes 1; the third gets 1+1+1 =
        /// 3. Empty lanes are sorted last and get place 0.
        /// </summary>
        public void calculatePlaces()
        {
            // sort by finish time
            lanes.Sort(new PlaceSorter());

            System.Int32 place = 0;
            System.Int32 switchPlace = 0;
            System.UInt32 time = 0;
            for (int i = 0; i < lanes.Count; i++)
            {
                if (lanes[i].splitTimes.Count == 0)
                    lanes[i].place = 0;
                else
                {
                    // deadheat?
                    if (lanes[i].splitTimes.Last<System.UInt32>() == time)
                    {
                        lanes[i].place = place;
                        switchPlace++;
                    }
                    else
                    {
                        place++;
                        place += switchPlace;
                        lanes[i].place = place;

                        switchPlace = 0;
                    }
                    time = lanes[i].splitTimes.Last<System.UInt32>();
                }
            }

            // Restores lane-number order so callers that walk lanes by position see lanes in
            // order.
            lanes.Sort(new LaneSorter());
        }
    }
}
