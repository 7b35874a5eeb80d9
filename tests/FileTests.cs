/*
 * Checks reading and writing the events file and the File menu actions. The round trip uses
 * EventDb directly. The other tests open the main window on a file written by
 * Helpers.SetEventsFile. For dialogs, they set a handler with Helpers.OnFileDialog or OnModal
 * before the click that blocks in the dialog. Paths come from random names under the temp folder,
 * so one test's files do not meet another's.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Events.Tests
{
    public class FileTests
    {
        [Fact]
        public void SaveThenOpenKeepsEveryField()
        {
            // The first record sets all six fields and a dismissal date, and the second has the
            // opposite flags, so each flag is checked both ways.
            EventRecord rec = Helpers.Event("Mum", new DateTime(1960, 12, 12), 5, 2, true, true);
            rec.DismissDate = new DateTime(2026, 12, 9);
            EventDb db = new EventDb();
            db.Add(rec);
            db.Add(Helpers.Event("Dentist", new DateTime(2030, 1, 25), 3, 0, false, false));
            string path = Path.GetTempFileName();
            Assert.True(db.WriteToFile(path));

            EventDb read = new EventDb();
            Assert.True(read.LoadFromFile(path));
            // Records come back in the order they were added, not sorted by name.
            Assert.Equal(new string[] { "Mum", "Dentist" }, new string[] { read[0].Caption, read[1].Caption });
            Assert.Equal(new DateTime(1960, 12, 12), read[0].Date);
            Assert.Equal(5, read[0].DaysBefore);
            Assert.Equal(2, read[0].DaysAfter);
            Assert.True(read[0].Perpetual);
            Assert.True(read[0].Anniversary);
            Assert.Equal(new DateTime(2026, 12, 9), read[0].DismissDate);
            Assert.False(read[1].Perpetual);
            Assert.False(read[1].Anniversary);
        }

        [Fact]
        public void OpenReadsATableWithNothingBeforeIt()
        {
            string path = Path.GetTempFileName();
            // A table with no XML declaration and only a caption and a date must still load.
            File.WriteAllText(path, "<EventTable><EventEntry><EventCaption>Mum</EventCaption><EventDate>1960-12-12</EventDate></EventEntry></EventTable>");
            EventDb db = new EventDb();
            Assert.True(db.LoadFromFile(path));
            Assert.Equal("Mum", db[0].Caption);
        }

        /// <summary>
        /// Text that is not XML, and XML whose root is not EventTable, must both make LoadFromFile
        /// return false.
        /// </summary>
        [Theory]
        [InlineData("this is not XML")]
        [InlineData("<?xml version='1.0'?><Other><EventEntry/></Other>")]
        public void OpenFailsOnAFileThatIsNotAnEventTable(string content)
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, content);
            Assert.False(new EventDb().LoadFromFile(path));
        }

        [Fact]
        public void ExportWritesEachListedEventInTheListsOrder()
        {
            Helpers.SetEventsFile(Helpers.Event("Mum", new DateTime(1960, 12, 12), 5, 2, true, true),
                Helpers.Event("Dentist", new DateTime(2030, 1, 25), 3, 0, false, false));
            string export = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".txt");
            using (MainFrm frm = Helpers.OpenMainWindow())
            {
                // The save dialog handler is set before the menu click that opens the dialog.
                Helpers.OnFileDialog(export, "Save");
                Helpers.Field<ToolStripMenuItem>(frm, "FileExportMenuItem").PerformClick();
            }
            // Lines follow the list's name order, Dentist before Mum, with day-first dates.
            Assert.Equal(new string[] { "Dentist [Event date: 25/01/2030]", "Mum [Event date: 12/12/1960]" },
                File.ReadAllLines(export));
        }

        [Fact]
        public void SaveAsButtonWritesUnderTheNewName()
        {
            Helpers.SetEventsFile(Helpers.Event("Mum", new DateTime(1960, 12, 12), 5, 2, true, true));
            string saved = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            using (MainFrm frm = Helpers.OpenMainWindow())
            {
                Helpers.OnFileDialog(saved, "Save");
                Helpers.Field<ToolStripButton>(frm, "SaveAsToolbarButton").PerformClick();
                // The title takes the new file's name.
                Assert.EndsWith(Path.GetFileName(saved), frm.Text);
            }
            EventDb db = new EventDb();
            Assert.True(db.LoadFromFile(saved));
            Assert.Equal("Mum", db[0].Caption);
        }

        [Fact]
        public void SaveAsFailureNamesThePathThatFailed()
        {
            Helpers.SetEventsFile(Helpers.Event("Mum", new DateTime(1960, 12, 12), 5, 2, true, true));
            // The random folder in this path is never created, so the write fails.
            string saved = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "New.xml");
            string said = "";
            using (MainFrm frm = Helpers.OpenMainWindow())
            {
                Helpers.OnFileDialog(saved, "Save");
                Helpers.OnModal("MessageBoxForm", delegate (Form box)
                {
                    said = Helpers.Field<string>(box, "msgbox_text");
                    Helpers.Click(box, "OK");
                });
                Helpers.Field<ToolStripMenuItem>(frm, "FileSaveAsMenuItem").PerformClick();
            }
            // The message must name the exact path that failed.
            Assert.Equal("There were some errors while writing the databse to\n'" + saved + "'", said);
        }

        [Fact]
        public void NewGivesAnEmptyDatabase()
        {
            Helpers.SetEventsFile(Helpers.Event("Mum", new DateTime(1960, 12, 12), 5, 2, true, true));
            using (MainFrm frm = Helpers.OpenMainWindow())
            {
                Helpers.Field<ToolStripMenuItem>(frm, "FileNewMenuItem").PerformClick();
                Assert.Empty(Helpers.Field<ListView>(frm, "listEvents").Items);
                Assert.Equal("Events - (New Database)", frm.Text);
            }
        }

        [Fact]
        public void ClosingStoresTheSettings()
        {
            string path = Helpers.SetEventsFile(Helpers.Event("Mum", new DateTime(1960, 12, 12), 5, 2, true, true));
            // The window is closed directly rather than in a using block, since closing is what
            // stores the settings.
            MainFrm frm = Helpers.OpenMainWindow();
            frm.Size = new Size(600, 450);
            Helpers.Field<ListView>(frm, "listEvents").Columns[0].Width = 200;
            // One click on the date header gives DateAscending.
            Helpers.Raise(Helpers.Field<ListView>(frm, "listEvents"), "OnColumnClick", new ColumnClickEventArgs(1));
            frm.Close();

            UserConfig conf = new UserConfig();
            Assert.True(conf.Load());
            Assert.Equal(path, conf.WorkDir + conf.DbFileName);
            Assert.Equal("DateAscending", conf.SortType);
            Assert.Equal(new Size(600, 450), conf.DlgSize);
            Assert.Equal(200, conf.ListViewColumnWidth[0]);
            // SetDefault puts the column widths back to 150 and 75.
            conf.SetDefault();
            Assert.Equal(new int[] { 150, 75 }, conf.ListViewColumnWidth);
        }
    }
}
