/*
 * Main window logic for an events database. At startup the last file named in the user config is
 * loaded, its records are listed in a sortable list view, and the selected record is shown in the
 * right-hand panel. The EditMode property switches between browsing and editing. Every field
 * change runs UpdateControls, which validates the fields, builds a trial copy of the record and
 * enables Ok only when that copy is valid. Ok writes the record back into the database, rebuilds
 * the list and reselects it. databaseChanged drives the title's asterisk and the save prompt shown
 * before New, Open and closing.
 */
namespace Events
{
    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Collections;
    using System.Windows.Forms;

    public partial class MainFrm : Form
    {
        /// <summary>
        /// Sort comparer installed as the list view's ListViewItemSorter. Column 1 is compared as
        /// dates parsed from the Date sub-item. Any other column is compared by the item's caption
        /// using culture-sensitive string comparison.
        /// </summary>
        public class ListViewItemComparer : IComparer
        {
            private int ColumnToSort;
            /// <summary>
            /// Stays None until InitialiseListView sets it. While it is None, every pair compares
            /// equal.
            /// </summary>
            private SortOrder OrderOfSort;

            public ListViewItemComparer()
            {
                ColumnToSort = 0;
                OrderOfSort = SortOrder.None;
            }

            public int Compare(object x, object y)
            {
                int CompareResult;
                ListViewItem listviewX, listviewY;

                listviewX = x as ListViewItem;
                listviewY = y as ListViewItem;
                if (listviewX != null && listviewY != null)
                {
                    // Column 1 holds text produced by ToShortDateString in PopulateListView, so it
                    // parses back under the same culture.
                    if (ColumnToSort == 1)
                    {
                        String dtStringX = listviewX.SubItems[1].Text;
                        String dtStringY = listviewY.SubItems[1].Text;
                        DateTime dtX, dtY;

                        if (DateTime.TryParse(dtStringX, out dtX) && DateTime.TryParse(dtStringY, out dtY))
                        {
                            CompareResult = dtX.CompareTo(dtY);
                        }
                        else
                        {
                            // If either date fails to parse, the pair is treated as equal rather
                            // than throwing.
                            return 0;
                        }
                    }
                    else
                    {
                        String sX = listviewX.Text;
                        String sY = listviewY.Text;

                        CompareResult = sX.CompareTo(sY);
                    }
                }
                else
                {
                    // Objects that are not ListViewItems compare as equal.
                    return 0;
                }


                // The comparison is computed ascending and negated for descending order. For
                // example, dates 1 Jan and 5 Jan give -1 ascending and 1 descending.
                if (OrderOfSort == SortOrder.Ascending)
                {
                    return CompareResult;
                }
                else if (OrderOfSort == SortOrder.Descending)
                {
                    return (-CompareResult);
                }
                return 0;
            }

            public int SortColumn
            {
                set
                {
                    // Only two columns exist, so a value of 2 or more is ignored and the previous
                    // column is kept.
                    if (value < 2)
                    {
                        ColumnToSort = value;
                    }
                }
                get
                {
                    return ColumnToSort;
                }
            }

            public SortOrder Order
            {
                set
                {
                    OrderOfSort = value;
                }
                get
                {
                    return OrderOfSort;
                }
            }
        }

        /// <summary>
        /// Backing field for EditMode; the setter does the UI switching.
        /// </summary>
        private bool editMode;
        /// <summary>
        /// True while the panel holds a record that is not yet in the database. Ok then adds the
        /// record instead of updating one.
        /// </summary>
        private bool newRecord;
        private bool eventChanged;
        /// <summary>
        /// Set by any add, edit, delete or Notify change, and cleared only by a successful load or
        /// save in UpdateFileParams.
        /// </summary>
        private bool databaseChanged;
        private Color errorColour = Color.LightSalmon;
        private Color okColour = Color.LightGreen;
        /// <summary>
        /// Ends with the path separator kept by UpdateFileParams, so workDir + fileName forms the
        /// full path.
        /// </summary>
        private String workDir;
        private String fileName;
        private String fileTitle;
        private ListViewItemComparer _lvwItemComparer;
        private EventDb db;
        /// <summary>
        /// The record shown in the panel. After GetSelectedItem it is a copy, so editing it does
        /// not touch the database until Ok.
        /// </summary>
        private EventRecord currentRecord;
        private UserConfig userConfig;
        /// <summary>
        /// Index of the record in listEvents, or -1 for none or a new record. It is compared
        /// against GetIndexInList results to detect duplicate titles.
        /// </summary>
        private int currentRecordIdx;
        /// <summary>
        /// Written by each validator when it fails, then read by UpdateControls and the
        /// TypeValidationCompleted handlers to show the tooltip.
        /// </summary>
        private String toolTipTitle = "";
        private String toolTipText = "";
        private IWin32Window toolTipWindow;

