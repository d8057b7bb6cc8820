/*
 * Exercises the static EventSets store. The first test builds, renames and removes sets through
 * its API, and checks that a change made after deleting the settings file writes that file again.
 * It then empties memory, rereads the file with Settings.ReadSettingsFile, and blanks an event
 * name through the events dialog grid. The second test checks EventSet's own rules and how
 * EventSets answers when it holds no set. Both share the App collection fixture, so the static
 * store and the settings file carry over between tests, and the tests call clearEventSets before
 * relying on the store.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RoadrunnerIFApp;
using Xunit;

namespace RoadrunnerIFApp.Tests
{
    [Collection("App")]
    public class EventSetTests
    {
        private AppFixture app;

        public EventSetTests(AppFixture fixture)
        {
            app = fixture;
        }

        [Fact]
        public void eventSetsAreSavedAndReadBackAtStart()
        {
            // Start empty, because other tests in the collection use the same static event sets.
            EventSets.clearEventSets();
            EventSets.addEventSet(new EventSet("Saturday"));
            EventSets.addEventSet(new EventSet("Sunday"));
            EventSets.addEventSet(new EventSet("Spare"));
            // Saturday was added first, so this selects index 0, and the setEventName calls below
            // go to Saturday.
            EventSets.setCurrentEventSetIndexToEventSetName("Saturday");
            EventSets.setEventName(1, "100m");
            EventSets.setEventName(2, "200m");
            EventSets.getCurrentEventSet().setEventGender(2, Gender.FEMALE);
            EventSets.setEventName(3, "Mile");
            // Event 3 is named and then removed, so after the reread it must come back as an empty
            // string rather than Mile.
            EventSets.removeEventName(3);
            // Renames by index: index 1 is Sunday, the second set added.
            EventSets.renameEventSet(1, "Sunday Relays");
            EventSets.setCurrentEventSetIndex(1);
            EventSets.setEventName(5, "4x100");
            // Removing index 2 drops Spare, which leaves Saturday and Sunday Relays.
            EventSets.removeEventSet(2);
            EventSets.setCurrentEventSetIndex(0);
            // The settings file is deleted just before the next change, so finding it again
            // afterwards shows that setEventName writes the file.
            File.Delete(Settings.settingsFileName);
            EventSets.setEventName(2, "200m Girls");
            Assert.True(File.Exists(Settings.settingsFileName));

            // Empties memory, so every value asserted below must come from the file that
            // ReadSettingsFile loads.
            EventSets.eventSets.Clear();
            Settings.ReadSettingsFile();

            Assert.Equal(new[] { "Saturday", "Sunday Relays" }, EventSets.eventSets.Select(set => set.name));
            Assert.Equal(0, EventSets.currentEventSetIndex);
            Assert.Equal("100m", EventSets.getEventName(1));
            Assert.Equal("200m Girls", EventSets.getEventName(2));
            Assert.Equal(Gender.FEMALE, EventSets.getCurrentEventSet().getEventGender(2));
            Assert.Equal("", EventSets.getEventName(3));
            Assert.Equal("4x100", EventSets.eventSets[1].getEventName(5));

            // Blanks the name cell of grid row 1 and closes the dialog on the UI thread; event 2
            // is then expected among the unassigned numbers.
            EditEventsDlg dlg = app.openDialog<EditEventsDlg>("editEventsItem");
            DataGridView grid = AppFixture.control<DataGridView>(dlg, "eventsDGV");
            app.ui(() =>
            {
                grid.CurrentCell = grid.Rows[1].Cells[1];
                grid.BeginEdit(true);
                grid.EditingControl.Text = "";
                grid.EndEdit();
                dlg.Close();
            });
            Assert.Contains(2, EventSets.getUnassignedEventNumbers());
        }

        [Fact]
        public void eventSetRules()
        {
            EventSet set = new EventSet("Rules");
            set.setEventName(7, "Mile");
            Assert.Equal("Mile", set.getEventName(7));
            set.setEventGender(8, Gender.MALE);
            // A gender alone does not create event 8: the event still does not exist, and its
            // gender reads back as NA.
            Assert.False(set.eventExists(new Event() { eventNumber = 8 }));
            Assert.Equal(Gender.NA, set.getEventGender(8));

            Assert.DoesNotContain(7, set.getEventNumbersWithNoAssignedName());
            Assert.Equal(249, set.getEventNumbersWithNoAssignedName().Count);
            set.removeEventName(7);
            Assert.Contains(7, set.getEventNumbersWithNoAssignedName());

            // With no sets and index 0 pointing past the end, the lookups give an empty name,
            // empty lists and a null current set instead of throwing.
            EventSets.clearEventSets();
            EventSets.currentEventSetIndex = 0;
            Assert.Equal("", EventSets.getEventName(1));
            Assert.Empty(EventSets.getEventsList());
            Assert.Empty(EventSets.getUnassignedEventNumbers());
            Assert.Null(EventSets.getCurrentEventSet());
            // Puts the shared static index back to -1, so later tests do not start with an index
            // into an empty list.
            EventSets.currentEventSetIndex = -1;
        }
    }
}
