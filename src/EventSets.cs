/*
 * Keeps a process-wide list of EventSet objects and an index that picks the current one, with -1
 * meaning none is picked. Each method that changes the list, a set or the index calls
 * Settings.WriteSettingsFile afterwards, while lookups and reads do not. Name-based methods act on
 * the first set whose name equals the given string, and do nothing when there is no match.
 * Index-based and current-set methods check the index against the list bounds and skip
 * out-of-range values. clearEventSets and removeEventSet leave currentEventSetIndex as it was, so
 * every current-set method checks the range again before use.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RoadrunnerIFApp
{
    public static class EventSets
    {
        /// <summary>
        /// Shared by every caller; list order gives the indexes that currentEventSetIndex and
        /// removeEventSet/renameEventSet refer to.
        /// </summary>
        public static List<EventSet> eventSets = new List<EventSet>();
        /// <summary>
        /// -1 means no current set; any value outside 0..Count-1 is treated the same way by the
        /// readers below.
        /// </summary>
        public static System.Int32 currentEventSetIndex = -1;

        /// <summary>
        /// Stores the index without a range check; an out-of-range value only makes the current-set
        /// methods return their empty results.
        /// </summary>
        public static void setCurrentEventSetIndex(System.Int32 index)
        {
            currentEventSetIndex = index;
            Settings.WriteSettingsFile();
        }

        /// <summary>
        /// Picks index 0 when at least one set exists, otherwise -1; settings are written in both
        /// cases.
        /// </summary>
        public static void setCurrentEventSetIndexToFirst()
        {
            if (eventSets.Count > 0)
            {
                currentEventSetIndex = 0;
            }
            else
            {
                currentEventSetIndex = -1;
            }
            Settings.WriteSettingsFile();
        }

        /// <summary>
        /// Uses string == (ordinal, case-sensitive); when no set matches, the index stays unchanged
        /// and nothing is written.
        /// </summary>
        public static void setCurrentEventSetIndexToEventSetName(System.String esName)
        {
            EventSet item = EventSets.eventSets.Find(
                delegate(EventSet item1) { return item1.name == esName; });
            if (item != null)
            {
                currentEventSetIndex = EventSets.eventSets.IndexOf(item);
                Settings.WriteSettingsFile();
            }
        }

        public static void clearEventSets()
        {
            EventSets.eventSets.Clear();
            Settings.WriteSettingsFile();
        }

        public static void addEventSet(EventSet es)
        {
            EventSets.eventSets.Add(es);
            Settings.WriteSettingsFile();
        }

        /// <summary>
        /// True when at least one set has exactly this name; with duplicate names the first match
        /// is enough.
        /// </summary>
        public static bool eventSetExists(System.String esName)
        {
            if (EventSets.eventSets.Find(
                delegate(EventSet item) { return item.name == esName; }) == null)
                return false;
            else
                return true;
        }

        /// <summary>
        /// An unknown set name gives false instead of an error; otherwise the check is left to that
        /// EventSet.
        /// </summary>
        public static bool eventExists(System.String esName, Event evnt)
        {
            EventSet item = EventSets.eventSets.Find(
                delegate(EventSet item1) { return item1.name == esName; });
            if (item == null)
                return false;
            return item.eventExists(evnt);
        }

        /// <summary>
        /// Targets a set by name rather than the current set; a missing set is silently ignored and
        /// causes no write.
        /// </summary>
        public static void addEvent(System.String esName, Event evnt)
        {
            EventSet item = EventSets.eventSets.Find(
                delegate(EventSet item1) { return item1.name == esName; });
            if (item == null)
                return;
            item.addEvent(evnt);
            Settings.WriteSettingsFile();
        }

        /// <summary>
        /// Indexes below 0 or at or above Count are ignored, with no removal and no write.
        /// </summary>
        public static void removeEventSet(System.Int32 index)
        {
            if ((index > -1) && (index < eventSets.Count))
            {
                eventSets.RemoveAt(index);
                Settings.WriteSettingsFile();
            }
        }

        /// <summary>
        /// Same bounds rule as removeEventSet; the name is assigned as given, so it may match
        /// another set's name.
        /// </summary>
        public static void renameEventSet(System.Int32 index, System.String newName)
        {
            if ((index > -1) && (index < eventSets.Count))
            {
                eventSets.ElementAt(index).name = newName;
                Settings.WriteSettingsFile();
            }
        }

        /// <summary>
        /// Returns a new empty list when there is no valid current set, so callers can loop over
        /// the result without a null check.
        /// </summary>
        public static List<Event> getEventsList()
        {
            if ((currentEventSetIndex > -1) && (currentEventSetIndex < eventSets.Count))
            {
                return eventSets[currentEventSetIndex].getEventList();
            }
            else
            {
                return new List<Event>();
            }
        }

        public static List<System.Int32> getUnassignedEventNumbers()
        {
            if ((currentEventSetIndex > -1) && (currentEventSetIndex < eventSets.Count))
            {
                return eventSets[currentEventSetIndex].getEventNumbersWithNoAssignedName();
            }
            else
            {
                return new List<System.Int32>();
            }
        }

        /// <summary>
        /// Unlike addEvent, this always targets the current set and needs no name.
        /// </summary>
        public static void addEventName(Event en)
        {
            if ((currentEventSetIndex > -1) && (currentEventSetIndex < eventSets.Count))
            {
                eventSets[currentEventSetIndex].addEvent(en);
                Settings.WriteSettingsFile();
            }
        }

        public static void setEventName(System.Int32 eventNumber, System.String name)
        {
            if ((currentEventSetIndex > -1) && (currentEventSetIndex < eventSets.Count))
            {
                eventSets[currentEventSetIndex].setEventName(eventNumber, name);
                Settings.WriteSettingsFile();
            }
        }

        public static void removeEventName(System.Int32 eventNumber)
        {
            if ((currentEventSetIndex > -1) && (currentEventSetIndex < eventSets.Count))
            {
                eventSets[currentEventSetIndex].removeEventName(eventNumber);
                Settings.WriteSettingsFile();
            }
        }

        public static void clearAllEventNames()
        {
            if ((currentEventSetIndex > -1) && (currentEventSetIndex < eventSets.Count))
            {
                eventSets[currentEventSetIndex].clearAllEventNames();
                Settings.WriteSettingsFile();
            }
        }

        /// <summary>
        /// Returns a default-constructed Event when there is no valid current set, never null from
        /// this branch.
        /// </summary>
        public static Event getEvent(System.Int32 eventNumber)
        {
            if ((currentEventSetIndex > -1) && (currentEventSetIndex < eventSets.Count))
            {
                return eventSets[currentEventSetIndex].getEvent(eventNumber);
            }
            else
            {
                return new Event();
            }
        }

        /// <summary>
        /// An empty string stands for no current set.
        /// </summary>
        public static System.String getEventName(System.Int32 eventNumber)
        {
            if ((currentEventSetIndex > -1) && (currentEventSetIndex < eventSets.Count))
            {
                return eventSets[currentEventSetIndex].getEventName(eventNumber);
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Unlike the other current-set readers, this returns null when nothing is selected; the
        /// Count &gt; 0 test is already implied by the other two.
        /// </summary>
        public static EventSet getCurrentEventSet()
        {
            if ((currentEventSetIndex > -1) && 
                (eventSets.Count > 0) &&
                (currentEventSetIndex < eventSets.Count))
            {
                return eventSets[currentEventSetIndex];
            }
            return null;
        }
    }
}