        /// <summary>
        /// The config must be loaded before InitializeComponent and InitialiseListView, because the
        /// list columns and sort order come from it.
        /// </summary>
        public MainFrm()
        {
            userConfig = new UserConfig();
            if (!userConfig.Load())
            {
                userConfig.SetDefault();
            }
            workDir = userConfig.WorkDir;
            fileName = userConfig.DbFileName;
            // Strips the extension for the title, e.g. "events.xml" gives "events"; a name without
            // a dot is used whole.
            int idx = fileName.LastIndexOf('.');
            if (idx < 0)
            {
                fileTitle = fileName;
            }
            else
            {
                fileTitle = fileName.Substring(0, idx);
            }

            InitializeComponent();

            // These size limits are set after InitializeComponent so they apply to the created
            // split container.
            splitContainer1.Panel1MinSize = 135;
            splitContainer1.Panel2MinSize = 250;
            splitContainer1.SplitterDistance = 140;
            InitialiseListView();
            db = new EventDb();
            currentRecord = new EventRecord();
        }

        #region Properties

        private bool EditMode
        {
            get
            {
                return editMode;
            }
            set
            {
                // Assignment inside the condition: editMode takes the new value, and that value
                // picks the branch.
                if (editMode = value)
                {
                    // Editing locks the list and every file, event, check and update command so
                    // the selection cannot change under the panel. The View, Check at Startup,
                    // Help Contents and About commands stay enabled.
                    listEvents.Enabled = false;
                    FileNewMenuItem.Enabled = false;
                    FileOpenMenuItem.Enabled = false;
                    FileSaveMenuItem.Enabled = false;
                    FileSaveAsMenuItem.Enabled = false;
                    FileExportMenuItem.Enabled = false;
                    FileExitMenuItem.Enabled = false;
                    EventNewMenuItem.Enabled = false;
                    EventEditMenuItem.Enabled = false;
                    EventDeleteMenuItem.Enabled = false;
                    ToolsCheckEventsMenuItem.Enabled = false;
                    HelpCheckUpdatesMenuItem.Enabled = false;
                    NewFileToolbarButton.Enabled = false;
                    OpenFileToolbarButton.Enabled = false;
                    SaveFileToolbarButton.Enabled = false;
                    SaveAsToolbarButton.Enabled = false;
                    NewEventToolbarButton.Enabled = false;
                    EditEventToolbarButton.Enabled = false;
                    DeleteEventToolbarButton.Enabled = false;
                    CheckEventsToolbarButton.Enabled = false;
                    ExitToolbarButton.Enabled = false;
                    okButton.Visible = true;
                    cancelButton.Visible = true;
                    splitContainer1.Panel2.Enabled = true;
                    txtTitle.Focus();
                }
                else
                {
                    listEvents.Enabled = true;
                    FileNewMenuItem.Enabled = true;
                    FileOpenMenuItem.Enabled = true;
                    FileSaveMenuItem.Enabled = true;
                    FileSaveAsMenuItem.Enabled = true;
                    FileExportMenuItem.Enabled = true;
                    FileExitMenuItem.Enabled = true;
                    EventNewMenuItem.Enabled = true;
                    EventEditMenuItem.Enabled = true;
                    EventDeleteMenuItem.Enabled = true;
                    ToolsCheckEventsMenuItem.Enabled = true;
                    HelpCheckUpdatesMenuItem.Enabled = true;
                    NewFileToolbarButton.Enabled = true;
                    OpenFileToolbarButton.Enabled = true;
                    SaveFileToolbarButton.Enabled = true;
                    SaveAsToolbarButton.Enabled = true;
                    NewEventToolbarButton.Enabled = true;
                    EditEventToolbarButton.Enabled = true;
                    DeleteEventToolbarButton.Enabled = true;
                    CheckEventsToolbarButton.Enabled = true;
                    ExitToolbarButton.Enabled = true;
                    okButton.Visible = false;
                    cancelButton.Visible = false;
                    splitContainer1.Panel2.Enabled = false;
                    // Leaving edit mode, whether by Ok or Cancel, reloads the panel from the
                    // selected list item. This discards any field values that were not committed.
                    newRecord = false;
                    GetSelectedItem();
                    PopulateForm();
                }
            }
        }

        #endregion

        #region File Handling

