/*
 * Stores event definitions keyed by event number, plus containers grouping heats under events.
 * EventSet keeps a plain list of Event objects, and every lookup scans it with Find by
 * eventNumber, taking the first match. setEventName creates an entry when none exists, but
 * setEventGender ignores unknown numbers, so a name must be set before a gender. Missing events
 * give defaults: an empty name, Gender.NA, or a blank Event.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace RoadrunnerIFApp
{
	public class HeatNumber
	{
		public int heatNumber = 0;
		public LaneList laneList = new LaneList();
		public GroupList groupList = new GroupList();
	}

	public class EventNumber
	{
		public int eventNumber = 0;
		public List<HeatNumber> heats = new List<HeatNumber>();
	}

	public class Event
	{
		public int eventNumber = 0;
		public string eventName = "";
		public Gender gender;

		public override string ToString()
		{
			return eventName;
		}
	}

	public class EventSet
	{
		public List<Event> events = new List<Event>();
		public string name = "";

		public EventSet()
		{
		}

		public EventSet(string dsName)
		{
			name = dsName;
		}

		public override string ToString()
		{
			return name;
		}

		public void setEventSetName(string dsName)
		{
			name = dsName;
		}

		public List<Event> getEventList()
		{
			return events;
		}

		public List<int> getEventNumbersWithNoAssignedName()
		{
			var eventNumbers = new List<int>();

			// Scans the fixed range 1 to 250 inclusive; with events 1 and 3 defined, the result is
			// 2, 4, 5 … 250, and numbers outside the range are never reported.
			for (var number = 1; number <= 250; number++)
			{
				var ev = events.Find(item => item.eventNumber == number);
				if (ev == null)
				{
					eventNumbers.Add(number);
				}
			}

			eventNumbers.Sort();

			return eventNumbers;
		}

		/// <summary>
		/// Adds without checking for an existing number, so a duplicate stays in the list but
		/// lookups only ever reach the earlier entry.
		/// </summary>
		public void addEvent(Event en)
		{
			events.Add(en);
		}

		public bool eventExists(Event evnt)
		{
			var ev = events.Find(item => item.eventNumber == evnt.eventNumber);
			if (ev == null)
				return false;

			return true;
		}

		public void setEventName(int eventNumber, string name)
		{
			var ev = events.Find(item => item.eventNumber == eventNumber);

			if (ev == null)
			{
				ev = new Event();
				ev.eventNumber = eventNumber;
				ev.eventName = name;

				events.Add(ev);

				return;
			}

			ev.eventName = name;
		}

		public void setEventGender(int eventNumber, Gender gender)
		{
			var ev = events.Find(item => item.eventNumber == eventNumber);

			// An unknown number is a silent no-op here, unlike setEventName, which creates the
			// event.
			if (ev == null)
			{
				return;
			}

			ev.gender = gender;
		}

		public Gender getEventGender(int eventNumber)
		{
			var ev = events.Find(item => item.eventNumber == eventNumber);
			if (ev == null)
			{
				return Gender.NA;
			}

			return ev.gender;
		}

		public void removeEventName(int eventNumber)
		{
			var ev = events.Find(item => item.eventNumber == eventNumber);
			if (ev == null)
			{
				return;
			}

			events.Remove(ev);
		}

		public void clearAllEventNames()
		{
			events.Clear();
		}

		public string getEventName(int eventNumber)
		{
			var ev = events.Find(item => item.eventNumber == eventNumber);
			if (ev != null)
			{
				return ev.eventName;
			}

			return "";
		}

		public Event getEvent(int eventNumber)
		{
			var ev = events.Find(item => item.eventNumber == eventNumber);
			if (ev == null)
			{
				// The blank Event is new and not added to the list, so changes made to it are not
				// kept in the set.
				return new Event { eventName = "", eventNumber = 0, gender = Gender.NA };
			}

			return ev;
		}
	}
}
