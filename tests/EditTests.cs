/*
 * Edits events through the main window as a user would. OpenWithEvents writes two events and opens
 * the window. Type sets a field's Text, so the form's change handling runs as it does for typing.
 * Listed reads the captions in the order shown. Tests check when the OK button is enabled, which
 * reason the tooltip gives, that the list stays sorted, and that changes put an asterisk in the
 * title.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Events.Tests
{
    public class EditTests
    {
        /// <summary>
        /// Mum is a perpetual anniversary and Dentist a single future date; by name, Dentist lists
        /// first.
        /// </summary>
        static MainFrm OpenWithEvents()
        {
            Helpers.SetEventsFile(Helpers.Event("Mum", new DateTime(1960, 12, 12), 5, 2, true, true),
                Helpers.Event("Dentist", new DateTime(2030, 1, 25), 3, 0, false, false));
            return Helpers.OpenMainWindow();
        }

        static void Type(MainFrm frm, string field, string text)
        {
            Helpers.Field<Control>(frm, field).Text = text;
        }

        static string[] Listed(MainFrm frm)
        {
            List<string> items = new List<string>();
            foreach (ListViewItem item in Helpers.Field<ListView>(frm, "listEvents").Items)
            {
                items.Add(item.Text);
            }
            return items.ToArray();
        }

        [Fact]
        public void NewEventIsAddedAndSelected()
        {
            using (MainFrm frm = OpenWithEvents())
            {
                Helpers.Field<ToolStripMenuItem>(frm, "EventNewMenuItem").PerformClick();
                Button ok = Helpers.Field<Button>(frm, "okButton");
                // OK stays disabled until title, date and days before are all filled.
                Assert.False(ok.Enabled);
                Type(frm, "txtTitle", "Gran");
                // Dates are typed day first.
                Type(frm, "txtDate", "15/12/1940");
                Type(frm, "txtUpToPre", "7");
                Assert.True(ok.Enabled);
                ok.PerformClick();
                // Gran sorts between Dentist and Mum, so it lands at index 1 and stays selected in
                // the edit fields.
                Assert.Equal(new string[] { "Dentist", "Gran", "Mum" }, Listed(frm));
                Assert.Equal("15/12/1940", Helpers.Field<ListView>(frm, "listEvents").Items[1].SubItems[1].Text);
                Assert.Equal("Gran", Helpers.Field<MaskedTextBox>(frm, "txtTitle").Text.Trim());
                Assert.EndsWith("*", frm.Text);
            }
        }

        [Fact]
        public void CtrlXWhileEditingIsLeftToTheEditBox()
        {
            using (MainFrm frm = OpenWithEvents())
            {
                Helpers.Field<ToolStripMenuItem>(frm, "EventNewMenuItem").PerformClick();
                Control title = Helpers.Field<Control>(frm, "txtTitle");
                // Builds a Ctrl+X key message for the title box's handle and passes it straight to
                // the protected ProcessCmdKey.
                object[] key = { Message.Create(title.Handle, 0x100, (IntPtr)Keys.X, IntPtr.Zero), Keys.Control | Keys.X };
                // Any DialogForm that opens meanwhile is cancelled, so the call cannot hang.
                using (Helpers.OnModal("DialogForm", dlg => Helpers.Click(dlg, "Cancel")))
                {
                    // False means the form did not take the key as a command, so the edit box
                    // receives it.
                    Assert.False((bool)typeof(Control).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(title, key));
                }
            }
        }

        /// <summary>
        /// Each row starts from a valid entry (title Gran, 200 days after) and then breaks one
        /// field. 31/02/2026 is a day that does not exist, 365 days after and 200 days before are
        /// out of range, and unticking Perpetual leaves a birthday that is not perpetual. OK must
        /// then be disabled and the tooltip titled with the reason.
        /// </summary>
        [Theory]
        [InlineData("txtTitle", "", "Item cannot be empty")]
        [InlineData("txtTitle", "Event title", "Item has an illegal value")]
        [InlineData("txtTitle", "Mum", "Item with this title already exists")]
        [InlineData("txtDate", "31/02/2026", "Date field is invalid")]
        [InlineData("txtUpToPost", "365", "Invalid number of days")]
        [InlineData("txtUpToPre", "200", "Invalid number of days")]
        [InlineData("cbPerpetual", "", "Event cannot be a birthday and not perpetual")]
        public void NewEventFormRefusesWhatItChecks(string field, string text, string reason)
        {
            using (MainFrm frm = OpenWithEvents())
            {
                Helpers.Field<ToolStripMenuItem>(frm, "EventNewMenuItem").PerformClick();
                Type(frm, "txtTitle", "Gran");
                Type(frm, "txtUpToPost", "200");
                Assert.True(Helpers.Field<Button>(frm, "okButton").Enabled);
                if (field == "cbPerpetual")
                {
                    Helpers.Field<CheckBox>(frm, field).Checked = false;
                }
                else
                {
                    Type(frm, field, text);
                }
                ToolTip tip = Helpers.Field<ToolTip>(frm, "ToolTip");
                Assert.False(Helpers.Field<Button>(frm, "okButton").Enabled);
                Assert.True(tip.Active);
                Assert.Equal(reason, tip.ToolTipTitle);
            }
        }

        [Fact]
        public void EditChangesTheSelectedEventKeepsItSelectedAndCancelLeavesIt()
        {
            using (MainFrm frm = OpenWithEvents())
            {
                ToolStripMenuItem edit = Helpers.Field<ToolStripMenuItem>(frm, "EventEditMenuItem");
                // Edit acts on the selection, which after opening is Dentist, the first listed.
                edit.PerformClick();
                Type(frm, "txtTitle", "Zoo visit");
                Type(frm, "txtUpToPre", "9");
                Helpers.Field<Button>(frm, "okButton").PerformClick();
                // The renamed event moves to the end, and its row's Tag holds the record with the
                // new days before.
                Assert.Equal(new string[] { "Mum", "Zoo visit" }, Listed(frm));
                EventRecord zoo = (EventRecord)Helpers.Field<ListView>(frm, "listEvents").Items[1].Tag;
                Assert.Equal(9, zoo.DaysBefore);
                Assert.Equal("Zoo visit", Helpers.Field<MaskedTextBox>(frm, "txtTitle").Text.Trim());
                Assert.EndsWith("*", frm.Text);

                edit.PerformClick();
                Type(frm, "txtTitle", "Dentist Jones");
                // Cancel drops the typed title, so the list and the fields keep Zoo visit.
                Helpers.Field<Button>(frm, "cancelButton").PerformClick();
                Assert.Equal(new string[] { "Mum", "Zoo visit" }, Listed(frm));
                Assert.Equal("Zoo visit", Helpers.Field<MaskedTextBox>(frm, "txtTitle").Text.Trim());
            }
        }

        [Fact]
        public void DeleteRemovesTheSelectedEventOnYesOnly()
        {
            using (MainFrm frm = OpenWithEvents())
            {
                string asked = "";
                // The handler is set before the click because the confirmation box blocks until it
                // is answered; it keeps the text and answers No.
                Helpers.OnModal("MessageBoxForm", delegate (Form box)
                {
                    asked = Helpers.Field<string>(box, "msgbox_text");
                    Helpers.Click(box, "No");
                });
                Helpers.Field<ToolStripMenuItem>(frm, "EventDeleteMenuItem").PerformClick();
                Assert.Equal("Are you sure you want to delete the record for the Event\n'Dentist'?", asked);
                Assert.Equal(new string[] { "Dentist", "Mum" }, Listed(frm));

                // The toolbar button asks the same question; Yes removes the event and marks the
                // change.
                Helpers.OnModal("MessageBoxForm", box => Helpers.Click(box, "Yes"));
                Helpers.Field<ToolStripButton>(frm, "DeleteEventToolbarButton").PerformClick();
                Assert.Equal(new string[] { "Mum" }, Listed(frm));
                Assert.EndsWith("*", frm.Text);
            }
        }

        /// <summary>
        /// Sorting must follow the dates, not their text: as dd/MM/yyyy text these would order B,
        /// C, A. Both cultures expect B, A, C, and the reverse on a second click of the same
        /// header.
        /// </summary>
        [Theory]
        [InlineData("en-GB")]
        [InlineData("en-US")]
        public void HeadersSortByNameOrDateInTheUsersFormatAndAgainInReverse(string culture)
        {
            // The culture belongs to the whole thread, so it is restored in finally for the tests
            // that follow.
            CultureInfo before = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo(culture);
            try
            {
                Helpers.SetEventsFile(Helpers.Event("A", new DateTime(2000, 1, 13), 0, 0, false, false),
                    Helpers.Event("B", new DateTime(1999, 12, 2), 0, 0, false, false),
                    Helpers.Event("C", new DateTime(2000, 6, 5), 0, 0, false, false));
                using (MainFrm frm = Helpers.OpenMainWindow())
                {
                    ListView list = Helpers.Field<ListView>(frm, "listEvents");
                    // Column 1 is the date column; its first click sorts ascending.
                    Helpers.Raise(list, "OnColumnClick", new ColumnClickEventArgs(1));
                    Assert.Equal(new string[] { "B", "A", "C" }, Listed(frm));
                    Helpers.Raise(list, "OnColumnClick", new ColumnClickEventArgs(1));
                    Assert.Equal(new string[] { "C", "A", "B" }, Listed(frm));
                    // Column 0 sorts by name, ascending first, then reversed.
                    Helpers.Raise(list, "OnColumnClick", new ColumnClickEventArgs(0));
                    Assert.Equal(new string[] { "A", "B", "C" }, Listed(frm));
                    Helpers.Raise(list, "OnColumnClick", new ColumnClickEventArgs(0));
                    Assert.Equal(new string[] { "C", "B", "A" }, Listed(frm));
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = before;
            }
        }

        [Fact]
        public void ViewHidesAndShowsTheBarsAndHintsShowInTheStatusBar()
        {
            using (MainFrm frm = OpenWithEvents())
            {
                ToolStrip toolStrip = Helpers.Field<ToolStrip>(frm, "toolStrip");
                StatusStrip statusStrip = Helpers.Field<StatusStrip>(frm, "statusStrip");
                // Each item toggles its bar, so two rounds of clicks hide both bars and then
                // restore them.
                Helpers.Field<ToolStripMenuItem>(frm, "ViewToolBarMenuItem").PerformClick();
                Helpers.Field<ToolStripMenuItem>(frm, "ViewStatusBarMenuItem").PerformClick();
                Assert.False(toolStrip.Visible);
                Assert.False(statusStrip.Visible);
                Helpers.Field<ToolStripMenuItem>(frm, "ViewToolBarMenuItem").PerformClick();
                Helpers.Field<ToolStripMenuItem>(frm, "ViewStatusBarMenuItem").PerformClick();
                Assert.True(toolStrip.Visible);
                Assert.True(statusStrip.Visible);

                ToolStripMenuItem open = Helpers.Field<ToolStripMenuItem>(frm, "FileOpenMenuItem");
                // Hovering a menu item puts its hint in the first status item, and leaving clears
                // it.
                Helpers.Raise(open, "OnMouseHover", EventArgs.Empty);
                Assert.Equal("Open existing database", statusStrip.Items[0].Text);
                Helpers.Raise(open, "OnMouseLeave", EventArgs.Empty);
                Assert.Equal("", statusStrip.Items[0].Text);
            }
        }
    }
}
