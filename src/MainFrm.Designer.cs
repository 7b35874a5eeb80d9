namespace Events
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class MainFrm : Form
    {
        private System.ComponentModel.IContainer components;
        private MenuStrip menuStrip;
        private ToolStrip toolStrip;
        private StatusStrip statusStrip;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripStatusLabel toolStripStatusLabel;
        private ToolStripMenuItem HelpAboutMenuItem;
        private ToolStripMenuItem fileMenu;
        private ToolStripMenuItem FileNewMenuItem;
        private ToolStripMenuItem FileOpenMenuItem;
        private ToolStripMenuItem FileSaveMenuItem;
        private ToolStripMenuItem FileSaveAsMenuItem;
        private ToolStripMenuItem FileExitMenuItem;
        private ToolStripMenuItem viewMenu;
        private ToolStripMenuItem ViewToolBarMenuItem;
        private ToolStripMenuItem ViewStatusBarMenuItem;
        private ToolStripMenuItem toolsMenu;
        private ToolStripMenuItem ToolsCheckEventsMenuItem;
        private ToolStripMenuItem helpMenu;
        private ToolStripMenuItem HelpContentsMenuItem;
        private ToolStripButton NewFileToolbarButton;
        private ToolStripButton OpenFileToolbarButton;
        private ToolStripButton SaveFileToolbarButton;
        private ToolStripButton helpToolStripButton;
        private ToolTip ToolTip;
        private SplitContainer splitContainer1;
        private ListView listEvents;
        private ColumnHeader columnDescription;
        private ColumnHeader columnDate;
        private Label lblTitle;
        private Label lblUpToPost;
        private Label lblUpToPre;
        private Label lblDaysNotification;
        private Label lblEventIs;
        private Label lblWarnMe;
        private Label lblDate;
        private MaskedTextBox txtUpToPost;
        private MaskedTextBox txtUpToPre;
        private MaskedTextBox txtDate;
        private MaskedTextBox txtTitle;
        private CheckBox cbAnniversary;
        private CheckBox cbPerpetual;
        private Label lblDaysAfter;
        private Label lblDaysBefore;
        private Button cancelButton;
        private Button okButton;
        private ToolStripMenuItem eventToolStripMenuItem;
        private ToolStripMenuItem EventNewMenuItem;
        private ToolStripMenuItem EventEditMenuItem;
        private ToolStripMenuItem EventDeleteMenuItem;
        private ToolStripMenuItem FileExportMenuItem;
        private ToolStripMenuItem ToolsCheckAtStartupMenuItem;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem HelpCheckUpdatesMenuItem;
        private ToolStripButton SaveAsToolbarButton;
        private ToolStripButton NewEventToolbarButton;
        private ToolStripButton EditEventToolbarButton;
        private ToolStripButton DeleteEventToolbarButton;
        private ToolStripButton CheckEventsToolbarButton;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripButton AboutToolbarButton;
        private ToolStripButton ExitToolbarButton;

        ///<summary>
        ///Clean up any resources being used.
        ///</summary>
        ///<param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainFrm));
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.fileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.FileNewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FileOpenMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.FileSaveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FileSaveAsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.FileExportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.FileExitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eventToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.EventNewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.EventEditMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.EventDeleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ViewToolBarMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ViewStatusBarMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolsCheckEventsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolsCheckAtStartupMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpContentsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.HelpCheckUpdatesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.HelpAboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.NewFileToolbarButton = new System.Windows.Forms.ToolStripButton();
            this.OpenFileToolbarButton = new System.Windows.Forms.ToolStripButton();
            this.SaveFileToolbarButton = new System.Windows.Forms.ToolStripButton();
            this.SaveAsToolbarButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.NewEventToolbarButton = new System.Windows.Forms.ToolStripButton();
            this.EditEventToolbarButton = new System.Windows.Forms.ToolStripButton();
            this.DeleteEventToolbarButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.CheckEventsToolbarButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.helpToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.AboutToolbarButton = new System.Windows.Forms.ToolStripButton();
            this.ExitToolbarButton = new System.Windows.Forms.ToolStripButton();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.ToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.cbAnniversary = new System.Windows.Forms.CheckBox();
            this.cbPerpetual = new System.Windows.Forms.CheckBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.listEvents = new System.Windows.Forms.ListView();
            this.columnDescription = new System.Windows.Forms.ColumnHeader();
            this.columnDate = new System.Windows.Forms.ColumnHeader();
            this.txtUpToPost = new System.Windows.Forms.MaskedTextBox();
            this.txtUpToPre = new System.Windows.Forms.MaskedTextBox();
            this.txtDate = new System.Windows.Forms.MaskedTextBox();
            this.txtTitle = new System.Windows.Forms.MaskedTextBox();
            this.lblUpToPost = new System.Windows.Forms.Label();
            this.lblDaysAfter = new System.Windows.Forms.Label();
            this.lblDaysBefore = new System.Windows.Forms.Label();
            this.lblUpToPre = new System.Windows.Forms.Label();
            this.lblDaysNotification = new System.Windows.Forms.Label();
            this.lblEventIs = new System.Windows.Forms.Label();
            this.lblWarnMe = new System.Windows.Forms.Label();
            this.lblDate = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.menuStrip.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileMenu,
            this.eventToolStripMenuItem,
            this.viewMenu,
            this.toolsMenu,
            this.helpMenu});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(444, 24);
            this.menuStrip.TabIndex = 0;
            this.menuStrip.Text = "MenuStrip";
            // 
            // fileMenu
            // 
            this.fileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileNewMenuItem,
            this.FileOpenMenuItem,
            this.toolStripSeparator3,
            this.FileSaveMenuItem,
            this.FileSaveAsMenuItem,
            this.toolStripSeparator4,
            this.FileExportMenuItem,
            this.toolStripSeparator5,
            this.FileExitMenuItem});
            this.fileMenu.ImageTransparentColor = System.Drawing.SystemColors.ActiveBorder;
            this.fileMenu.Name = "fileMenu";
            this.fileMenu.Size = new System.Drawing.Size(35, 20);
            this.fileMenu.Text = "&File";
            // 
            // FileNewMenuItem
            // 
            this.FileNewMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("FileNewMenuItem.Image")));
            this.FileNewMenuItem.ImageTransparentColor = System.Drawing.Color.Black;
            this.FileNewMenuItem.Name = "FileNewMenuItem";
            this.FileNewMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N;
            this.FileNewMenuItem.Size = new System.Drawing.Size(156, 22);
            this.FileNewMenuItem.Tag = "Create a new event";
            this.FileNewMenuItem.Text = "&New";
            this.FileNewMenuItem.MouseLeave += new System.EventHandler(this.control_MouseLeave);
            this.FileNewMenuItem.Click += new System.EventHandler(this.ShowNewForm);
            this.FileNewMenuItem.MouseHover += new System.EventHandler(this.control_MouseHover);
            // 
            // FileOpenMenuItem
            // 
            this.FileOpenMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("FileOpenMenuItem.Image")));
            this.FileOpenMenuItem.ImageTransparentColor = System.Drawing.Color.Black;
            this.FileOpenMenuItem.Name = "FileOpenMenuItem";
            this.FileOpenMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O;
            this.FileOpenMenuItem.Size = new System.Drawing.Size(156, 22);
            this.FileOpenMenuItem.Tag = "Open existing database";
            this.FileOpenMenuItem.Text = "&Open";
            this.FileOpenMenuItem.MouseLeave += new System.EventHandler(this.control_MouseLeave);
            this.FileOpenMenuItem.Click += new System.EventHandler(this.OpenFile);
            this.FileOpenMenuItem.MouseHover += new System.EventHandler(this.control_MouseHover);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(153, 6);
            // 
            // FileSaveMenuItem
            // 
            this.FileSaveMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("FileSaveMenuItem.Image")));
            this.FileSaveMenuItem.ImageTransparentColor = System.Drawing.Color.Black;
            this.FileSaveMenuItem.Name = "FileSaveMenuItem";
            this.FileSaveMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S;
            this.FileSaveMenuItem.Size = new System.Drawing.Size(156, 22);
            this.FileSaveMenuItem.Tag = "Save current event database";
            this.FileSaveMenuItem.Text = "&Save";
            this.FileSaveMenuItem.MouseLeave += new System.EventHandler(this.control_MouseLeave);
            this.FileSaveMenuItem.Click += new System.EventHandler(this.SaveFile);
            this.FileSaveMenuItem.MouseHover += new System.EventHandler(this.control_MouseHover);
            // 
            // FileSaveAsMenuItem
            // 
            this.FileSaveAsMenuItem.Image = global::Events.Properties.Resources.SaveAs;
            this.FileSaveAsMenuItem.Name = "FileSaveAsMenuItem";
            this.FileSaveAsMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A;
            this.FileSaveAsMenuItem.Size = new System.Drawing.Size(156, 22);
            this.FileSaveAsMenuItem.Tag = "Save current databse with a new name";
            this.FileSaveAsMenuItem.Text = "Save &As";
            this.FileSaveAsMenuItem.MouseLeave += new System.EventHandler(this.control_MouseLeave);
            this.FileSaveAsMenuItem.Click += new System.EventHandler(this.SaveFileAs);
            this.FileSaveAsMenuItem.MouseHover += new System.EventHandler(this.control_MouseHover);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(153, 6);
            // 
            // FileExportMenuItem
            // 
            this.FileExportMenuItem.Name = "FileExportMenuItem";
            this.FileExportMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X;
            this.FileExportMenuItem.Size = new System.Drawing.Size(156, 22);
            this.FileExportMenuItem.Text = "Export...";
            this.FileExportMenuItem.MouseLeave += new System.EventHandler(this.control_MouseLeave);
            this.FileExportMenuItem.Click += new System.EventHandler(this.ExportFile);
            this.FileExportMenuItem.MouseHover += new System.EventHandler(this.control_MouseHover);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(153, 6);
            // 
            // FileExitMenuItem
            // 
            this.FileExitMenuItem.Image = global::Events.Properties.Resources.Exit;
            this.FileExitMenuItem.Name = "FileExitMenuItem";
            this.FileExitMenuItem.Size = new System.Drawing.Size(156, 22);
            this.FileExitMenuItem.Tag = "Quit the application; prompts to save document";
            this.FileExitMenuItem.Text = "E&xit";
            this.FileExitMenuItem.MouseLeave += new System.EventHandler(this.control_MouseLeave);
            this.FileExitMenuItem.Click += new System.EventHandler(this.ExitApp);
            this.FileExitMenuItem.MouseHover += new System.EventHandler(this.control_MouseHover);
            // 
            // eventToolStripMenuItem
            // 
            this.eventToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.EventNewMenuItem,
            this.EventEditMenuItem,
            this.EventDeleteMenuItem});
            this.eventToolStripMenuItem.Name = "eventToolStripMenuItem";
            this.eventToolStripMenuItem.Size = new System.Drawing.Size(47, 20);
            this.eventToolStripMenuItem.Text = "&Event";
            this.eventToolStripMenuItem.MouseLeave += new System.EventHandler(this.control_MouseLeave);
            this.eventToolStripMenuItem.MouseHover += new System.EventHandler(this.control_MouseHover);
            // 
            // EventNewMenuItem
            // 
            this.EventNewMenuItem.Image = global::Events.Properties.Resources.NewEvent;
            this.EventNewMenuItem.Name = "EventNewMenuItem";
            this.EventNewMenuItem.ShortcutKeyDisplayString = "";
            this.EventNewMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F3;
            this.EventNewMenuItem.Size = new System.Drawing.Size(127, 22);
            this.EventNewMenuItem.Tag = "Create a new event";
            this.EventNewMenuItem.Text = "&New";
            this.EventNewMenuItem.MouseLeave += new System.EventHandler(this.control_MouseLeave);
            this.EventNewMenuItem.Click += new System.EventHandler(this.NewEvent);
            this.EventNewMenuItem.MouseHover += new System.EventHandler(this.control_MouseHover);
            // 
            // EventEditMenuItem
            // 
            this.EventEditMenuItem.Image = global::Events.Properties.Resources.EditEvent;
            this.EventEditMenuItem.Name = "EventEditMenuItem";
            this.EventEditMenuItem.ShortcutKeyDisplayString = "";
            this.EventEditMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.EventEditMenuItem.Size = new System.Drawing.Size(127, 22);
            this.EventEditMenuItem.Tag = "Edit selected event";
            this.EventEditMenuItem.Text = "&Edit";
            this.EventEditMenuItem.MouseLeave += new System.EventHandler(this.control_MouseLeave);
            this.EventEditMenuItem.Click += new System.EventHandler(this.EditEvent);
            this.EventEditMenuItem.MouseHover += new System.EventHandler(this.control_MouseHover);
            // 
            // EventDeleteMenuItem
            // 
            this.EventDeleteMenuItem.Image = global::Events.Properties.Resources.DeleteEvent;
            this.EventDeleteMenuItem.Name = "EventDeleteMenuItem";
            this.EventDeleteMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.EventDeleteMenuItem.Size = new System.Drawing.Size(127, 22);
            this.EventDeleteMenuItem.Tag = "Delete selected event";
            this.EventDeleteMenuItem.Text = "&Delete";
            this.EventDeleteMenuItem.MouseLeave += new System.EventHandler(this.control_MouseLeave);
            this.EventDeleteMenuItem.Click += new System.EventHandler(this.DeleteEvent);
            this.EventDeleteMenuItem.MouseHover += new System.EventHandler(this.control_MouseHover);
            // 
            // viewMenu
            // 
            this.viewMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ViewToolBarMenuItem,
            this.ViewStatusBarMenuItem});
            this.viewMenu.Name = "viewMenu";
            this.viewMenu.Size = new System.Drawing.Size(41, 20);
            this.viewMenu.Text = "&View";
            this.viewMenu.MouseLeave += new System.EventHandler(this.control_MouseLeave);
            this.viewMenu.MouseHover += new System.EventHandler(this.control_MouseHover);
            // 
            // ViewToolBarMenuItem
            // 
            this.ViewToolBarMenuItem.Checked = true;
            this.ViewToolBarMenuItem.CheckOnClick = true;
            this.ViewToolBarMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ViewToolBarMenuItem.Name = "ViewToolBarMenuItem";
            this.ViewToolBarMenuItem.Size = new System.Drawing.Size(124, 22);
            this.ViewToolBarMenuItem.Text = "&Toolbar";
            this.ViewToolBarMenuItem.MouseLeave += new System.EventHandler(this.control_MouseLeave);
            this.ViewToolBarMenuItem.Click += new System.EventHandler(this.ToolBarToolStripMenuItem_Click);
            this.ViewToolBarMenuItem.MouseHover += new System.EventHandler(this.control_MouseHover);
            // 
            // ViewStatusBarMenuItem
            // 
            this.ViewStatusBarMenuItem.Checked = true;
            this.ViewStatusBarMenuItem.CheckOnClick = true;
            this.ViewStatusBarMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ViewStatusBarMenuItem.Name = "ViewStatusBarMenuItem";
            this.ViewStatusBarMenuItem.Size = new System.Drawing.Size(124, 22);
            this.ViewStatusBarMenuItem.Text = "&Status Bar";
            this.ViewStatusBarMenuItem.MouseLeave += new System.EventHandler(this.control_MouseLeave);
            this.ViewStatusBarMenuItem.Click += new System.EventHandler(this.StatusBarToolStripMenuItem_Click);
            this.ViewStatusBarMenuItem.MouseHover += new System.EventHandler(this.control_MouseHover);
            // 
            // toolsMenu
            // 
            this.toolsMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolsCheckEventsMenuItem,
            this.ToolsCheckAtStartupMenuItem});
            this.toolsMenu.Name = "toolsMenu";
            this.toolsMenu.Size = new System.Drawing.Size(44, 20);
            this.toolsMenu.Text = "&Tools";
            this.toolsMenu.MouseLeave += new System.EventHandler(this.control_MouseLeave);
            this.toolsMenu.MouseHover += new System.EventHandler(this.control_MouseHover);
            // 
            // ToolsCheckEventsMenuItem
            // 
            this.ToolsCheckEventsMenuItem.Image = global::Events.Properties.Resources.CheckEvents;
            this.ToolsCheckEventsMenuItem.Name = "ToolsCheckEventsMenuItem";
            this.ToolsCheckEventsMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.C;
            this.ToolsCheckEventsMenuItem.Size = new System.Drawing.Size(174, 22);
            this.ToolsCheckEventsMenuItem.Tag = "Check for upcoming events";
            this.ToolsCheckEventsMenuItem.Text = "&Check Events";
            this.ToolsCheckEventsMenuItem.MouseLeave += new System.EventHandler(this.control_MouseLeave);
            this.ToolsCheckEventsMenuItem.Click += new System.EventHandler(this.CheckEvents);
            this.ToolsCheckEventsMenuItem.MouseHover += new System.EventHandler(this.control_MouseHover);
            // 
            // ToolsCheckAtStartupMenuItem
            // 
            this.ToolsCheckAtStartupMenuItem.Name = "ToolsCheckAtStartupMenuItem";
            this.ToolsCheckAtStartupMenuItem.Size = new System.Drawing.Size(174, 22);
            this.ToolsCheckAtStartupMenuItem.Text = "Check at &Startup";
            this.ToolsCheckAtStartupMenuItem.MouseLeave += new System.EventHandler(this.control_MouseLeave);
            this.ToolsCheckAtStartupMenuItem.Click += new System.EventHandler(this.CheckAtStartup);
            this.ToolsCheckAtStartupMenuItem.MouseHover += new System.EventHandler(this.control_MouseHover);
            // 
            // helpMenu
            // 
            this.helpMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.HelpContentsMenuItem,
            this.toolStripSeparator6,
            this.HelpCheckUpdatesMenuItem,
            this.toolStripSeparator8,
            this.HelpAboutMenuItem});
            this.helpMenu.Name = "helpMenu";
            this.helpMenu.Size = new System.Drawing.Size(40, 20);
            this.helpMenu.Text = "&Help";
            this.helpMenu.MouseLeave += new System.EventHandler(this.control_MouseLeave);
            this.helpMenu.MouseHover += new System.EventHandler(this.control_MouseHover);
            // 
            // HelpContentsMenuItem
            // 
            this.HelpContentsMenuItem.Image = global::Events.Properties.Resources.Help;
            this.HelpContentsMenuItem.Name = "HelpContentsMenuItem";
            this.HelpContentsMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F1;
            this.HelpContentsMenuItem.Size = new System.Drawing.Size(175, 22);
            this.HelpContentsMenuItem.Tag = "Show help";
            this.HelpContentsMenuItem.Text = "&Contents";
            this.HelpContentsMenuItem.MouseLeave += new System.EventHandler(this.control_MouseLeave);
            this.HelpContentsMenuItem.Click += new System.EventHandler(this.HelpContents);
            this.HelpContentsMenuItem.MouseHover += new System.EventHandler(this.control_MouseHover);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(172, 6);
            // 
            // HelpCheckUpdatesMenuItem
            // 
            this.HelpCheckUpdatesMenuItem.Name = "HelpCheckUpdatesMenuItem";
            this.HelpCheckUpdatesMenuItem.Size = new System.Drawing.Size(175, 22);
            this.HelpCheckUpdatesMenuItem.Text = "&Check for Updates...";
            this.HelpCheckUpdatesMenuItem.MouseLeave += new System.EventHandler(this.control_MouseLeave);
            this.HelpCheckUpdatesMenuItem.Click += new System.EventHandler(this.CheckForUpdates);
            this.HelpCheckUpdatesMenuItem.MouseHover += new System.EventHandler(this.control_MouseHover);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(172, 6);
            // 
            // HelpAboutMenuItem
            // 
            this.HelpAboutMenuItem.Image = global::Events.Properties.Resources.About;
            this.HelpAboutMenuItem.Name = "HelpAboutMenuItem";
            this.HelpAboutMenuItem.Size = new System.Drawing.Size(175, 22);
            this.HelpAboutMenuItem.Tag = "Display program information, version number and copyright";
            this.HelpAboutMenuItem.Text = "&About ...";
            this.HelpAboutMenuItem.MouseLeave += new System.EventHandler(this.control_MouseLeave);
            this.HelpAboutMenuItem.Click += new System.EventHandler(this.About);
            this.HelpAboutMenuItem.MouseHover += new System.EventHandler(this.control_MouseHover);
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.NewFileToolbarButton,
            this.OpenFileToolbarButton,
            this.SaveFileToolbarButton,
            this.SaveAsToolbarButton,
            this.toolStripSeparator1,
            this.NewEventToolbarButton,
            this.EditEventToolbarButton,
            this.DeleteEventToolbarButton,
            this.toolStripSeparator2,
            this.CheckEventsToolbarButton,
            this.toolStripSeparator7,
            this.helpToolStripButton,
            this.AboutToolbarButton,
            this.ExitToolbarButton});
            this.toolStrip.Location = new System.Drawing.Point(0, 24);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(444, 25);
            this.toolStrip.TabIndex = 1;
            this.toolStrip.Text = "ToolStrip";
            // 
            // NewFileToolbarButton
            // 
            this.NewFileToolbarButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.NewFileToolbarButton.Image = ((System.Drawing.Image)(resources.GetObject("NewFileToolbarButton.Image")));
            this.NewFileToolbarButton.ImageTransparentColor = System.Drawing.Color.Black;
            this.NewFileToolbarButton.Name = "NewFileToolbarButton";
            this.NewFileToolbarButton.Size = new System.Drawing.Size(23, 22);
            this.NewFileToolbarButton.Tag = "Create a new event";
            this.NewFileToolbarButton.ToolTipText = "New Database";
            this.NewFileToolbarButton.MouseLeave += new System.EventHandler(this.control_MouseLeave);
            this.NewFileToolbarButton.Click += new System.EventHandler(this.ShowNewForm);
            this.NewFileToolbarButton.MouseHover += new System.EventHandler(this.control_MouseHover);
            // 
            // OpenFileToolbarButton
            // 
            this.OpenFileToolbarButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.OpenFileToolbarButton.Image = ((System.Drawing.Image)(resources.GetObject("OpenFileToolbarButton.Image")));
            this.OpenFileToolbarButton.ImageTransparentColor = System.Drawing.Color.Black;
            this.OpenFileToolbarButton.Name = "OpenFileToolbarButton";
            this.OpenFileToolbarButton.Size = new System.Drawing.Size(23, 22);
            this.OpenFileToolbarButton.Tag = "Open existing database";
            this.OpenFileToolbarButton.ToolTipText = "Open Database";
            this.OpenFileToolbarButton.MouseLeave += new System.EventHandler(this.control_MouseLeave);
            this.OpenFileToolbarButton.Click += new System.EventHandler(this.OpenFile);
            this.OpenFileToolbarButton.MouseHover += new System.EventHandler(this.control_MouseHover);
            // 
            // SaveFileToolbarButton
            // 
            this.SaveFileToolbarButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.SaveFileToolbarButton.Image = ((System.Drawing.Image)(resources.GetObject("SaveFileToolbarButton.Image")));
            this.SaveFileToolbarButton.ImageTransparentColor = System.Drawing.Color.Black;
            this.SaveFileToolbarButton.Name = "SaveFileToolbarButton";
            this.SaveFileToolbarButton.Size = new System.Drawing.Size(23, 22);
            this.SaveFileToolbarButton.Tag = "Save current event database";
            this.SaveFileToolbarButton.ToolTipText = "Save Database";
            this.SaveFileToolbarButton.MouseLeave += new System.EventHandler(this.control_MouseLeave);
            this.SaveFileToolbarButton.Click += new System.EventHandler(this.SaveFile);
            this.SaveFileToolbarButton.MouseHover += new System.EventHandler(this.control_MouseHover);
            // 
            // SaveAsToolbarButton
            // 
            this.SaveAsToolbarButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.SaveAsToolbarButton.Image = global::Events.Properties.Resources.SaveAs;
            this.SaveAsToolbarButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SaveAsToolbarButton.Name = "SaveAsToolbarButton";
            this.SaveAsToolbarButton.Size = new System.Drawing.Size(23, 22);
            this.SaveAsToolbarButton.Tag = "Save current databse with a new name";
            this.SaveAsToolbarButton.ToolTipText = "Save Database As";
            this.SaveAsToolbarButton.MouseLeave += new System.EventHandler(this.control_MouseLeave);
            this.SaveAsToolbarButton.Click += new System.EventHandler(this.SaveFileAs);
            this.SaveAsToolbarButton.MouseHover += new System.EventHandler(this.control_MouseHover);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // NewEventToolbarButton
            // 
            this.NewEventToolbarButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.NewEventToolbarButton.Image = global::Events.Properties.Resources.NewEvent;
            this.NewEventToolbarButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.NewEventToolbarButton.Name = "NewEventToolbarButton";
            this.NewEventToolbarButton.Size = new System.Drawing.Size(23, 22);
            this.NewEventToolbarButton.Tag = "Create a new event";
            this.NewEventToolbarButton.ToolTipText = "New Event";
            this.NewEventToolbarButton.MouseLeave += new System.EventHandler(this.control_MouseLeave);
            this.NewEventToolbarButton.Click += new System.EventHandler(this.NewEvent);
            this.NewEventToolbarButton.MouseHover += new System.EventHandler(this.control_MouseHover);
            // 
            // EditEventToolbarButton
            // 
            this.EditEventToolbarButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.EditEventToolbarButton.Image = global::Events.Properties.Resources.EditEvent;
            this.EditEventToolbarButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.EditEventToolbarButton.Name = "EditEventToolbarButton";
            this.EditEventToolbarButton.Size = new System.Drawing.Size(23, 22);
            this.EditEventToolbarButton.Tag = "Edit selected event";
            this.EditEventToolbarButton.ToolTipText = "Edit Event";
            this.EditEventToolbarButton.MouseLeave += new System.EventHandler(this.control_MouseLeave);
            this.EditEventToolbarButton.Click += new System.EventHandler(this.EditEvent);
            this.EditEventToolbarButton.MouseHover += new System.EventHandler(this.control_MouseHover);
            // 
            // DeleteEventToolbarButton
            // 
            this.DeleteEventToolbarButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.DeleteEventToolbarButton.Image = global::Events.Properties.Resources.DeleteEvent;
            this.DeleteEventToolbarButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.DeleteEventToolbarButton.Name = "DeleteEventToolbarButton";
            this.DeleteEventToolbarButton.Size = new System.Drawing.Size(23, 22);
            this.DeleteEventToolbarButton.Tag = "Delete selected event";
            this.DeleteEventToolbarButton.ToolTipText = "Delete Event";
            this.DeleteEventToolbarButton.MouseLeave += new System.EventHandler(this.control_MouseLeave);
            this.DeleteEventToolbarButton.Click += new System.EventHandler(this.DeleteEvent);
            this.DeleteEventToolbarButton.MouseHover += new System.EventHandler(this.control_MouseHover);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // CheckEventsToolbarButton
            // 
            this.CheckEventsToolbarButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.CheckEventsToolbarButton.Image = global::Events.Properties.Resources.CheckEvents;
            this.CheckEventsToolbarButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.CheckEventsToolbarButton.Name = "CheckEventsToolbarButton";
            this.CheckEventsToolbarButton.Size = new System.Drawing.Size(23, 22);
            this.CheckEventsToolbarButton.Tag = "Check for upcoming events";
            this.CheckEventsToolbarButton.ToolTipText = "Check Events";
            this.CheckEventsToolbarButton.MouseLeave += new System.EventHandler(this.control_MouseLeave);
            this.CheckEventsToolbarButton.Click += new System.EventHandler(this.CheckEvents);
            this.CheckEventsToolbarButton.MouseHover += new System.EventHandler(this.control_MouseHover);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
            // 
            // helpToolStripButton
            // 
            this.helpToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.helpToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("helpToolStripButton.Image")));
            this.helpToolStripButton.ImageTransparentColor = System.Drawing.Color.Black;
            this.helpToolStripButton.Name = "helpToolStripButton";
            this.helpToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.helpToolStripButton.Tag = "Show help";
            this.helpToolStripButton.Visible = false;
            this.helpToolStripButton.MouseLeave += new System.EventHandler(this.control_MouseLeave);
            this.helpToolStripButton.Click += new System.EventHandler(this.HelpContents);
            this.helpToolStripButton.MouseHover += new System.EventHandler(this.control_MouseHover);
            // 
            // AboutToolbarButton
            // 
            this.AboutToolbarButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.AboutToolbarButton.Image = global::Events.Properties.Resources.About;
            this.AboutToolbarButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AboutToolbarButton.Name = "AboutToolbarButton";
            this.AboutToolbarButton.Size = new System.Drawing.Size(23, 22);
            this.AboutToolbarButton.Tag = "Display program information, version number and copyright";
            this.AboutToolbarButton.ToolTipText = "About";
            this.AboutToolbarButton.MouseLeave += new System.EventHandler(this.control_MouseLeave);
            this.AboutToolbarButton.Click += new System.EventHandler(this.About);
            this.AboutToolbarButton.MouseHover += new System.EventHandler(this.control_MouseHover);
            // 
            // ExitToolbarButton
            // 
            this.ExitToolbarButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.ExitToolbarButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ExitToolbarButton.Image = global::Events.Properties.Resources.Exit;
            this.ExitToolbarButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ExitToolbarButton.Name = "ExitToolbarButton";
            this.ExitToolbarButton.Size = new System.Drawing.Size(23, 22);
            this.ExitToolbarButton.Tag = "Quit the application; prompts to save document";
            this.ExitToolbarButton.ToolTipText = "Exit";
            this.ExitToolbarButton.MouseLeave += new System.EventHandler(this.control_MouseLeave);
            this.ExitToolbarButton.Click += new System.EventHandler(this.ExitApp);
            this.ExitToolbarButton.MouseHover += new System.EventHandler(this.control_MouseHover);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel});
            this.statusStrip.Location = new System.Drawing.Point(0, 322);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(444, 22);
            this.statusStrip.TabIndex = 2;
            this.statusStrip.Text = "Open an existing database";
            // 
            // toolStripStatusLabel
            // 
            this.toolStripStatusLabel.Name = "toolStripStatusLabel";
            this.toolStripStatusLabel.Size = new System.Drawing.Size(0, 17);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.Location = new System.Drawing.Point(171, 76);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "Cancel";
            this.ToolTip.SetToolTip(this.cancelButton, "Cancel changes made to this event record");
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Visible = false;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.Location = new System.Drawing.Point(171, 47);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 0;
            this.okButton.Text = "Ok";
            this.ToolTip.SetToolTip(this.okButton, "Confirm changes made to this event record");
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Visible = false;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cbAnniversary
            // 
            this.cbAnniversary.AutoSize = true;
            this.cbAnniversary.Location = new System.Drawing.Point(74, 214);
            this.cbAnniversary.Name = "cbAnniversary";
            this.cbAnniversary.Size = new System.Drawing.Size(146, 17);
            this.cbAnniversary.TabIndex = 8;
            this.cbAnniversary.Text = "An Anniversary / Birthday";
            this.ToolTip.SetToolTip(this.cbAnniversary, "Indicates the event is an anniversary or a birthday");
            this.cbAnniversary.UseVisualStyleBackColor = true;
            this.cbAnniversary.CheckedChanged += new System.EventHandler(this.control_TextChanged);
            // 
            // cbPerpetual
            // 
            this.cbPerpetual.AutoSize = true;
            this.cbPerpetual.Location = new System.Drawing.Point(74, 191);
            this.cbPerpetual.Name = "cbPerpetual";
            this.cbPerpetual.Size = new System.Drawing.Size(71, 17);
            this.cbPerpetual.TabIndex = 7;
            this.cbPerpetual.Text = "Perpetual";
            this.ToolTip.SetToolTip(this.cbPerpetual, "Indicates the event repeats every year");
            this.cbPerpetual.UseVisualStyleBackColor = true;
            this.cbPerpetual.CheckedChanged += new System.EventHandler(this.control_TextChanged);
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 49);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.listEvents);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.cancelButton);
            this.splitContainer1.Panel2.Controls.Add(this.okButton);
            this.splitContainer1.Panel2.Controls.Add(this.txtUpToPost);
            this.splitContainer1.Panel2.Controls.Add(this.txtUpToPre);
            this.splitContainer1.Panel2.Controls.Add(this.txtDate);
            this.splitContainer1.Panel2.Controls.Add(this.txtTitle);
            this.splitContainer1.Panel2.Controls.Add(this.cbAnniversary);
            this.splitContainer1.Panel2.Controls.Add(this.cbPerpetual);
            this.splitContainer1.Panel2.Controls.Add(this.lblUpToPost);
            this.splitContainer1.Panel2.Controls.Add(this.lblDaysAfter);
            this.splitContainer1.Panel2.Controls.Add(this.lblDaysBefore);
            this.splitContainer1.Panel2.Controls.Add(this.lblUpToPre);
            this.splitContainer1.Panel2.Controls.Add(this.lblDaysNotification);
            this.splitContainer1.Panel2.Controls.Add(this.lblEventIs);
            this.splitContainer1.Panel2.Controls.Add(this.lblWarnMe);
            this.splitContainer1.Panel2.Controls.Add(this.lblDate);
            this.splitContainer1.Panel2.Controls.Add(this.lblTitle);
            this.splitContainer1.Panel2.Enabled = false;
            this.splitContainer1.Size = new System.Drawing.Size(444, 273);
            this.splitContainer1.SplitterDistance = 181;
            this.splitContainer1.TabIndex = 4;
            // 
            // listEvents
            // 
            this.listEvents.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnDescription,
            this.columnDate});
            this.listEvents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listEvents.FullRowSelect = true;
            this.listEvents.LabelWrap = false;
            this.listEvents.Location = new System.Drawing.Point(0, 0);
            this.listEvents.MinimumSize = new System.Drawing.Size(137, 262);
            this.listEvents.MultiSelect = false;
            this.listEvents.Name = "listEvents";
            this.listEvents.ShowItemToolTips = true;
            this.listEvents.Size = new System.Drawing.Size(179, 271);
            this.listEvents.TabIndex = 2;
            this.listEvents.UseCompatibleStateImageBehavior = false;
            this.listEvents.View = System.Windows.Forms.View.Details;
            this.listEvents.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listEvents_MouseDoubleClick);
            this.listEvents.SelectedIndexChanged += new System.EventHandler(this.listEvents_SelectedIndexChanged);
            this.listEvents.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listEvents_ColumnClick);
            // 
            // columnDescription
            // 
            this.columnDescription.Text = "Description";
            this.columnDescription.Width = 111;
            // 
            // columnDate
            // 
            this.columnDate.Text = "Date";
            this.columnDate.Width = 65;
            // 
            // txtUpToPost
            // 
            this.txtUpToPost.BackColor = System.Drawing.SystemColors.Window;
            this.txtUpToPost.Location = new System.Drawing.Point(77, 137);
            this.txtUpToPost.Mask = "990";
            this.txtUpToPost.Name = "txtUpToPost";
            this.txtUpToPost.PromptChar = ' ';
            this.txtUpToPost.Size = new System.Drawing.Size(26, 20);
            this.txtUpToPost.TabIndex = 6;
            this.txtUpToPost.TypeValidationCompleted += new System.Windows.Forms.TypeValidationEventHandler(this.txtUpTo_TypeValidationCompleted);
            this.txtUpToPost.Leave += new System.EventHandler(this.control_Leave);
            this.txtUpToPost.TextChanged += new System.EventHandler(this.control_TextChanged);
            // 
            // txtUpToPre
            // 
            this.txtUpToPre.BackColor = System.Drawing.SystemColors.Window;
            this.txtUpToPre.HideSelection = false;
            this.txtUpToPre.Location = new System.Drawing.Point(77, 108);
            this.txtUpToPre.Mask = "990";
            this.txtUpToPre.Name = "txtUpToPre";
            this.txtUpToPre.PromptChar = ' ';
            this.txtUpToPre.Size = new System.Drawing.Size(26, 20);
            this.txtUpToPre.TabIndex = 5;
            this.txtUpToPre.TypeValidationCompleted += new System.Windows.Forms.TypeValidationEventHandler(this.txtUpTo_TypeValidationCompleted);
            this.txtUpToPre.Leave += new System.EventHandler(this.control_Leave);
            this.txtUpToPre.TextChanged += new System.EventHandler(this.control_TextChanged);
            // 
            // txtDate
            // 
            this.txtDate.HidePromptOnLeave = true;
            this.txtDate.Location = new System.Drawing.Point(77, 50);
            this.txtDate.Mask = "00/00/0000";
            this.txtDate.Name = "txtDate";
            this.txtDate.Size = new System.Drawing.Size(68, 20);
            this.txtDate.TabIndex = 4;
            this.txtDate.ValidatingType = typeof(System.DateTime);
            this.txtDate.MaskInputRejected += new System.Windows.Forms.MaskInputRejectedEventHandler(this.txtDate_MaskInputRejected);
            this.txtDate.TypeValidationCompleted += new System.Windows.Forms.TypeValidationEventHandler(this.txtDate_TypeValidationCompleted);
            this.txtDate.Leave += new System.EventHandler(this.control_Leave);
            this.txtDate.TextChanged += new System.EventHandler(this.control_TextChanged);
            // 
            // txtTitle
            // 
            this.txtTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTitle.BeepOnError = true;
            this.txtTitle.HidePromptOnLeave = true;
            this.txtTitle.Location = new System.Drawing.Point(77, 16);
            this.txtTitle.Mask = "&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&";
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.PromptChar = ' ';
            this.txtTitle.Size = new System.Drawing.Size(169, 20);
            this.txtTitle.TabIndex = 3;
            this.txtTitle.TypeValidationCompleted += new System.Windows.Forms.TypeValidationEventHandler(this.txtTitle_TypeValidationCompleted);
            this.txtTitle.Leave += new System.EventHandler(this.control_Leave);
            this.txtTitle.TextChanged += new System.EventHandler(this.control_TextChanged);
            // 
            // lblUpToPost
            // 
            this.lblUpToPost.Location = new System.Drawing.Point(11, 140);
            this.lblUpToPost.Name = "lblUpToPost";
            this.lblUpToPost.Size = new System.Drawing.Size(63, 15);
            this.lblUpToPost.TabIndex = 0;
            this.lblUpToPost.Text = "and up to";
            this.lblUpToPost.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblDaysAfter
            // 
            this.lblDaysAfter.Location = new System.Drawing.Point(119, 140);
            this.lblDaysAfter.Name = "lblDaysAfter";
            this.lblDaysAfter.Size = new System.Drawing.Size(115, 15);
            this.lblDaysAfter.TabIndex = 0;
            this.lblDaysAfter.Text = "days after the event";
            // 
            // lblDaysBefore
            // 
            this.lblDaysBefore.Location = new System.Drawing.Point(119, 111);
            this.lblDaysBefore.Name = "lblDaysBefore";
            this.lblDaysBefore.Size = new System.Drawing.Size(115, 15);
            this.lblDaysBefore.TabIndex = 0;
            this.lblDaysBefore.Text = "days before the event";
            // 
            // lblUpToPre
            // 
            this.lblUpToPre.Location = new System.Drawing.Point(11, 111);
            this.lblUpToPre.Name = "lblUpToPre";
            this.lblUpToPre.Size = new System.Drawing.Size(63, 15);
            this.lblUpToPre.TabIndex = 0;
            this.lblUpToPre.Text = "up to";
            this.lblUpToPre.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblDaysNotification
            // 
            this.lblDaysNotification.Location = new System.Drawing.Point(14, 248);
            this.lblDaysNotification.Name = "lblDaysNotification";
            this.lblDaysNotification.Size = new System.Drawing.Size(238, 15);
            this.lblDaysNotification.TabIndex = 0;
            this.lblDaysNotification.Text = "Days Notification";
            // 
            // lblEventIs
            // 
            this.lblEventIs.Location = new System.Drawing.Point(11, 173);
            this.lblEventIs.Name = "lblEventIs";
            this.lblEventIs.Size = new System.Drawing.Size(63, 15);
            this.lblEventIs.TabIndex = 0;
            this.lblEventIs.Text = "Event is:";
            this.lblEventIs.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblWarnMe
            // 
            this.lblWarnMe.Location = new System.Drawing.Point(12, 90);
            this.lblWarnMe.Name = "lblWarnMe";
            this.lblWarnMe.Size = new System.Drawing.Size(63, 15);
            this.lblWarnMe.TabIndex = 0;
            this.lblWarnMe.Text = "Warn me:";
            this.lblWarnMe.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblDate
            // 
            this.lblDate.Location = new System.Drawing.Point(11, 53);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(63, 15);
            this.lblDate.TabIndex = 0;
            this.lblDate.Text = "Event date:";
            this.lblDate.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblTitle
            // 
            this.lblTitle.Location = new System.Drawing.Point(10, 19);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(63, 15);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Event title:";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // MainFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(444, 344);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.menuStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip;
            this.MinimumSize = new System.Drawing.Size(329, 360);
            this.Name = "MainFrm";
            this.Text = "Events";
            this.TransparencyKey = System.Drawing.Color.Empty;
            this.Load += new System.EventHandler(this.MainFrm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainFrm_FormClosing);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
   }
}
