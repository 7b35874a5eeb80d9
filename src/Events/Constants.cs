namespace Events
{
  /// <summary>
  /// A class used to encapsulate all the string resource constants used by this version
  /// of the program.
  /// </summary>
  /// <remarks>
  /// All member fields in this class are read-only, and thus multi-thread safe.
  /// </remarks>
  public class Constants
  {
    //
    // Notification dialogs
    //

    public const string NOTIFY_ATT = "Attention! The event -";
    /// <summary>
    /// Strings with "{0}" or "{1}" markers are composite format strings, filled in with
    /// String.Format or similar; anything else is shown as it stands.
    /// </summary>
    public const string IDS_NOTIFY_NOTE = "Please make a note of it.";
    public const string IDS_NOTIFY_YEARS = "({0} Years)";
    /// <summary>
    /// The singular form has no placeholder, so a count of one doesn't read "(1 Years)"; other
    /// counts use the line above, e.g. 3 gives "(3 Years)".
    /// </summary>
    public const string IDS_NOTIFY_YEAR = "(1 Year)";
    /// <summary>
    /// Both dismiss texts begin with a space, and that space is part of the value every caller
    /// receives.
    /// </summary>
    public const string IDS_NOTIFY_DISMISS_PERPETUAL = " Dismiss this event until next year.";
    public const string IDS_NOTIFY_DISMISS_ONEOFF = " Dismiss this event.";

    // these commonly form the condition section of the string
    public const string IDS_NOTIFY_FUTURE = "is ";
    /// <summary>
    /// Both condition words end with a space so the condition text can follow directly, e.g. "is "
    /// + "tomorrow!" gives "is tomorrow!". The "yesterday" and "days ago" forms already contain
    /// "was", so they take no prefix.
    /// </summary>
    public const string IDS_NOTIFY_PAST = "was ";

    //
    // A combination of this with form 7 is formed when the event is due,
    // same date next year
    public const string IDS_NOTIFY_NEXT = "(Next {0}, {1})";

    //
    // Forms 1-3, 5&6 form the condition section of the notification message
    //

    // Form 1
    public const string IDS_NOTIFY_TOMORROW = "tomorrow!";

    // Form 2
    public const string IDS_NOTIFY_DAYS_FUTURE = "{0} days from now!";

    // Form 3
    public const string IDS_NOTIFY_YESTERDAY = "was yesterday!";

    // Form 5
    public const string IDS_NOTIFY_DAYS_PAST = "was {0} days ago!";

    // A combination of this with form 7 is formed when the event was missed,
    // same date last year
    public const string IDS_NOTIFY_LAST = "(Last {0}, {1})";

    // Forms 6 & 7
    // Form 6 - combine with one of forms 1,2 or 5
    public const string IDS_NOTIFY_DATE = "({0}, {1})";
    // Form 7 - combined either with form 6, or with form 3 or with forms 8 & 9
    public const string IDS_NOTIFY_TODAY = "is today!";

    // Forms 8 & 11
    // Used (mainly in EventRecord and EventListView) instead
    // of forms 8 & 10, which are 11 & 12
    // Form 8 - combined with form 3
    public const string IDS_DISMISSED = "Dismissed ";
    /// <summary>
    /// These bare words carry no verb and no "!", so they can follow IDS_DISMISSED, whose trailing
    /// space separates them, e.g. "Dismissed yesterday".
    /// </summary>
    public const string IDS_YESTERDAY = "yesterday";

    // Forms 9 & 10
    // Used (for a while at least) in the code instead of forms 
    // 10 & 12, which are 13 & 14
    public const string IDS_TODAY = "today";
    public const string IDS_TOMORROW = "tomorrow";

    // forms 11-14 are used in the QsortRecord; form 12 (Sought a record) is erroneous
    // Form 11 - Used to be erroneous, is atually not used at all
    public const string IDS_DAYS_AGO = "{0} days ago";

    // Form 13 - used in the EventRecord class.
    public const string IDS_DAYS_TO_GO = "{0} days to go";
    // Form 14 = {9} - Used in both in EventRecord and the QsortRecord,
    // either alone or - mainly - in the forms {8,9}

    //
    // ListView business
    //

    public const string IDS_NEW_EVENT = "Event title"; // default caption when none performed

    //
    // ToolTips
    //

    //
    // Day field ToolTips
    public const string IDS_TT_INVALID_INPUT_TITLE = "Invalid Input";	// 150 chars limit
    public const string IDS_TT_INVALID_INPUT_TEXT = "Only digits (0-9) are allowed in dates";	// 250 char limit
    public const string IDS_TT_INVALID_DAYS_TITLE = "Invalid number of days";
    /// <summary>
    /// Both texts state the inclusive range 0 to 364. Keep them in step with whatever check shows
    /// them, e.g. 200 days before plus 200 after totals 400, which falls outside it.
    /// </summary>
    public const string IDS_TT_INVALID_DAYS_TEXT1 = "Please select a number between 0 and 364";
    public const string IDS_TT_INVALID_DAYS_TEXT2 = "The total number of days before and after the event " +
           "must be between 0 and 364";

    //
    // Title field tooltips
    public const string IDS_TT_TITLE_TEXT = "Please change the event's name";
    public const string IDS_TT_TITLE_EMPTY = "Item cannot be empty";
    public const string IDS_TT_TITLE_ILLEGAL = "Item has an illegal value";
    public const string IDS_TT_TITLE_IN_USE = "Item with this title already exists";

    // Date field tooltips
    public const string IDS_TT_DATE_INVALID = "Date field is invalid";
    public const string IDS_TT_DATE_TEXT = "Please change the event's date";

    // Checkbox tooltips
    public const string IDS_TT_CB_TITLE = "Event cannot be a birthday and not perpetual";
    /// <summary>
    /// The title states the rule the checkboxes must keep: a birthday or anniversary has to be
    /// perpetual.
    /// </summary>
    public const string IDS_TT_CB_TEXT = "Please correct the selection";

    //
    // General tooltips
    public const string IDS_TT_OK_TEXT = "Confirm changes made to this event record";
    public const string IDS_TT_CANCEL_TEXT = "Cancel changes made to this event record";
    public const string IDS_TT_PERPETUAL_TEXT = "Indicates the event repeats every year";
    public const string IDS_TT_ANNIVERSARY_TEXT = "Indicates the event is an anniversary or a birthday";

		//
		// File handling
		//
  #region File handling

    //
    // File open message boxes
    //

    // Option autoload of the previously open file fails - a dialog is launched
    public const string IDS_FILE_AUTO_OPEN_FAIL_1 = "You must specify the events " +
      "database file";
    public const string IDS_FILE_AUTO_OPEN_FAIL_TITLE = "Events Database File " +
      "Required";

    // Open File dialog fails, or error while parsing file contents
    public const string IDS_FILE_OPEN_FAIL_1 = "Failed to open file\n{0}\n";
    /// <summary>
    /// The three parts are joined in order. Part 1 puts the path ({0}) on its own line, and part 2
    /// ends with a line break before part 3.
    /// </summary>
    public const string IDS_FILE_OPEN_FAIL_2 = "This could be due to bad content,\n";
    public const string IDS_FILE_OPEN_FAIL_3 = "or because Events couldn't access " +
      "the file specified.";
    public const string IDS_FILE_OPEN_FAIL_TITLE = "File Open Fail";


    //
    // File change message boxes
    //

    // A change was made in the database, and Events is warning you 
    // that you're going to lose changes if you don't save them in the 
    // file, or if you don't do that.
    public const string IDS_CONFIRM_CHANGES_TITLE = "Events Database Not " +
      "Saved";
    public const string IDS_CONFIRM_CHANGES_1 =  "The Events database " +
      "'{0}'\n";
    /// <summary>
    /// This is an alternative opening to IDS_CONFIRM_CHANGES_1 that needs no format argument.
    /// Either one is followed by parts 2 to 5.
    /// </summary>
    public const string IDS_CONFIRM_CHANGES_1A =  "The new database\n";
    public const string IDS_CONFIRM_CHANGES_2 =  "has changed since the last " +
      "save.\n";
    /// <summary>
    /// These lines name the 'Yes', 'No' and 'Cancel' buttons. Change them together with the buttons
    /// of the box that shows them.
    /// </summary>
    public const string IDS_CONFIRM_CHANGES_3 = "Click 'Yes' to accept " +
      "changes,\n";
    public const string IDS_CONFIRM_CHANGES_4 = "click 'No' to dismiss " +
      "changes and continue,\n";
    public const string IDS_CONFIRM_CHANGES_5 = "or click 'Cancel' to go back " +
      "to viewing and editing events.";

    //
    // File save to path message boxes
    //
    public const string IDS_FILE_SAVE_FAIL_TITLE = "File Save Fail";
    public const string IDS_FILE_SAVE_FAIL = "There were some errors while " +
      "writing the databse to\n'{0}'";
	#endregion // File handling

    //
    // Deletion of an item message boxes
    //
    public const string IDS_CONFIRM_DELETE_TITLE = "Confirm Event Deletion";
    /// <summary>
    /// {0} is the event caption, shown in quotes on its own line.
    /// </summary>
    public const string IDS_CONFIRM_DELETE = "Are you sure you want to delete "
      + "the record for the Event\n" +
      "'{0}'?";

    //
    // Main dialog caption
    public const string IDS_CHECK_EVENTS = "Check Events";

    //
    // Updates
    //
    public const string IDS_VERSION_URL_DIR = "http://www.selbera.example/cyvovo/events/";
    /// <summary>
    /// The directory value ends with '/', so appending IDS_VERSION_URL_FILE gives the full location
    /// with no separator added.
    /// </summary>
    public const string IDS_VERSION_URL_FILE = "EventsVersion.xml";
    /// <summary>
    /// The three placeholders are the version parts, e.g. 2, 1, 0 gives "(2.1.0)".
    /// </summary>
    public const string IDS_UPDATE_NEW = "A new version " +
        "({0}.{1}.{2}) is available for download.\n" +
        "Click 'Update' if you wish to update Events now.";
    public const string IDS_UPDATE_AVAILABLE = "Update Available";
    public const string IDS_UPDATE_UNAVAILABLE = "Update Unvailable";
    /// <summary>
    /// In Windows Forms button text, '&amp;' marks the next letter as the Alt access key and is not
    /// displayed.
    /// </summary>
    public const string IDS_UPDATE_UPDATE = "&Update";
    public const string IDS_UPDATE_CANCEL = "&Cancel";
    public const string IDS_UPDATE_NONE = "No new updates available.";
    public const string IDS_UPDATE_OK = "&Close";
    public const string IDS_UPDATE_RETRY = "&Retry";
    public const string IDS_UPDATE_FAILED = "Failed to download new version!";
    public const string IDS_UPDATE_FAILED_TITLE = "Update Failed";
    public const string IDS_UPDATE_DL_START = "Download Starting";
    public const string IDS_UPDATE_DL_STOP = "Download Stopped";
    public const string IDS_UPDATE_DL_TITLE1 = "Downloading";
    /// <summary>
    /// The trailing space lets the version text be appended directly.
    /// </summary>
    public const string IDS_UPDATE_DL_TITLE2 = "Downloading version ";
    public const string IDS_UPDATE_CHECK = "Checking for available " +
      "updates.\nPlease wait while connecting to the website...";
  } // class Constants
} // namespace Events