        /// <summary>
        /// Returns false when the user cancels the save prompt or the save fails, leaving the
        /// current database untouched.
        /// </summary>
        private bool NewDb()
        {
            if (ConfirmSave())
            {
                db.New();
                // An empty fileName makes SaveDb ask for a path, and makes UpdateTitle show "(New
                // Database)".
                fileName = "";
                fileTitle = "";
                databaseChanged = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// With AutoLoad, the configured file is opened directly if it exists, and the open dialog
        /// is shown only when it is missing. Without AutoLoad, the dialog is always shown.
        /// Cancelling the dialog returns false with the database unchanged.
        /// </summary>
        private bool LoadDb(bool AutoLoad)
        {
            if (!ConfirmSave())
            {
                return false;
            }

            bool bRc = true;
            String fileFullPath = workDir + fileName;
            bool fileExists = File.Exists(fileFullPath);

            if (AutoLoad && !fileExists)
            {
                MessageBox.Show("You must specify the events database file", "Events Database File Required", 
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // If the user then cancels the dialog, fileName stays empty, so the title reads
                // "(New Database)".
                fileName = "";
            }
            if (!AutoLoad || !fileExists)
            {
                OpenFileDialog fileOpenDlg = new OpenFileDialog();
                fileOpenDlg.InitialDirectory = workDir;
                fileOpenDlg.Filter = "XML Files (*.xml)|*.xml|All Files (*.*)|*.*";
                if (DialogResult.OK == fileOpenDlg.ShowDialog(this))
                {
                    fileFullPath = fileOpenDlg.FileName;
                }
                else
                {
                    return false;
                }
            }

            // UpdateFileParams clears databaseChanged, so it runs only after a successful read.
            bRc = db.LoadFromFile(fileFullPath);
            if (bRc)
            {
                UpdateFileParams(fileFullPath);
            }
            else
            {
                String message = String.Format("Failed to open file\n{0}\n", fileFullPath);
                message += "This could be due to bad content,\n";
                message += "or because Events couldn't access the file specified.";
                MessageBox.Show(message, "File Open Fail", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            return bRc;
        }

        private bool SaveDb(bool SaveAs)
        {
            bool bRc = true;
            String fileFullPath = workDir + fileName;

            // A plain Save with no pending changes writes nothing and reports success, which lets
            // ConfirmSave proceed.
            if (!databaseChanged && !SaveAs)
            {
                // No file write necessary
                return true;
            }

            // Save As, or a database that has never been saved, needs a path from the dialog.
            // Cancelling returns false, which makes ConfirmSave abort the pending action.
            if ((SaveAs) || ("" == fileName))
            {
                SaveFileDialog fileSaveDlg = new SaveFileDialog();
                fileSaveDlg.InitialDirectory = workDir;
                fileSaveDlg.Filter = "XML Files (*.xml)|*.xml|All Files (*.*)|*.*";
                if (DialogResult.OK == fileSaveDlg.ShowDialog(this))
                {
                    fileFullPath = fileSaveDlg.FileName;
                }
                else
                {
                    return false;
                }
            }

            bRc = db.WriteToFile(fileFullPath);
            if (bRc)
            {
                UpdateFileParams(fileFullPath);
            }
            else
            {
                String message = String.Format("There were some errors while writing the databse to\n'{0}'", fileFullPath);
                MessageBox.Show(message, "File Save Fail", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            return bRc;
        }

        /// <summary>
        /// Splits a full path at its last backslash. "C:\data\events.xml" gives workDir "C:\data\",
        /// fileName "events.xml" and fileTitle "events". With no backslash, posn is -1, so workDir
        /// becomes "" and the whole path is the file name.
        /// </summary>
        private void UpdateFileParams(String fullPath)
        {
            databaseChanged = false;
            int posn = fullPath.LastIndexOf('\\');

            workDir = fullPath.Substring(0, (posn + 1));
            fileName = fullPath.Substring(posn + 1);
            posn = fileName.LastIndexOf('.');
            if (posn < 0)
            {
                fileTitle = fileName;
            }
            else
            {
                fileTitle = fileName.Substring(0, posn);
            }

            UpdateTitle();
        }

        /// <summary>
        /// Produces e.g. "Events - events.xml*" when there are unsaved changes. An unsaved new
        /// database shows "(New Database)" with no asterisk.
        /// </summary>
        private void UpdateTitle()
        {
            String newTitle = "Events - ";

            if (fileName == "")
            {
                newTitle += "(New Database)";
            }
            else
            {
                newTitle += fileName;
                if (databaseChanged)
                {
                    newTitle += "*";
                }
            }

            Text = newTitle;
        }
        #endregion

        private void EditEvent()
        {
            // Callers load currentRecord first; the setter only switches the UI.
            EditMode = true;
        }

        /// <summary>
        /// Returns true when it is fine to continue: nothing changed, the user chose No to discard,
        /// or the user chose Yes and the save succeeded. Cancel or a failed or cancelled save
        /// returns false.
        /// </summary>
        private bool ConfirmSave()
        {
            if (databaseChanged)
            {
                String message;

                if ("" == fileName)
                {
                    message = "The new database\n";
                }
                else
                {
                    message = String.Format("The Events database '{0}'\n", fileName);
                }
                message += "has changed since the last save.\n";
                message += "Click 'Yes' to accept changes,\n";
                message += "click 'No' to dismiss changes and continue,\n";
                message += "or click 'Cancel' to go back to viewing and editing events.";

                DialogResult result = MessageBox.Show(message, "Events Database Not Saved",
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if ((DialogResult.OK == result) || (DialogResult.Yes == result))
                {
                    if (!SaveDb(false))
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                else if (DialogResult.No == result)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return true;
            }
        }

        private void SaveConfig()
        {
            // An empty name (an unsaved new database) keeps the previous file in the config, so
            // that file is reopened next time.
            if ("" != fileName)
            {
                userConfig.DbFileName = fileName;
            }
            userConfig.WorkDir = workDir;
            // Encoded as e.g. "DateDescending". InitialiseListView decodes it by looking for
            // "Name" and "Descending".
            String sortType;
            if (_lvwItemComparer.SortColumn == 0)
            {
                sortType = "Name";
            }
            else
            {
                sortType = "Date";
            }
            if (_lvwItemComparer.Order == SortOrder.Ascending)
            {
                sortType += "Ascending";
            }
            else
            {
                sortType += "Descending";
            }
            userConfig.SortType = sortType;
            for (int i = 0; i < 2; i++)
            {
                userConfig.ListViewColumnWidth[i] = listEvents.Columns[i].Width;
            }
            userConfig.DlgLocation = this.Location;
            userConfig.DlgSize = this.Size;
            userConfig.PainWidth[0] = splitContainer1.SplitterDistance;
            // Stored as the split container width minus the splitter distance.
            userConfig.PainWidth[1] = (splitContainer1.Width - splitContainer1.SplitterDistance);
            userConfig.Save();
        }

        #region Events Handlers

        private void MainFrm_Load(object sender, EventArgs e)
        {
            this.Location = userConfig.DlgLocation;
            this.Size = userConfig.DlgSize;
            splitContainer1.SplitterDistance = userConfig.PainWidth[0];
            // Shows a blank record before any file is loaded.
            SelectItem(-1);
            // These types make each masked box raise TypeValidationCompleted when it validates;
            // txtDate gets DateTime in the designer.
            txtTitle.ValidatingType = typeof(string);
            txtUpToPre.ValidatingType = typeof(int);
            txtUpToPost.ValidatingType = typeof(int);
            // If the load fails or is cancelled, EditMode is not set, so the edit panel stays
            // disabled as the designer left it.
            if (LoadDb(true))
            {
                PopulateListView();
                SelectItem(0);
                EditMode = false;
            }
            UpdateTitle();
            // The menu tick mirrors whether the "Check Events" shortcut exists in the Startup
            // folder.
            if (Globals.LinkExists(Environment.SpecialFolder.Startup, "Check Events"))
            {
                ToolsCheckAtStartupMenuItem.Checked = true;
            }
            else
            {
                ToolsCheckAtStartupMenuItem.Checked = false;
            }
        }

        private void MainFrm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing during an edit is refused, so the user must use Ok or Cancel first.
            if (EditMode)
            {
                String title = "Can't close";
                String message = "Can't close application while editing an event\n";
                message += "Click Ok or Cancel first";
                toolTipWindow = this;
                MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                e.Cancel = true;
            }
            else
            {
                if (!ConfirmSave())
                {
                    e.Cancel = true;
                }
                // The config is saved even when the close was cancelled at the save prompt.
                SaveConfig();
            }
        }

        private void ShowNewForm(object sender, EventArgs e)
        {
            if (NewDb())
            {
                // SelectItem on the now empty list replaces this null with a blank record and
                // leaves the index at -1.
                currentRecord = null;
                currentRecordIdx = -1;
                PopulateListView();
                SelectItem(0);
                UpdateTitle();
            }
        }

        private void OpenFile(object sender, EventArgs e)
        {
            if (LoadDb(false))
            {
                PopulateListView();
                SelectItem(0);
                // Setting EditMode to false re-enables the commands and loads the first record
                // into the panel.
                EditMode = false;
            }
        }

        private void SaveFile(object sender, EventArgs e)
        {
            SaveDb(false);
        }

        private void SaveFileAs(object sender, EventArgs e)
        {
            SaveDb(true);
        }

        /// <summary>
        /// Writes one line per list item, in the list's current sort order, using the record's
        /// ToString. An existing file at the chosen path is overwritten.
        /// </summary>
        private void ExportFile(object sender, EventArgs e)
        {
            SaveFileDialog fileExportDlg = new SaveFileDialog();
            fileExportDlg.InitialDirectory = workDir;
            fileExportDlg.Filter = "Text Files (*.txt)|*.txt|All Files (*.*)|*.*";
            if (DialogResult.OK == fileExportDlg.ShowDialog(this))
            {
                using (StreamWriter writer = new StreamWriter(fileExportDlg.FileName))
                {
                    foreach (ListViewItem item in listEvents.Items)
                    {
                        writer.WriteLine(item.Tag.ToString());
                    }
                }
            }
        }

        private void ExitApp(object sender, EventArgs e)
        {
            // Application.Exit raises FormClosing, so the edit-mode and save checks still apply.
            Application.Exit();
        }

        private void NewEvent(object sender, EventArgs e)
        {
            // Guards against a second New while a record is already open for editing.
            if (newRecord || editMode)
            {
                // Button hasn't been disabled.
                return;
            }

            currentRecord = new EventRecord();
            currentRecordIdx = -1;
            // The form is filled while newRecord is still false, so UpdateControls skips the
            // comparison with a list item.
            PopulateForm();
            newRecord = true;
            EventNewMenuItem.Enabled = false;
            EditMode = true;
        }

        private void EditEvent(object sender, EventArgs e)
        {
            // Copies the selected record into currentRecord; with no selection the index stays -1
            // and nothing happens.
            GetSelectedItem();
            if (currentRecordIdx >= 0)
            {
                EditEvent();
            }
        }

        private void DeleteEvent(object sender, EventArgs e)
        {
            if (editMode || currentRecordIdx < 0)
            {
                return;
            }
            if (listEvents.Items.Count < 1)
            {
                return;
            }

            int newRecordIdx = currentRecordIdx;
            ListViewItem item = listEvents.Items[newRecordIdx];

            // The Tag is the database's own record object, which lets RemoveRecord find it by
            // reference.
            EventRecord record = (EventRecord) item.Tag;
            String message = String.Format("Are you sure you want to delete the record for the Event\n'{0}'?", item.Text);
            DialogResult confirm = MessageBox.Show(message, "Confirm Event Deletion",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (DialogResult.Yes == confirm)
            {
                if (db.RemoveRecord(record))
                {
                    databaseChanged = true;
                    PopulateListView();
                    int nItems = listEvents.Items.Count;
                    if (nItems > 0)
                    {
                        // Keeps the cursor at the same position, or moves it to the last item when
                        // the deleted item was last. Deleting index 4 of 5 selects index 3;
                        // deleting index 2 of 5 selects the item that followed, now at index 2.
                        if (newRecordIdx >= (nItems - 1))
                        {
                            newRecordIdx = (nItems - 1);
                        }
                        SelectItem(newRecordIdx);
                    }
                    else
                    {
                        // For an empty list, SelectItem(0) finds no item and shows a blank record.
                        SelectItem(0);
                    }
                    UpdateTitle();
                }
            }
        }

        private void ToolBarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // CheckOnClick has already flipped Checked by the time Click is raised, so the new
            // state is read here.
            toolStrip.Visible = ViewToolBarMenuItem.Checked;
        }

        private void StatusBarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            statusStrip.Visible = ViewStatusBarMenuItem.Checked;
        }

        private void CheckEvents(object sender, EventArgs e)
        {
            // Any record whose Notify returns true marks the database as changed, so the result is
            // offered for saving.
            foreach (EventRecord rec in db)
            {
                if (rec.Notify())
                {
                    databaseChanged = true;
                }
            }
            UpdateTitle();
        }

        private void CheckAtStartup(object sender, EventArgs e)
        {
            // The menu acts as a toggle. An existing shortcut is updated with false and the tick
            // cleared; otherwise it is updated with true and the tick set. Both calls pass the
            // executable with "/check".
            if (Globals.LinkExists(Environment.SpecialFolder.Startup, "Check Events"))
            {
                Globals.UpdateLink(Environment.SpecialFolder.Startup, Application.ExecutablePath, "/check", 
                    1, "Check Events", false);
                ToolsCheckAtStartupMenuItem.Checked = false;
            }
            else
            {
                Globals.UpdateLink(Environment.SpecialFolder.Startup, Application.ExecutablePath, "/check",
                    1, "Check Events", true);            
                ToolsCheckAtStartupMenuItem.Checked = true;
            }

        }

        private void HelpContents(object sender, EventArgs e)
        {
            String message = "Events reminds you of birthdays and other events.\n";
            message += "The events are kept in an XML file (see the File menu); each one warns you\n";
            message += "a number of days before and after its date, every year if it is perpetual.\n\n";
            message += "Event > New, Edit and Delete change the list of events.\n";
            message += "Tools > Check Events shows a notice for each event due soon, today or just missed.\n";
            message += "Tools > Check at Startup makes Events check them each time you log on\n";
            message += "(it starts 'Events.exe /check').";
            MessageBox.Show(message, "Events", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void CheckForUpdates(object sender, EventArgs e)
        {
            UpdateDlg upd = new UpdateDlg();
            upd.ShowDialog();
            // When the dialog reports a new version, the file at DestPath is started and this
            // window closes. Closing still runs FormClosing's save prompt.
            if (upd.UpdateVersion)
            {
                Console.WriteLine("Executing the file\n{0}\n", upd.DestPath);
                Process.Start(upd.DestPath);
                Close();
            }
        }

        private void About(object sender, EventArgs e)
        {
            AboutBox dlg = new AboutBox();
            dlg.ShowDialog();
        }

        private void control_MouseHover(object sender, EventArgs e)
        {
            // Shows the hovered item's Tag as status text. Items without a Tag, such as Export,
            // leave the label empty.
            statusStrip.Items[0].Text = (String)((ToolStripItem)sender).Tag;
        }

        private void control_MouseLeave(object sender, EventArgs e)
        {
            statusStrip.Items[0].Text = "";
        }

        #endregion

        #region List view handling
        private void InitialiseListView()
        {
            // Removes the designer's columns and replaces them with two columns whose widths come
            // from the config.
            listEvents.Clear();
            listEvents.Columns.Clear();
            listEvents.View = View.Details;
            listEvents.Columns.Add("Event", userConfig.ListViewColumnWidth[0]);
            listEvents.Columns.Add("Date", userConfig.ListViewColumnWidth[1]);

            // Image indexes 0, 1 and 2 are Event, Perpetual and Birthday; PopulateListView relies
            // on this order.
            listEvents.SmallImageList = new ImageList();
            listEvents.SmallImageList.Images.Add(Properties.Resources.Event);
            listEvents.SmallImageList.Images.Add(Properties.Resources.Perpetual);
            listEvents.SmallImageList.Images.Add(Properties.Resources.Birthday);

            _lvwItemComparer = new ListViewItemComparer();
            // The comparer needs a definite order here, because an order of None would make every
            // pair compare equal.
            _lvwItemComparer.SortColumn = userConfig.SortType.Contains("Name") ? 0 : 1;
            _lvwItemComparer.Order = userConfig.SortType.Contains("Descending") ? SortOrder.Descending : SortOrder.Ascending;
            listEvents.ListViewItemSorter = _lvwItemComparer;
        }

        /// <summary>
        /// Rebuilds the list from the database, which clears any selection, so callers follow this
        /// with SelectItem.
        /// </summary>
        private void PopulateListView()
        {
            listEvents.Items.Clear();
            ListViewItem item;
            foreach (EventRecord rec in db)
            {
                item = new ListViewItem();
                item.Text = rec.Caption;
                item.SubItems.Add(rec.Date.ToShortDateString());
                // Stores the database's record object itself, so Update on this Tag changes the
                // database directly.
                item.Tag = rec;
                if (rec.Perpetual)
                {
                    // A perpetual anniversary gets the birthday image (2), another perpetual event
                    // gets image 1, and a one-off event gets image 0.
                    item.ImageIndex = rec.Anniversary ? 2 : 1;
                }
                else
                {
                    item.ImageIndex = 0;
                }
                listEvents.Items.Add(item);
            }
            listEvents.Sort();
        }

        /// <summary>
        /// Selects only the item at idx and loads that record into the panel. An out-of-range idx
        /// such as -1 deselects everything and shows a blank record with index -1.
        /// </summary>
        private void SelectItem(int idx)
        {
            currentRecord = new EventRecord();
            currentRecordIdx = -1;

            if (listEvents.Items.Count > 0)
            {
                for (int i = 0; i < listEvents.Items.Count; i++)
                {
                    if (i == idx)
                    {
                        listEvents.Items[i].Selected = true;
                        currentRecord = (EventRecord)listEvents.Items[i].Tag;
                        currentRecordIdx = i;
                    }
                    else
                    {
                        listEvents.Items[i].Selected = false;
                    }
                }
            }
            PopulateForm();
        }

        /// <summary>
        /// Exact, case-sensitive caption match returning the first hit, or -1. Because
        /// ValidateTitle keeps captions unique, a caption identifies one item.
        /// </summary>
        private int GetIndexInList(String caption)
        {
            foreach (ListViewItem item in listEvents.Items)
            {
                if (item.Text == caption)
                {
                    return item.Index;
                }
            }
            return -1;
        }

        /// <summary>
        /// MultiSelect is off, so at most one item matches. With no selection, currentRecord is a
        /// blank record and the index is -1.
        /// </summary>
        private EventRecord GetSelectedItem()
        {
            currentRecord = new EventRecord();
            currentRecordIdx = -1;

            if (listEvents.Items.Count > 0)
            {
                foreach (ListViewItem item in listEvents.Items)
                {
                    if (item.Selected)
                    {
                        // A copy, so panel edits cannot reach the database before Ok.
                        currentRecord = new EventRecord((EventRecord)item.Tag);
                        currentRecordIdx = item.Index;
                    }
                }
            }
            return currentRecord;
        }

        private void listEvents_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Clicking the current sort column flips the order; clicking another column sorts it
            // ascending.
            if (e.Column == _lvwItemComparer.SortColumn)
            {
                if (_lvwItemComparer.Order == SortOrder.Ascending)
                {
                    _lvwItemComparer.Order = SortOrder.Descending;
                }
                else
                {
                    _lvwItemComparer.Order = SortOrder.Ascending;
                }
            }
            else
            {
                _lvwItemComparer.SortColumn = e.Column;
                _lvwItemComparer.Order = SortOrder.Ascending;
            }
            listEvents.Sort();
            // Sorting moves item indexes, so currentRecordIdx is refreshed.
            GetSelectedItem();
        }

        private void listEvents_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This event also fires when an item is deselected, which can briefly load a blank
            // record.
            GetSelectedItem();
            PopulateForm();
        }

        private void listEvents_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            EditEvent();
        }
        #endregion

        #region Form Handling
        /// <summary>
        /// Each assignment raises TextChanged and so runs UpdateControls. eventChanged is reset
        /// last because these are loaded values, not user edits.
        /// </summary>
        private void PopulateForm()
        {
            txtDate.Text = "";
            txtTitle.Text = currentRecord.Caption;
            txtDate.Text = currentRecord.Date.ToShortDateString();
            txtUpToPre.Text = currentRecord.DaysBefore.ToString();
            txtUpToPost.Text = currentRecord.DaysAfter.ToString();
            cbPerpetual.Checked = currentRecord.Perpetual;
            cbAnniversary.Checked = currentRecord.Anniversary;
            UpdateControls();
            eventChanged = false;
        }

        private void UpdateDaysWarning(EventRecord rec)
        {
            lblDaysNotification.Text = Globals.GetDaysWarning(rec);
        }

        private void UpdateControls()
        {
            // Anniversary is only offered for perpetual events. A box left ticked while disabled
            // is still caught by ValidateCheckBoxes.
            if (cbPerpetual.Checked)
            {
                cbAnniversary.Enabled = true;
            }
            else
            {
                cbAnniversary.Enabled = false;
            }
            // The trial copy collects the panel's values so that record-level rules (rec.Valid)
            // and the days warning can be checked without altering currentRecord.
            bool controlsValid = ValidateControls();
            EventRecord rec = new EventRecord(currentRecord);
            if (controlsValid)
            {
                if (DialogToCurrent(ref rec))
                {
                    controlsValid = rec.Valid;
                    ToolTip.Active = (!controlsValid);
                }
            }
            else
            {
                // Shows the message of the last validator that failed. For example, with an empty
                // title and a bad date, ValidateDate runs after ValidateTitle, so the date message
                // is shown.
                ToolTip.Active = true;
                ToolTip.ToolTipTitle = toolTipTitle;
                ToolTip.Show(toolTipText, toolTipWindow, 5000);
            }
            if (controlsValid)
            {
                okButton.Enabled = true;

                UpdateDaysWarning(rec);
                // Existing records are compared with their list Tag to tell whether the panel
                // differs from the stored version.
                if ((!newRecord) && (currentRecordIdx >= 0))
                {
                    eventChanged = !((EventRecord)listEvents.Items[currentRecordIdx].Tag).IsSame(rec);
                }
            }
            okButton.Enabled = controlsValid;
        }

        /// <summary>
        /// Copies the panel into rec. A date or day count that fails to convert marks the result
        /// invalid, but the other fields are still copied and the failed field keeps its old value.
        /// </summary>
        private bool DialogToCurrent(ref EventRecord rec)
        {
            bool bIsValid = true;

            rec.Caption = txtTitle.Text;
            rec.Caption = rec.Caption.Trim();
            try
            {
                rec.Date = Convert.ToDateTime(txtDate.Text);
            }
            catch (Exception)
            {
                bIsValid = false;
            }
            try
            {
                rec.DaysBefore = Convert.ToInt32(txtUpToPre.Text);
                rec.DaysAfter = Convert.ToInt32(txtUpToPost.Text);
            }
            catch (Exception)
            {
                bIsValid = false;
            }
            rec.Perpetual = cbPerpetual.Checked;
            rec.Anniversary = cbAnniversary.Checked;

            return bIsValid;
        }

        /// <summary>
        /// Every check runs without short-circuiting, so each field gets its colour. The tooltip
        /// fields end up holding the last failure.
        /// </summary>
        private bool ValidateControls()
        {
            bool bValid = true;

            if (!ValidateTitle())
            {
                bValid = false;
            }
            if (!ValidateDate())
            {
                bValid = false;
            }
            if (!ValidatePrePost())
            {
                bValid = false;
            }
            if (!ValidateCheckBoxes())
            {
                bValid = false;
            }
            return bValid;
        }

        private bool ValidateTitle()
        {
            String newTitle = txtTitle.Text;

            newTitle = newTitle.Trim();
            if ("" == newTitle)
            {
                txtTitle.BackColor = errorColour;
                toolTipTitle = "Item cannot be empty";
                toolTipText = "Please change the event's name";
                toolTipWindow = txtTitle;
                return false;
            }
            // The literal "Event title" is rejected as a caption.
            if ("Event title" == newTitle)
            {
                txtTitle.BackColor = errorColour;
                toolTipTitle = "Item has an illegal value";
                toolTipText = "Please change the event's name";
                toolTipWindow = txtTitle;
                return false;
            }
            // A match at the record's own index is allowed. A new record has index -1, so any
            // existing item with the same caption counts as a duplicate.
            int idx = GetIndexInList(newTitle);
            if ((idx != currentRecordIdx) && (idx >= 0))
            {
                txtTitle.BackColor = errorColour;
                toolTipTitle = "Item with this title already exists";
                toolTipText = "Please change the event's name";
                toolTipWindow = txtTitle;
                return false;
            }
            txtTitle.BackColor = okColour;

            return true;
        }

        private bool ValidateDate()
        {
            try
            {
                // Converted under the current culture; an empty or half-typed mask, or an
                // impossible date such as day 31 of February, fails.
                DateTime newDate = Convert.ToDateTime(txtDate.Text);
            }
            catch (Exception)
            {
                txtDate.BackColor = errorColour;
                toolTipTitle = "Date field is invalid";
                toolTipText = "Please change the event's date";
                toolTipWindow = txtDate;
                return false;
            }
            txtDate.BackColor = okColour;

            return true;
        }

        private bool ValidatePrePost()
        {
            bool bRc = true;
            int preDays, postDays;

            try
            {
                preDays = Convert.ToInt32(txtUpToPre.Text);
                postDays = Convert.ToInt32(txtUpToPost.Text);
            }
            catch (Exception)
            {
                // A value that cannot be converted clears the tooltip text and leaves both colours
                // unchanged.
                toolTipTitle = "";
                toolTipText = "";
                toolTipWindow = txtUpToPre;
                return false;
            }

            // Each count must lie in 0 to 364; the "990" mask allows up to three digits, so 999
            // can be typed and is caught here.
            if ((preDays < 0) || (preDays > 364))
            {
                txtUpToPre.BackColor = errorColour;
                toolTipTitle = "Invalid number of days";
                toolTipText = "Please select a number between 0 and 364";
                toolTipWindow = txtUpToPre;
                bRc = false;
            }
            else
            {
                txtUpToPre.BackColor = okColour;
            }
            if ((postDays < 0) || (postDays > 364))
            {
                txtUpToPost.BackColor = errorColour;
                toolTipTitle = "Invalid number of days";
                toolTipText = "Please select a number between 0 and 364";
                toolTipWindow = txtUpToPost;
                bRc = false;
            }
            else
            {
                txtUpToPost.BackColor = okColour;
            }
            // Only checked when both counts are individually valid. For example, 200 before plus
            // 180 after gives 380, so both boxes turn red.
            if (bRc)
            {
                // Check the range is valid
                if ((postDays + preDays) > 364)
                {
                    txtUpToPre.BackColor = errorColour;
                    txtUpToPost.BackColor = errorColour;
                    toolTipTitle = "Invalid number of days";
                    toolTipText = "The total number of days before and after the event must be between 0 and 364";
                    toolTipWindow = txtUpToPre;
                    return false;
                }
                else
                {
                    txtUpToPre.BackColor = okColour;
                    txtUpToPost.BackColor = okColour;
                }
            }
            return bRc;
        }

        private bool ValidateCheckBoxes()
        {
            bool anniv, perp;

            perp = cbPerpetual.Checked;
            anniv = cbAnniversary.Checked;

            // The designer's tooltip text describes an anniversary as a birthday, which must
            // repeat yearly; an anniversary that is not perpetual is refused.
            if (anniv && (!perp))
            {
                toolTipTitle = "Event cannot be a birthday and not perpetual";
                toolTipText = "Please correct the selection";
                toolTipWindow = cbPerpetual;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Shared by the text boxes and both check boxes, so every keystroke or tick revalidates
        /// the panel.
        /// </summary>
        private void control_TextChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        private void control_Leave(object sender, EventArgs e)
        {
            UpdateControls();
        }

        /// <summary>
        /// Raised when the masked box checks its text against ValidatingType on leaving. The
        /// tooltip is shown, but focus may still move.
        /// </summary>
        private void txtTitle_TypeValidationCompleted(object sender, TypeValidationEventArgs e)
        {
            if (!ValidateTitle())
            {
                ToolTip.ToolTipTitle = toolTipTitle;
                ToolTip.Show(toolTipText, toolTipWindow, 5000);

                UpdateControls();
            }
        }

        /// <summary>
        /// The date mask accepts only digits, so other characters raise this event instead of being
        /// entered.
        /// </summary>
        private void txtDate_MaskInputRejected(object sender, MaskInputRejectedEventArgs e)
        {
            ToolTip.ToolTipTitle = "Invalid Input";
            ToolTip.Show("Only digits (0-9) are allowed in dates", this.txtDate, this.txtDate.Location, 5000);
        }

        public void txtDate_TypeValidationCompleted(Object sender, TypeValidationEventArgs e)
        {
            if (!ValidateDate())
            {
                ToolTip.ToolTipTitle = toolTipTitle;
                ToolTip.Show(toolTipText, toolTipWindow, 5000);

                // Cancelling keeps focus in the date box until it holds a valid date.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Shared by both day-count boxes; ValidatePrePost checks the pair together.
        /// </summary>
        private void txtUpTo_TypeValidationCompleted(object sender, TypeValidationEventArgs e)
        {
            if (!ValidatePrePost())
            {
                ToolTip.ToolTipTitle = toolTipTitle;
                ToolTip.Show(toolTipText, toolTipWindow, 5000);
                UpdateControls();
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Writes the panel into currentRecord, which is a copy for an edit or a fresh record
            // for New. Nothing is saved if a conversion fails.
            if (editMode && DialogToCurrent(ref currentRecord))
            {
                int idx;

                if (newRecord)
                {
                    // A separate copy goes into the database, so currentRecord stays independent
                    // of the stored record.
                    db.Add(new EventRecord(currentRecord));
                    PopulateListView();
                    // A match at index 0 takes the else branch, but SelectItem(0) selects the same
                    // item; -1 also falls back to the first item.
                    if ((idx = GetIndexInList(currentRecord.Caption)) > 0)
                    {
                        SelectItem(idx);
                    }
                    else
                    {
                        SelectItem(0);
                    }
                    newRecord = false;
                    databaseChanged = true;
                }
                else
                {
                    EventRecord rec = (EventRecord)listEvents.Items[currentRecordIdx].Tag;
                    if (!rec.IsSame(currentRecord))
                    {
                        // rec is the database's own object via the Tag, so Update changes the
                        // database in place.
                        rec.Update(currentRecord);
                        databaseChanged = true;
                    }
                    PopulateListView();
                    // Reselects by caption because rebuilding and sorting may have moved the
                    // record.
                    SelectItem(GetIndexInList(rec.Caption));
                }
                // Reloads the panel from the new selection and re-enables the commands;
                // UpdateTitle then adds the asterisk.
                EditMode = false;
                UpdateTitle();
            }
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            // The field values are dropped: leaving edit mode reloads the selected record and
            // clears newRecord.
            EditMode = false;
        }

        #endregion
    }
}
