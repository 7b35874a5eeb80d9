/*
 * Exercises the reminder checks. ReadNotices starts a repeating timer that answers every NotifyDlg
 * opened inside a blocking call (Notify, the Check Events menu item, or Program.Main with /check).
 * It records each notice's text, so the call returns and the test can compare what was said. Event
 * dates are set relative to Globals.Today, so the windows of days before and after give the same
 * result on any run date.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Events.Tests
{
    public class CheckTests
    {
        /// <summary>
        /// Closes every notice as it shows, ticking Dismiss on those named, and keeps what each said.
        /// </summary>
        static Timer ReadNotices(List<string> said, params string[] dismiss)
        {
            // once is false, so every notice is answered, not just the first, until the using
            // block disposes the timer.
            return Helpers.OnModal("NotifyDlg", delegate (Form dlg)
            {
                string caption = Helpers.Field<Label>(dlg, "notifyEvent").Text;
                // Joins the three labels with spaces, so a notice with no years text still ends in
                // the separating space, as in 'One is 2 days from now! '.
                said.Add(caption + " " + Helpers.Field<Label>(dlg, "notifyDays").Text + " " + Helpers.Field<Label>(dlg, "notifyYears").Text);
                // Dismiss is ticked only for captions the caller names; other notices are closed
                // with it clear.
                Helpers.Field<CheckBox>(dlg, "dontWarnCB").Checked = Array.IndexOf(dismiss, caption) >= 0;
                Helpers.Click(dlg, "OK");
            }, false);
        }

        /// <summary>
        /// Each row gives the offset from today, whether the event is a perpetual anniversary dated
        /// 30 years back (hence '(30 Years)'), and whether it was dismissed today. With three days
        /// allowed before and after, offsets 10 and -10 and the dismissed row expect no notice.
        /// </summary>
        [Theory]
        [InlineData(2, false, false, "One is 2 days from now! ")]
        [InlineData(1, false, false, "One is tomorrow! ")]
        [InlineData(0, true, false, "One is today! (30 Years)")]
        [InlineData(-1, true, false, "One was yesterday! (30 Years)")]
        [InlineData(-3, false, false, "One was 3 days ago! ")]
        [InlineData(10, false, false, null)]
        [InlineData(-10, true, false, null)]
        [InlineData(2, false, true, null)]
        public void NotifyShowsTheNoticeForItsKind(int days, bool birthday, bool dismissed, string expected)
        {
            EventRecord rec = Helpers.Event("One", Globals.Today.AddDays(days).AddYears(birthday ? -30 : 0), 3, 3, birthday, birthday);
            if (dismissed)
            {
                rec.DismissDate = Globals.Today;
            }
            List<string> said = new List<string>();
            using (ReadNotices(said))
            {
                // Nothing is ticked in the dialog, so Notify is expected to return false.
                Assert.False(rec.Notify());
            }
            Assert.Equal(expected == null ? new string[0] : new string[] { expected }, said);
        }

        [Fact]
        public void DismissingANoticeMarksTheEventDismissed()
        {
            EventRecord rec = Helpers.Event("One", Globals.Today.AddDays(2), 3, 3, false, false);
            using (ReadNotices(new List<string>(), "One"))
            {
                // Ticking Dismiss makes Notify return true and sets DismissDate to today, which
                // the warning text then reports.
                Assert.True(rec.Notify());
            }
            Assert.Equal(Globals.Today, rec.DismissDate);
            Assert.Equal("Dismissed today", Globals.GetDaysWarning(rec));
        }

        /// <summary>
        /// Perpetual dates are set five years back, so the count uses this year's date: -1 gives
        /// yesterday rather than next year's date. A non-perpetual date is counted as it stands, so
        /// -200 gives 200 days ago.
        /// </summary>
        [Theory]
        [InlineData(3, true, "3 days to go")]
        [InlineData(-1, true, "yesterday")]
        [InlineData(1, false, "tomorrow")]
        [InlineData(-200, false, "200 days ago")]
        public void DaysWarningCountsToTheNearestDate(int days, bool perpetual, string expected)
        {
            EventRecord rec = Helpers.Event("One", Globals.Today.AddDays(days).AddYears(perpetual ? -5 : 0), 3, 3, perpetual, false);
            Assert.Equal(expected, Globals.GetDaysWarning(rec));
        }

        [Fact]
        public void LeapDayEventIsCountedAndNotifiedInEveryYear()
        {
            // A 29 February date with 400 days before always has its next occurrence inside the
            // window, so exactly one notice must show in any year and the warning must look
            // forward.
            EventRecord rec = Helpers.Event("Leap", new DateTime(2000, 2, 29), 400, 0, true, true);
            List<string> said = new List<string>();
            using (ReadNotices(said))
            {
                rec.Notify();
            }
            Assert.StartsWith("Leap is ", Assert.Single(said));
            Assert.Matches("^([0-9]+ days to go|tomorrow|today)$", Globals.GetDaysWarning(rec));
        }

        [Fact]
        public void CheckEventsShowsTheDueNoticesAndKeepsTheDismissal()
        {
            Helpers.SetEventsFile(Helpers.Event("Soon", Globals.Today.AddDays(2), 3, 0, false, false),
                Helpers.Event("Far", Globals.Today.AddDays(100), 3, 3, false, false));
            List<string> said = new List<string>();
            using (MainFrm frm = Helpers.OpenMainWindow())
            using (ReadNotices(said, "Soon"))
            {
                Helpers.Field<ToolStripMenuItem>(frm, "ToolsCheckEventsMenuItem").PerformClick();
                // Only Soon is within its three days before; Far is 100 days away.
                Assert.Equal(new string[] { "Soon is 2 days from now! " }, said);
                // Dismissing Soon changes the database, which the asterisk after the file name
                // shows.
                Assert.EndsWith("Events.xml*", frm.Text);
            }
        }

        static void CheckAtStartup()
        {
            // Main is non-public, so it is reached by reflection through the assembly that holds
            // StartContext.
            typeof(StartContext).Assembly.GetType("Events.Program")
                .GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new string[] { "/check" } });
        }

        [Fact]
        public void StartupCheckKeepsWhatIsDismissed()
        {
            string path = Helpers.SetEventsFile(Helpers.Event("Soon", Globals.Today.AddDays(2), 3, 0, false, false),
                Helpers.Event("Today", Globals.Today.AddYears(-40), 3, 3, true, true),
                Helpers.Event("Far", Globals.Today.AddDays(100), 3, 3, false, false));
            List<string> said = new List<string>();
            using (ReadNotices(said, "Soon"))
            {
                // The second run leaves out Soon, dismissed in the first, while Today, a 40-year
                // anniversary that is not dismissed, shows both times.
                CheckAtStartup();
                CheckAtStartup();
            }
            Assert.Equal(new string[] { "Soon is 2 days from now! ", "Today is today! (40 Years)", "Today is today! (40 Years)" }, said);
            EventDb db = new EventDb();
            // Reading the file back shows the startup check wrote the dismissal to disk.
            Assert.True(db.LoadFromFile(path));
            Assert.Equal(Globals.Today, db["Soon"].DismissDate);
        }

        [Fact]
        public void StartupCheckAsksForAMissingFileAndRemembersIt()
        {
            string path = Helpers.SetEventsFile(Helpers.Event("Far", Globals.Today.AddDays(100), 3, 3, false, false));
            UserConfig conf = new UserConfig();
            conf.DbFileName = "Missing.xml";
            conf.Save();
            // Both handlers are set before the check blocks: the message box is confirmed, then
            // the open dialog is given the real file. Each runs once, so its timer stops after the
            // first match.
            Helpers.OnModal("MessageBoxForm", box => Helpers.Click(box, "OK"));
            Helpers.OnFileDialog(path, "Open");
            CheckAtStartup();
            Assert.True(conf.Load());
            // The chosen file must be saved in the settings as folder plus file name.
            Assert.Equal(path, conf.WorkDir + conf.DbFileName);
        }
    }
}
