using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Events.Tests
{
    /// <summary>
    /// Tests share the registry settings and Application.OpenForms, which is why parallel runs are
    /// turned off for this assembly.
    /// </summary>
    static class Helpers
    {
        /// <summary>
        /// Writes the records to an events file in a new folder and names it in the settings.
        /// </summary>
        public static string SetEventsFile(params EventRecord[] records)
        {
            // Each call uses a new folder so no test sees another's file.
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            EventDb db = new EventDb();
            foreach (EventRecord rec in records)
            {
                db.Add(rec);
            }
            Assert.True(db.WriteToFile(Path.Combine(dir, "Events.xml")));
            UserConfig conf = new UserConfig();
            // WorkDir ends with the separator, because the full path is WorkDir followed by
            // DbFileName.
            conf.WorkDir = dir + Path.DirectorySeparatorChar;
            conf.DbFileName = "Events.xml";
            Assert.True(conf.Save());
            return Path.Combine(dir, "Events.xml");
        }

        public static EventRecord Event(string caption, DateTime date, int before, int after, bool perpetual, bool anniversary)
        {
            EventRecord rec = new EventRecord(caption, date);
            rec.DaysBefore = before;
            rec.DaysAfter = after;
            rec.Perpetual = perpetual;
            rec.Anniversary = anniversary;
            return rec;
        }

        /// <summary>
        /// Opens the main window as Program.Main does, through StartContext.
        /// </summary>
        public static MainFrm OpenMainWindow()
        {
            // Constructing StartContext opens the main window; the form is then found by name
            // among the open forms.
            new StartContext();
            return (MainFrm)Application.OpenForms["MainFrm"];
        }

        /// <summary>
        /// A control or menu item of the form, by its field's name.
        /// </summary>
        public static T Field<T>(object form, string name)
        {
            // A wrong name makes GetField return null and the call throw, so a renamed field fails
            // the test at once.
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// Once a modal loop shows a form of the named type, and it is ready, hands it to the
        /// action; unless once, the same for every such form that shows after it.
        /// </summary>
        public static Timer OnModal(string typeName, Action<Form> action, bool once = true, Func<Form, bool> ready = null)
        {
            // A Windows Forms timer ticks on the UI thread's message loop, including the loop of a
            // modal dialog, which is how a test reaches a dialog that blocks the call that opened
            // it. It polls every 100 ms.
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form.Visible && form.GetType().Name == typeName && (ready == null || ready(form)))
                    {
                        // The timer is stopped before the action, since the action may run another
                        // modal loop in which a further tick would act on the same form again.
                        timer.Enabled = !once;
                        action(form);
                        return;
                    }
                }
            };
            timer.Start();
            return timer;
        }

        /// <summary>
        /// Once a file dialog shows, types the path as its file name and clicks the button.
        /// </summary>
        public static void OnFileDialog(string path, string button)
        {
            OnModal("DialogForm", delegate (Form dlg)
            {
                foreach (Control c in dlg.Controls)
                {
                    // The editable combo box is the file-name box; drop-down lists are left alone.
                    if (c is ComboBox && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown)
                    {
                        c.Text = path;
                    }
                }
                Click(dlg, button);
            });
        }

        /// <summary>
        /// Raises an event of a control or item through its protected On... method, as a user's action does.
        /// </summary>
        public static void Raise(object control, string method, EventArgs e)
        {
            control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        /// <summary>
        /// Clicks the shown button whose text, without its '&amp;', is given; with no such button, closes
        /// the form, so that the test fails and does not hang.
        /// </summary>
        public static void Click(Form form, string text)
        {
            foreach (Control c in form.Controls)
            {
                // '&' only marks the mnemonic letter, so it is removed before comparing.
                if (c is Button && c.Visible && c.Text.Replace("&", "") == text)
                {
                    ((Button)c).PerformClick();
                    return;
                }
            }
            // Closing the form ends its modal loop.
            form.Close();
        }
    }
}
