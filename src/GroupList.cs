/*
 * Stores finish results for four timers. Each timer has a PlaceList of GroupFinishInfo entries,
 * each holding a time and a place. Timer numbers are 1-based, so timers 1–4 map to
 * groupTimes[0..3]; any other number makes the List indexer throw ArgumentOutOfRangeException.
 * addFinishTime keeps a timer's list ordered by place, and setFinishTimes rebuilds it with places
 * 1..n taken from list order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RoadrunnerIFApp
{
    public class GroupFinishInfo
    {
        public System.UInt32 finalTime = new System.UInt32();
        public System.Int32 place = new System.Int32();
    }

    public class PlaceList
    {
        public List<GroupFinishInfo> places = new List<GroupFinishInfo>();
    }

    public class GroupList
    {
        public List<PlaceList> groupTimes = new List<PlaceList>();

        /// <summary>
        /// Always creates exactly four timer slots, which the fixed indexes in isEmpty and
        /// getMaxTimes depend on.
        /// </summary>
        public GroupList()
        {
            groupTimes.Add(new PlaceList());
            groupTimes.Add(new PlaceList());
            groupTimes.Add(new PlaceList());
            groupTimes.Add(new PlaceList());
        }

        public System.Boolean isEmpty()
        {
            if ((groupTimes[0].places.Count > 0) ||
                (groupTimes[1].places.Count > 0) ||
                (groupTimes[2].places.Count > 0) ||
                (groupTimes[3].places.Count > 0))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Count plus one, cast to a byte: with 2 recorded places the result is 3; at 255 entries
        /// the cast wraps to 0.
        /// </summary>
        public System.Int32 getNextPlace(System.Int32 timerNumber)
        {
            return (System.Byte)(groupTimes[timerNumber - 1].places.Count + 1);
        }

        /// <summary>
        /// Returns 0 for a timer with no entries; otherwise the time of the last entry, which after
        /// addFinishTime belongs to the highest place.
        /// </summary>
        public System.UInt32 getLastTime(System.Int32 timerNumber)
        {
            if (groupTimes[timerNumber - 1].places.Count == 0)
                return 0;            
            else            
                return groupTimes[timerNumber - 1].places.Last().finalTime;            
        }

        public void addFinishTime(System.Int32 timerNumber, GroupFinishInfo gfi)
        {
            groupTimes[timerNumber - 1].places.Add(gfi);
            // List.Sort is not stable, so entries that share a place may change their relative
            // order.
            groupTimes[timerNumber - 1].places.Sort((a, b) => a.place.CompareTo(b.place));
        }

        /// <summary>
        /// Changes the first entry with the given place; when there is none, nothing happens.
        /// </summary>
        public void replaceTime(System.Int32 timerNumber, System.Int32 place, System.UInt32 time)
        {
            GroupFinishInfo gfi = groupTimes[timerNumber - 1].places.Find(
                delegate(GroupFinishInfo item) { return item.place == place; });
            if (gfi == null)
                return;

            gfi.finalTime = time;
        }

        /// <summary>
        /// Places come from list position, e.g. times [500, 620] give place 1 = 500 and place 2 =
        /// 620.
        /// </summary>
        public void setFinishTimes(System.Int32 timerNumber, List<System.UInt32> fTimes)
        {
            groupTimes[timerNumber - 1].places.Clear();

            for (int place = 1; place <= fTimes.Count; place++)
            {
                GroupFinishInfo gfi = new GroupFinishInfo();
                gfi.place = place;
                gfi.finalTime = fTimes[place - 1];
                groupTimes[timerNumber - 1].places.Add(gfi);
            }
        }

        public System.Int32 getMaxTimes()
        {
            System.Int32 ret = groupTimes[0].places.Count;
            if (groupTimes[1].places.Count > ret)
                ret = groupTimes[1].places.Count;
            if (groupTimes[2].places.Count > ret)
                ret = groupTimes[2].places.Count;
            if (groupTimes[3].places.Count > ret)
                ret = groupTimes[3].places.Count;
            return ret;
        }
    }
}
