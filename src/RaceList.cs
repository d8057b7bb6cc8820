/*
 * Keeps the results collected so far as a two-level list: events hold heats, and each heat carries
 * the lane and group lists set for it. addRace creates the event and heat entries. The setters
 * only fill heats that addRace has already made, so addRace must come first. getHeats returns the
 * live heat list of an event, or an empty new list for an unknown event.
 */
using System;
using System.Collections.Generic;

namespace RoadrunnerIFApp
{
    /// <summary>
    /// Every race seen, by event and then heat.
    /// </summary>
    public class RaceList
    {
        public List<EventNumber> events = new List<EventNumber>();

        /// <summary>
        /// A heat already in the list is not added again.
        /// </summary>
        public void addRace(System.Int32 eventNumber, System.Int32 heatNumber)
        {
            EventNumber evnt = events.Find(item => item.eventNumber == eventNumber);
            if (evnt == null)
            {
                evnt = new EventNumber();
                evnt.eventNumber = eventNumber;
                events.Add(evnt);
            }
            if (evnt.heats.Find(item => item.heatNumber == heatNumber) == null)
            {
                HeatNumber heat = new HeatNumber();
                heat.heatNumber = heatNumber;
                evnt.heats.Add(heat);
            }
        }

        public List<HeatNumber> getHeats(System.Int32 eventNumber)
        {
            EventNumber evnt = events.Find(item => item.eventNumber == eventNumber);
            // The list returned here is a fresh one, so anything a caller adds to it is not kept.
            if (evnt == null)
                return new List<HeatNumber>();
            return evnt.heats;
        }

        public void setLaneList(System.Int32 eventNumber, System.Int32 heatNumber, LaneList laneList)
        {
            // An unknown event or heat leaves the list unchanged and raises no error.
            HeatNumber heat = getHeats(eventNumber).Find(item => item.heatNumber == heatNumber);
            if (heat != null)
                heat.laneList = laneList;
        }

        public void setGroupList(System.Int32 eventNumber, System.Int32 heatNumber, GroupList groupList)
        {
            HeatNumber heat = getHeats(eventNumber).Find(item => item.heatNumber == heatNumber);
            if (heat != null)
                heat.groupList = groupList;
        }
    }
}
