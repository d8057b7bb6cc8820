using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace RoadrunnerIFApp
{
    /// <summary>
    /// The settings file is plain XML in the working directory. It holds the event sets, the
    /// current set, the log folder and whether result times are rounded up.
    /// </summary>
    public static class Settings
    {
        public const System.String settingsFileName = "Settings.xml";
        public static System.String logFileDirectory = Path.Combine(Environment.CurrentDirectory, "Logs");
        public static System.Boolean roundResults = false;

        /// <summary>
        /// Replaces the event sets and settings with the file's. With no file there are no sets,
        /// the index is -1, logs go to a Logs folder in the working directory and times are not
        /// rounded.
        /// </summary>
        public static void ReadSettingsFile()
        {
            EventSets.eventSets.Clear();
            EventSets.currentEventSetIndex = -1;
            logFileDirectory = Path.Combine(Environment.CurrentDirectory, "Logs");
            roundResults = false;
            if (File.Exists(settingsFileName))
            {
                XElement root = XElement.Load(settingsFileName);
                foreach (XElement setElement in root.Elements("EventSet"))
                {
                    EventSet set = new EventSet((string)setElement.Attribute("name"));
                    foreach (XElement eventElement in setElement.Elements("Event"))
                    {
                        Event evnt = new Event();
                        evnt.eventNumber = (int)eventElement.Attribute("number");
                        evnt.eventName = (string)eventElement.Attribute("name");
                        evnt.gender = (Gender)Enum.Parse(typeof(Gender), (string)eventElement.Attribute("gender"));
                        set.addEvent(evnt);
                    }
                    EventSets.eventSets.Add(set);
                }
                EventSets.currentEventSetIndex = (int)root.Element("currentEventSetIndex");
                logFileDirectory = (string)root.Element("logFileDirectory");
                roundResults = (bool)root.Element("roundResults");
            }

            // Logging names its subfolders with backslashes. Under Mono, MONO_IOMAP maps them for
            // files but not for new folders, so the folders are made here.
            foreach (System.String folder in new System.String[] { "XML", "LIF", "CSV" })
                Directory.CreateDirectory(Path.Combine(logFileDirectory, folder));
        }

        public static void WriteSettingsFile()
        {
            XElement root = new XElement("Settings",
                new XElement("currentEventSetIndex", EventSets.currentEventSetIndex),
                new XElement("logFileDirectory", logFileDirectory),
                new XElement("roundResults", roundResults),
                EventSets.eventSets.Select(set => new XElement("EventSet",
                    new XAttribute("name", set.name),
                    set.events.Select(evnt => new XElement("Event",
                        new XAttribute("number", evnt.eventNumber),
                        new XAttribute("name", evnt.eventName),
                        new XAttribute("gender", evnt.gender))))));
            root.Save(settingsFileName);
        }
    }
}
