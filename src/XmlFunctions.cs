/*
 * Builds results XML with LINQ to XML and saves it to a file. It handles either one heat passed in
 * directly or every heat of an event held in Globals.raceList. Both paths share eventElement,
 * which looks up the event name, and heatElement, which recalculates lane places first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace RoadrunnerIFApp
{
    /// <summary>
    /// Writes results as XML: an event with its number and name, its heats, each lane with splits
    /// with its place and splits, and each group timer's places with their times.
    /// </summary>
    public static class XmlFunctions
    {
        public static void WriteXmlResultsFile(string fileName, int eventNum, int heatNum, LaneList laneList, GroupList groupList)
        {
            // This HeatNumber is never added to the race list; it only lets the single-heat path
            // reuse heatElement.
            HeatNumber heat = new HeatNumber();
            heat.heatNumber = heatNum;
            heat.laneList = laneList;
            heat.groupList = groupList;
            eventElement(eventNum, new List<HeatNumber>() { heat }).Save(fileName);
        }

        /// <summary>
        /// Writes every heat of the event that Globals.raceList holds.
        /// </summary>
        public static void WriteEventInXmlResultsFile(string fileName, int eventNumber)
        {
            // An event with no heats in the list still gets an Event element, just with no Heat
            // children.
            eventElement(eventNumber, Globals.raceList.getHeats(eventNumber)).Save(fileName);
        }

        private static XElement eventElement(int eventNumber, List<HeatNumber> heats)
        {
            return new XElement("Event",
                new XAttribute("number", eventNumber),
                new XAttribute("name", EventSets.getEventName(eventNumber)),
                heats.Select(heat => heatElement(heat)));
        }

        private static XElement heatElement(HeatNumber heat)
        {
            // Places are recomputed before writing so that each place attribute reflects the
            // splits at write time.
            heat.laneList.calculatePlaces();
            // Group timers are numbered 1 to 4 and read from groupTimes slots 0 to 3, and split
            // numbers count from 1 by position. In the download test, lane 10's second split of
            // 25678 is written as Split number 2 with the text 25.678.
            return new XElement("Heat",
                new XAttribute("number", heat.heatNumber),
                heat.laneList.lanes.Where(lane => lane.splitTimes.Count > 0).Select(lane => new XElement("Lane",
                    new XAttribute("number", lane.laneNumber),
                    new XAttribute("place", lane.place),
                    lane.splitTimes.Select((time, index) => new XElement("Split",
                        new XAttribute("number", index + 1), timeText(time))))),
                Enumerable.Range(1, 4).Where(timer => heat.groupList.groupTimes[timer - 1].places.Count > 0).Select(timer => new XElement("GroupTimer",
                    new XAttribute("number", timer),
                    heat.groupList.groupTimes[timer - 1].places.Select(gfi => new XElement("Place",
                        new XAttribute("number", gfi.place), timeText(gfi.finalTime))))));
        }

        private static string timeText(UInt32 time)
        {
            // With rounding on, 32501 becomes 32510 and is written as 32.510; with it off, it is
            // written as 32.501. Three digits are kept either way, so rounded times always end in
            // 0.
            if (Settings.roundResults)
                return Utils.convertTimeToString(Utils.roundTimeUp((int)time), true);
            return Utils.convertTimeToString((int)time, true);
        }
    }
}
