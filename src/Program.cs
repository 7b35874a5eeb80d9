using System;
using System.Windows.Forms;

namespace Events
{
    public enum eNotifyType
    {
        NONE = 0,
        COMING_SOON = 1,
        JUST_MISSED = 2,
        TODAY = 3
    }

    static class Program
    {

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(String[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // "/check" (any case) as the first argument runs one notification pass and exits
            // without the main window.
            if (args.Length > 0 && args[0].Equals("/check", StringComparison.CurrentCultureIgnoreCase))
            {
                CheckForEventNotifications();
                return;
            }

            Application.Run(new StartContext());
        }

        /// <summary>
        /// Handle Start up event. Used to notify of birthdays.
        /// Run if events.exe has "/check" as its only argument
        /// </summary>
        private static void CheckForEventNotifications()
        {
            UserConfig conf = new UserConfig();
            EventDb evTable = new EventDb();
            
            // A missing or unreadable configuration falls back to defaults, and the run still
            // continues.
            if (!conf.Load())
            {
                conf.SetDefault();
            }

            // whether work file correct or not, remember old path/file.
            String oldWorkDir = conf.WorkDir;
            String oldWorkFile = conf.DbFileName;

            // Plain concatenation; this relies on WorkDir ending with a backslash.
            String sInitialEventTable = oldWorkDir + oldWorkFile;

            bool bFlatFileOK = System.IO.File.Exists(sInitialEventTable);
            if (!bFlatFileOK)
            {
                // flat file is not where expected, either we're not called from startup
                // or the startup link invalid
                System.Windows.Forms.MessageBox.Show("You must specify the events database file",
                    "Events Database File Required", System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Exclamation);

                // wipe file name as default copes with same path, but different file
                oldWorkFile = "";

                // then display dialogue box to allow user to fix
                System.Windows.Forms.OpenFileDialog openFileDialog1;
                openFileDialog1 = new OpenFileDialog();
                openFileDialog1.InitialDirectory = oldWorkDir;
                openFileDialog1.Filter = "XML Files (*.xml)|*.xml|All Files (*.*)|*.*";

                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    sInitialEventTable = openFileDialog1.FileName;
                }
                else
                {
                    // Cancelling leaves the configuration unchanged and shows nothing.
                    return;
                }
            }

            bool res = evTable.LoadFromFile(sInitialEventTable);

            if (res)
            {
                if (!bFlatFileOK)
                {
                    // update configuration db
                    int posn = sInitialEventTable.LastIndexOf('\\');
                    conf.DbFileName = sInitialEventTable.Substring(posn + 1);
                    conf.WorkDir = sInitialEventTable.Substring(0, posn + 1);
                    // Saved only when the user picked a file and it loaded, so a bad pick is never
                    // remembered.
                    conf.Save();
                }

                bool bDismissed = false;
                foreach (EventRecord rec in evTable)
                {
                    // |= rather than || so every record is still shown after one is dismissed.
                    bDismissed |= rec.Notify();
                }
                if (bDismissed)
                {
                    // Rewritten only when a dismissal changed a record.
                    evTable.WriteToFile(sInitialEventTable);
                }
            }
            else 
            {
                String sMsg;

                sMsg = String.Format("Failed to open file\n{0}\n", sInitialEventTable);
                sMsg += "This could be due to bad content,\n";
                sMsg += "or because Events couldn't access the file specified.";
                System.Windows.Forms.MessageBox.Show(sMsg,
                    "File Open Fail", System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
        }
    }
}
