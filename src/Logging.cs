/*
 * Writes one heat's timing results, or one event, to disk under Settings.logFileDirectory in
 * several formats: an appended plain-text table, timestamped XML files, and CSV and LIF files
 * split into a lane part (_L) and a group part (_G). Every method first creates its target folder
 * and, if that fails, shows a warning and returns without writing anything. Lane rows come from
 * each lane's cumulative split times, and group rows come from the places lists of the first four
 * timer groups. Each time is formatted with Utils.convertTimeToString, and when
 * Settings.roundResults is set it goes through Utils.roundTimeUp first. The class keeps no state;
 * all input comes from parameters and Settings.
 */
#region Using Directives

using System;
using System.Linq;
using System.Windows.Forms;

#endregion

namespace RoadrunnerIFApp
{
    public static class Logging
    {
		#region Functions

        /// <summary>
        /// Appends a fixed-width report for one heat to Roadrunner_Log.txt: an event and heat
        /// heading, a lane table when laneList has lanes, and a place table when groupList has
        /// entries. Because the file is opened for append, each call adds another heat below the
        /// earlier ones.
        /// </summary>
        public static void logTextFile(int eventNum, int heatNum, LaneList laneList, GroupList groupList)
        {
			string logDirectory = Settings.logFileDirectory;

			try
			{
				// CreateDirectory succeeds quietly when the folder already exists, so only a real
				// failure such as a bad path or missing rights reaches the catch.
				System.IO.Directory.CreateDirectory(logDirectory);
			}
			catch(Exception)
			{
				MessageBox.Show("The log folder could not be created!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

            // The second argument true opens the file for append. This open is not inside a try,
            // so an I/O error here goes to the caller.
            System.IO.StreamWriter logfile = new System.IO.StreamWriter(Settings.logFileDirectory + "\\" + "Roadrunner_Log.txt", true);

            logfile.WriteLine("Event " + eventNum.ToString() + "  " + EventSets.getEvent(eventNum));
            logfile.WriteLine("Heat " + heatNum.ToString());
            logfile.WriteLine();

			if (!(laneList.isEmpty()))
			{
                // The header names ten split columns, but each lane writes one 12-character cell
                // per split it actually has, so a row can be shorter or longer than the header.
                logfile.Write("Lane "); 
                logfile.Write("  Split #1  ");
                logfile.Write("  Split #2  ");
                logfile.Write("  Split #3  ");
                logfile.Write("  Split #4  ");
                logfile.Write("  Split #5  ");
                logfile.Write("  Split #6  ");
                logfile.Write("  Split #7  ");
                logfile.Write("  Split #8  ");
                logfile.Write("  Split #9  ");
                logfile.WriteLine("  Split #10 ");
                logfile.WriteLine("=========================================================================================================");
				
				foreach (LaneInfo lane in laneList.lanes)
				{
					// Lanes with no recorded split are left out of the table.
					if (lane.splitTimes.Count > 0)
					{
                        // Centres the lane number in a 5-character cell: the inner format
                        // right-aligns to (5 + length) / 2 and the outer one pads to 5. Lane 3
                        // gives width 3, so "  3" becomes "  3  "; lane 12 gives width 3, so " 12"
                        // becomes " 12  ".
                        logfile.Write(String.Format("{0,-5}", String.Format("{0," + ((5 + lane.laneNumber.ToString().Length) / 2).ToString() + "}", lane.laneNumber.ToString())));
						foreach (uint splitInt in lane.splitTimes)
						{
							// Split times are stored as uint and cast to int for the Utils calls;
							// in the default unchecked context a value above int.MaxValue becomes
							// negative.
							int splitTime = (int)splitInt;
							string printText = Utils.convertTimeToString(splitTime, true);
							// With rounding on, the string is rebuilt from the rounded raw time,
							// so rounding happens before formatting and not on the text.
							if (Settings.roundResults) { printText = Utils.convertTimeToString(Utils.roundTimeUp(splitTime), true); }
                            // Same centring in a 12-character cell: a 9-character time gets width
                            // (12 + 9) / 2 = 10, so one leading space, and then two trailing
                            // spaces bring it to 12.
                            printText = String.Format("{0,-12}", String.Format("{0," + ((12 + printText.Length) / 2).ToString() + "}", printText));
                            logfile.Write(printText);
						}

                        logfile.WriteLine();
						
					}
				}

                logfile.WriteLine();
                logfile.WriteLine();
			}

            if (!(groupList.isEmpty()))
			{
                logfile.WriteLine("Place    Timer 1            Timer 2             Timer 3             Timer 4");
                logfile.WriteLine("=========================================================================================================");

                // The row count comes from getMaxTimes once, and rows are numbered from 1. Each
                // row reads places[ctr - 1] from groupTimes[0] to groupTimes[3], so groupTimes
                // needs at least four entries. A timer with fewer places writes 20 spaces so the
                // later columns stay aligned.
                for (int maxPlaces = groupList.getMaxTimes(), ctr = 1; ctr <= maxPlaces; ctr++)
                {
                    logfile.Write(String.Format("{0,-5}", String.Format("{0," + ((5 + ctr.ToString().Length) / 2).ToString() + "}", ctr.ToString())));

                    if (groupList.groupTimes[0].places.Count >= ctr)
                    {
                        string printText = Utils.convertTimeToString((int)groupList.groupTimes[0].places[ctr - 1].finalTime, true);
                        if (Settings.roundResults) { printText = Utils.convertTimeToString(Utils.roundTimeUp((int)groupList.groupTimes[0].places[ctr - 1].finalTime), true); }
                        // Centres the time in a 20-character cell, using the same width rule as
                        // the lane table.
                        printText = String.Format("{0,-20}", String.Format("{0," + ((20 + printText.Length) / 2).ToString() + "}", printText));
                        logfile.Write(printText);
                    }
                    else{logfile.Write("                    ");}


                    if (groupList.groupTimes[1].places.Count >= ctr)
                    {
                        string printText = Utils.convertTimeToString((int)groupList.groupTimes[1].places[ctr - 1].finalTime, true);
                        if (Settings.roundResults) { printText = Utils.convertTimeToString(Utils.roundTimeUp((int)groupList.groupTimes[1].places[ctr - 1].finalTime), true); }
                        printText = String.Format("{0,-20}", String.Format("{0," + ((20 + printText.Length) / 2).ToString() + "}", printText));
                        logfile.Write(printText);
                    }
                    else { logfile.Write("                    "); }


                    if (groupList.groupTimes[2].places.Count >= ctr)
                    {
                        string printText = Utils.convertTimeToString((int)groupList.groupTimes[2].places[ctr - 1].finalTime, true);
                        if (Settings.roundResults) { printText = Utils.convertTimeToString(Utils.roundTimeUp((int)groupList.groupTimes[2].places[ctr - 1].finalTime), true); }
                        printText = String.Format("{0,-20}", String.Format("{0," + ((20 + printText.Length) / 2).ToString() + "}", printText));
                        logfile.Write(printText);
                    }
                    else { logfile.Write("                    "); }


                    if (groupList.groupTimes[3].places.Count >= ctr)
                    {
                        string printText = Utils.convertTimeToString((int)groupList.groupTimes[3].places[ctr - 1].finalTime, true);
                        if (Settings.roundResults) { printText = Utils.convertTimeToString(Utils.roundTimeUp((int)groupList.groupTimes[3].places[ctr - 1].finalTime), true); }
                        printText = String.Format("{0,-20}", String.Format("{0," + ((20 + printText.Length) / 2).ToString() + "}", printText));
                        logfile.Write(printText);
                    }
                    else { logfile.Write("                    "); }

                    logfile.WriteLine();
                }

                logfile.WriteLine();
                logfile.WriteLine();
			}

            // Close flushes the buffered text, so until this point part of the report may not yet
            // be on disk.
            logfile.Close();
			logfile.Dispose();
        }


        /// <summary>
        /// Writes a whole event to an XML file named from the event number and the current local
        /// month, day, year, hour and minute. These fields are not zero-padded, so minute 5 appears
        /// as "5". Two calls in the same minute for the same event produce the same name.
        /// </summary>
        public static void logEventInXmlFile(int eventNumber)
		{
			DateTime timeNow = DateTime.Now;
			string logDirectory = Settings.logFileDirectory + "\\XML";

			try
			{
				System.IO.Directory.CreateDirectory(logDirectory);
			}
			catch(Exception)
			{
				MessageBox.Show("The XML log folder could not be created!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			
			string fileName = Settings.logFileDirectory + "\\XML" + 
							"\\Event_" + eventNumber.ToString() +
							"_" + timeNow.Month.ToString() + "_" + timeNow.Day.ToString() + "_" + timeNow.Year.ToString() + 
							"_" + timeNow.Hour.ToString() + "_" + timeNow.Minute.ToString() + ".xml";

			// The actual XML content is produced by XmlFunctions.WriteEventInXmlResultsFile; this
			// method only picks the folder and file name.
			XmlFunctions.WriteEventInXmlResultsFile(fileName,
													eventNumber);
		}


        /// <summary>
        /// Same naming scheme as logEventInXmlFile with "_Heat_" and the heat number added, and the
        /// lane and group lists are handed to XmlFunctions.WriteXmlResultsFile.
        /// </summary>
        public static void logXmlFile(int eventNum, int heatNum, LaneList laneList, GroupList groupList)
        {
			DateTime timeNow = DateTime.Now;
			string logDirectory = Settings.logFileDirectory + "\\XML";

			try
			{
				System.IO.Directory.CreateDirectory(logDirectory);
			}
			catch(Exception)
			{
				MessageBox.Show("The XML log folder could not be created!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			string fileName = Settings.logFileDirectory + "\\XML" + 
							"\\Event_" + eventNum.ToString() +
							"_Heat_" + heatNum.ToString() +
							"_" + timeNow.Month.ToString() + "_" + timeNow.Day.ToString() + "_" + timeNow.Year.ToString() + 
							"_" + timeNow.Hour.ToString() + "_" + timeNow.Minute.ToString() + ".xml";

			XmlFunctions.WriteXmlResultsFile(fileName,
													eventNum,
													heatNum,
													laneList,
													groupList);
        }

		/// <summary>
		/// Writes up to two header-less CSV files, fileName + "_L.csv" for lanes and fileName +
		/// "_G.csv" for groups. Either file is skipped when its list is empty. If the lane file
		/// cannot be opened, the method returns before the group file is tried.
		/// </summary>
		public static void logCSVFile(int eventNum, int heatNum, LaneList laneList, GroupList groupList)
		{
			DateTime timeNow = DateTime.Now;
			string logDirectory = Settings.logFileDirectory + "\\CSV";

			try
			{
				System.IO.Directory.CreateDirectory(logDirectory);
			}
			catch(Exception)
			{
				MessageBox.Show("The CSV log folder could not be created!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			string fileName = Settings.logFileDirectory + "\\CSV" + 
							"\\Event_" + eventNum.ToString() + 
							"_Heat_" + heatNum.ToString() +
							"_" + timeNow.Month.ToString() + "_" + timeNow.Day.ToString() + "_" + timeNow.Year.ToString() + 
							"_" + timeNow.Hour.ToString() + "_" + timeNow.Minute.ToString();

			if (laneList.isEmpty() == false)
			{
				System.IO.StreamWriter csvfileL;

				try
				{
					// Passing false overwrites any file with the same name, for example a second
					// save of the same heat within the same minute.
					csvfileL = new System.IO.StreamWriter(fileName + "_L.csv", false);
				}
				catch(Exception)
				{
					return;
				}
				
				foreach (LaneInfo lane in laneList.lanes)
				{
					if (lane.splitTimes.Count > 0)
					{
						// Each row holds the lane number followed by one field per cumulative
						// split, in stored order.
						csvfileL.Write(lane.laneNumber.ToString());
						foreach (uint splitInt in lane.splitTimes)
						{
							int splitTime = (int)splitInt;
							csvfileL.Write(",");

							string printText = Utils.convertTimeToString(splitTime, true);	//make sure it's kept at 3-digit precision
							if (Settings.roundResults) { printText = Utils.convertTimeToString(Utils.roundTimeUp(splitTime), true); }
							csvfileL.Write(printText);
						}
						
						csvfileL.WriteLine();
					}
				}

				csvfileL.WriteLine();

				csvfileL.Close();
				if (csvfileL != null){csvfileL.Dispose();}
			}


			if (groupList.isEmpty() == false)
			{
				System.IO.StreamWriter csvfileG;

				try
				{
					csvfileG = new System.IO.StreamWriter(fileName + "_G.csv", false);
				}
				catch(Exception)
				{
					return;
				}
				

				// Each row has the place number and then four timer fields separated by commas. A
				// timer with fewer places leaves its field empty, but the commas are still
				// written, so every row has exactly five fields.
				for (int maxPlaces = groupList.getMaxTimes(), ctr = 1; ctr <= maxPlaces; ctr++)
				{
					csvfileG.Write(ctr.ToString() + ",");

					if (groupList.groupTimes[0].places.Count >= ctr)
					{
						string printText = Utils.convertTimeToString((int)groupList.groupTimes[0].places[ctr-1].finalTime, true);	//make sure it's kept at 3-digit precision
						if (Settings.roundResults) { printText = Utils.convertTimeToString(Utils.roundTimeUp((int)groupList.groupTimes[0].places[ctr-1].finalTime), true); }
						csvfileG.Write(printText);
					}
					csvfileG.Write(",");

					if (groupList.groupTimes[1].places.Count >= ctr)
					{
						string printText = Utils.convertTimeToString((int)groupList.groupTimes[1].places[ctr-1].finalTime, true);	//make sure it's kept at 3-digit precision
						if (Settings.roundResults) { printText = Utils.convertTimeToString(Utils.roundTimeUp((int)groupList.groupTimes[1].places[ctr-1].finalTime), true); }
						csvfileG.Write(printText);
					}
					csvfileG.Write(",");

					if (groupList.groupTimes[2].places.Count >= ctr)
					{
						string printText = Utils.convertTimeToString((int)groupList.groupTimes[2].places[ctr-1].finalTime, true);	//make sure it's kept at 3-digit precision
						if (Settings.roundResults) { printText = Utils.convertTimeToString(Utils.roundTimeUp((int)groupList.groupTimes[2].places[ctr-1].finalTime), true); }
						csvfileG.Write(printText);
					}
					csvfileG.Write(",");

					if (groupList.groupTimes[3].places.Count >= ctr)
					{
						string printText = Utils.convertTimeToString((int)groupList.groupTimes[3].places[ctr-1].finalTime, true);	//make sure it's kept at 3-digit precision
						if (Settings.roundResults) { printText = Utils.convertTimeToString(Utils.roundTimeUp((int)groupList.groupTimes[3].places[ctr-1].finalTime), true); }
						csvfileG.Write(printText);
					}

					csvfileG.WriteLine();
				}

				csvfileG.WriteLine();

				csvfileG.Close();
				if (csvfileG != null){csvfileG.Dispose();}
			}
		}


		/// <summary>
		/// Writes LIF-style result files: a lane file with one row per lane that has splits, and a
		/// group file built from the first timer only. Both start with a header of event number, 1,
		/// heat number, event name, six empty fields, and the current time of day with milliseconds
		/// in invariant culture.
		/// </summary>
		public static void logLIFFile(int eventNum, int heatNum, LaneList laneList, GroupList groupList)
		{
			DateTime timeNow = DateTime.Now;
			string logDirectory = Settings.logFileDirectory + "\\LIF";

			try
			{
				System.IO.Directory.CreateDirectory(logDirectory);
			}
			catch(Exception)
			{
				MessageBox.Show("The LIF log folder could not be created!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			string fileName = Settings.logFileDirectory + "\\LIF" + 
							"\\Event_" + eventNum.ToString() + 
							"_Heat_" + heatNum.ToString() +
							"_" + timeNow.Month.ToString() + "_" + timeNow.Day.ToString() + "_" + timeNow.Year.ToString() + 
							"_" + timeNow.Hour.ToString() + "_" + timeNow.Minute.ToString();

			if (laneList.isEmpty() == false)
			{
				System.IO.StreamWriter lifFileL;

				try
				{
					lifFileL = new System.IO.StreamWriter(fileName + "_L.lif", false);
				}
				catch(Exception)
				{
					return;
				}

				// Fills each lane's place, which the rows below write, so it must run before the
				// loop.
				laneList.calculatePlaces();

				//HEADER LINE
				lifFileL.WriteLine(eventNum + ",1," + heatNum + "," + EventSets.getEvent(eventNum) + ",,,,,,," + 
									timeNow.ToString("H:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture));
				
				foreach (LaneInfo lane in laneList.lanes)
				{
					if (lane.splitTimes.Count > 0)
					{
						// The lane's final time is its last cumulative split, rounded when
						// Settings.roundResults is set.
						string printText = Utils.convertTimeToString((int)lane.splitTimes.Last(), true);	//make sure it's kept at 3-digit precision
						if(Settings.roundResults){printText = Utils.convertTimeToString(Utils.roundTimeUp((int)lane.splitTimes.Last()), true);}

						// Field order: place, empty, lane number, three empties, final time, three
						// empties, and then the quoted split list.
						lifFileL.Write(lane.place.ToString() + ",," + 
														lane.laneNumber.ToString() + ",,,," + 
														printText + 
														",,,,");

						lifFileL.Write("\"");
						// All splits go into one quoted field. Each entry is the cumulative time
						// followed by the lap time in parentheses: splits 30000 and 62000 give
						// laps 30000 and 32000. These entries are never rounded, even when
						// roundResults is set.
						int splitTimeDifference = 0;
						for (int i = 0; i < lane.splitTimes.Count; i++)
						{
							if (i == 0)
								splitTimeDifference = (int)lane.splitTimes[0];
							else
								splitTimeDifference = (int)(lane.splitTimes[i] - lane.splitTimes[i-1]);

							lifFileL.Write(Utils.convertTimeToString((int)lane.splitTimes[i], true) + 
											 " (" + Utils.convertTimeToString(splitTimeDifference, true) + ")");

							// After the last split the quote is closed and a comma added, and then
							// three more empty fields finish the row.
							if (i == lane.splitTimes.Count - 1)
								lifFileL.Write("\",");
							else
								lifFileL.Write(",");
						}

						lifFileL.WriteLine(",,,");
					}
				}

				lifFileL.WriteLine();

				lifFileL.Close();
				if (lifFileL != null){lifFileL.Dispose();}
			}


			if (groupList.isEmpty() == false)
			{
				System.IO.StreamWriter lifFileG;

				try
				{
					lifFileG = new System.IO.StreamWriter(fileName + "_G.lif", false);
				}
				catch(Exception)
				{
					return;
				}
				

				//HEADER LINE
				lifFileG.WriteLine(eventNum + ",1," + heatNum + "," + EventSets.getEvent(eventNum) + ",,,,,,," + 
									timeNow.ToString("H:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture));

				// Only groupTimes[0] is written. Each row uses that place's own place value and
				// final time, placed in the seventh field.
				foreach (GroupFinishInfo group in groupList.groupTimes[0].places)
				{
					string printText = Utils.convertTimeToString((int)group.finalTime, true);	//make sure it's kept at 3-digit precision
					if (Settings.roundResults) { printText = Utils.convertTimeToString(Utils.roundTimeUp((int)group.finalTime), true); }

					lifFileG.WriteLine(group.place.ToString() + ",,,,,," + 
														printText + 
														",,,,,,,,");
				}


				lifFileG.WriteLine();

				lifFileG.Close();
				if (lifFileG != null){lifFileG.Dispose();}
			}
		}

		#endregion
    }
}
