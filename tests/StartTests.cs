/*
 * Tests the main window's startup, its Help menu items and the Tools check-at-startup item. Each
 * test first prepares an events file, either through the settings or in the documents folder, and
 * then opens the main window. Private controls are read back by field name. Dialogs that an action
 * raises are answered by handlers registered with OnModal before that action runs, and the using
 * blocks release those handlers afterwards.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace Events.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowListsTheEventsFileNamedInTheSettings()
        {
            // Dentist is built here and passed second, so its placement in the list can be checked
            // against the order given.
            EventRecord dentist = Helpers.Event("Dentist", new DateTime(2030, 1, 25), 3, 0, false, false);
            // A dismiss date two days before the event date is what should make the notification
            // label start with "Dismissed ".
            dentist.DismissDate = new DateTime(2030, 1, 23);
            Helpers.SetEventsFile(Helpers.Event("Mum", new DateTime(1960, 12, 12), 5, 2, true, true), dentist);
            using (MainFrm frm = Helpers.OpenMainWindow())
            {
                ListView list = Helpers.Field<ListView>(frm, "listEvents");
                Assert.Equal(2, list.Items.Count);
                // Dentist comes first although it was passed after Mum, so the list is not kept in
                // the order the events were given.
                Assert.Equal("Dentist", list.Items[0].Text);
                // The expected text is day/month/year with two-digit day and month, so the test
                // depends on the date format the window uses.
                Assert.Equal("25/01/2030", list.Items[0].SubItems[1].Text);
                Assert.Equal("Mum", list.Items[1].Text);
                Assert.EndsWith("Events.xml", frm.Text);
                // The first listed event's title is expected in the detail field. Trim allows for
                // padding in the masked box.
                Assert.Equal("Dentist", Helpers.Field<MaskedTextBox>(frm, "txtTitle").Text.Trim());
                Assert.StartsWith("Dismissed ", Helpers.Field<Label>(frm, "lblDaysNotification").Text);
            }
        }

        [Fact]
        public void WithNoSettingsTheEventsFileInTheDocumentsFolderIsListed()
        {
            // Passing false means no exception is thrown when the key is already absent, so the
            // window starts with no stored settings.
            Registry.CurrentUser.DeleteSubKeyTree("Software\\Cyvovo\\Events", false);
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Events.xml");
            EventDb db = new EventDb();
            db.Add(Helpers.Event("Mum", new DateTime(1960, 12, 12), 5, 2, true, true));
            Assert.True(db.WriteToFile(path));
            // Both handlers must be registered before the window opens, because with no settings
            // the window raises a message box (answered OK) and a dialog (answered Cancel) while
            // starting.
            using (Helpers.OnModal("MessageBoxForm", box => Helpers.Click(box, "OK")))
            using (Helpers.OnModal("DialogForm", dlg => Helpers.Click(dlg, "Cancel")))
            using (MainFrm frm = Helpers.OpenMainWindow())
            {
                Assert.Equal("Mum", Helpers.Field<ListView>(frm, "listEvents").Items[0].Text);
            }
            File.Delete(path);
        }

        [Fact]
        public void AboutShowsNameAndVersion()
        {
            Helpers.SetEventsFile();
            using (MainFrm frm = Helpers.OpenMainWindow())
            {
                // Each top-level control's text is appended with a newline, so "Events\n" matches
                // a control whose text ends in "Events".
                string shown = "";
                Helpers.OnModal("AboutBox", delegate (Form about)
                {
                    foreach (Control c in about.Controls)
                    {
                        shown += c.Text + "\n";
                    }
                    Helpers.Click(about, "OK");
                });
                // PerformClick opens the About box modally. The handler fills shown while the box
                // is up, so the asserts below see its text.
                Helpers.Field<ToolStripMenuItem>(frm, "HelpAboutMenuItem").PerformClick();
                Assert.Contains("Events\n", shown);
                Assert.Contains("Version 1.0.0", shown);
                Assert.Contains("Cyvovo Selbera", shown);
            }
        }

        [Fact]
        public void HelpContentsShowsTheHelp()
        {
            Helpers.SetEventsFile();
            using (MainFrm frm = Helpers.OpenMainWindow())
            {
                string title = "", text = "";
                Helpers.OnModal("MessageBoxForm", delegate (Form box)
                {
                    title = box.Text;
                    // The message text is read from the box's private msgbox_text field rather
                    // than from a control.
                    text = Helpers.Field<string>(box, "msgbox_text");
                    Helpers.Click(box, "OK");
                });
                Helpers.Field<ToolStripMenuItem>(frm, "HelpContentsMenuItem").PerformClick();
                Assert.Equal("Events", title);
                Assert.Contains("Tools > Check Events", text);
                Assert.Contains("/check", text);
            }
        }

        [Fact]
        public void CheckAtStartupCreatesThenRemovesTheShortcut()
        {
            Helpers.SetEventsFile();
            // The shortcut is expected in the user's Startup folder under this exact file name.
            string link = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Startup), "Check Events.lnk");
            using (MainFrm frm = Helpers.OpenMainWindow())
            {
                ToolStripMenuItem item = Helpers.Field<ToolStripMenuItem>(frm, "ToolsCheckAtStartupMenuItem");
                // The item is expected unchecked at first, so no shortcut from an earlier run may
                // be left behind.
                Assert.False(item.Checked);
                item.PerformClick();
                Assert.True(item.Checked);
                // The shortcut's bytes are read as text only to find the /check argument in them.
                Assert.Contains("/check", File.ReadAllText(link));
                item.PerformClick();
                Assert.False(item.Checked);
                Assert.False(File.Exists(link));
            }
        }
    }
}
