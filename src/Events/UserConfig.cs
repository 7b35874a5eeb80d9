using System;
using Microsoft.Win32;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace Events
{
  /// <summary>
  /// UserConfig class - manages program infrastructure such as file, list and GUI parameters.
  /// </summary>
  class UserConfig
  {
    /// <summary>
    /// Default Constructor
    /// </summary>
    public UserConfig()
    {
      // Both arrays must be at least as long as their default arrays, because SetDefault copies
      // element by element into them.
      listViewColumnWidth = new int[2];
      painWidth = new int[2];
      // Actually initialize data
      SetDefault();
    }

    /// <summary>
    /// Set all parameters to their hard-coded default values.
    /// The work directory defaults to the user's documents folder.
    /// </summary>
    public void SetDefault()
    {
      dlgPos.Location = defDlgPos.Location;
      dlgPos.Size = defDlgPos.Size;
      // Values are copied rather than sharing the default arrays, so later edits through
      // ListViewColumnWidth or PainWidth never alter the defaults.
      for (int i = 0; i < defListViewColumnWidth.Length; i++)
      {
        this.listViewColumnWidth[i] = defListViewColumnWidth[i];
      }
      for (int i = 0; i < defPainWidth.Length; i++)
      {
        this.painWidth[i] = defPainWidth[i];
      }
      // The trailing separator lets dbFileName be appended directly, e.g. documents folder +
      // "Events.xml". The fallback in LoadFileParams uses the current directory with no trailing
      // separator.
      workDir = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + Path.DirectorySeparatorChar;
      dbFileName = defDbFileName;
      sortType = defSortType;
    }

    //
    // External interface functions
    // Data pertaining to the dialog, stored under the MainFrame subkey
    // 
    // First: window position
    // The properties within withdown everything redundant in the underlying
    // Rectangle structure, since size and location are both stored separately
    public Rectangle DlgPos
    {
      get { return dlgPos; }
      set { dlgPos = value; }
    }
    public Point DlgLocation 
    {
      get { return dlgPos.Location; }
      set { dlgPos.Location = value; }
    }
    public Size DlgSize
    {
      get { return dlgPos.Size; }
      set { dlgPos.Size = value; }
    }
    //
    // Data stored under the List subkey
    // Holds parameters pertaining to the widths of the ListView columns
    public int[] ListViewColumnWidth
    {
      // The array itself is returned, so element edits by callers change what Save writes. Save
      // writes every element, but Load reads back only as many as the default array has.
      get { return listViewColumnWidth; }
      set { listViewColumnWidth = value; }
    }
    // Data stored under the MainFrame subkey
    // Holds parameters pertaining to the widths of the 'pain'ring panel
    public int[] PainWidth
    {
      get { return painWidth; }
      set { painWidth = value; }
    }
    //
    // Data stored under the File subkey
    // Holds parameters pertaining to what files are open
    public string WorkDir
    {
      get { return workDir; }
      set { workDir = value; }
    }
    public string DbFileName
    {
      get { return dbFileName; }
      set { dbFileName = value; }
    }
    // Data stored under the List subkey
    // Holds parameters pertaining to the way the database is listed
    public string SortType
    {
      get { return sortType; }
      set { sortType = value; }
    }

    //
    // External I/O interface
    //
    public bool Load()
    {
      // Each part is tried even if an earlier one fails, and any failure makes the result false.
      // If the root key is missing, every field keeps its prior value.
      bool success = true;
      try
      {
        // Open top level registry folder for Events
        using (regKey = Registry.CurrentUser.OpenSubKey(programRootKey))
        {
          if (regKey == null)
          {
            // No Events configuration stored
            return false;
          }

          // Load parameters from file locations key
          if (!LoadFileParams())
          {
            // We still need to load the rest of the parameters
            success = false;
          }

          // Load parameters from the main program window position key
          using (RegistryKey frameKey = regKey.OpenSubKey(frmPositionKey))
          {
            // A missing subkey leaves dlgPos unchanged. A failed read resets it to defDlgPos
            // through the out parameter.
            if (frameKey == null || 
              !LoadWindowPos(frameKey, out dlgPos, defDlgPos))
            {
              success = false;
            }
          }

          // Load parameters from the 'pain'ring panel width key
          using (RegistryKey listKey = regKey.OpenSubKey(frmWidthsKey))
          {
            if (listKey == null || 
              !LoadIntVector(listKey, out painWidth, defPainWidth))
            {
              success = false;
            }
          }

          // Load paremeters from the files/sort key
          if (!LoadListParams())
          {
            success = false;
          }
        }
      }
      catch (Exception ex)
      {
        Console.WriteLine("Load(): {0}", ex.Message);
        success = false;
      }
      return success;
    }

    public bool Save()
    {
      bool success = true;
      try
      {
        // Open for write level registry folder for Events
        using (regKey = Registry.CurrentUser.CreateSubKey(programRootKey))
        {
          // Store parameters to file locations key
          if (!StoreFileParams())
          {
            // We still need to store the rest of the parameters
            success = false;
          }

          // Store parameters to the main program window position key
          using (RegistryKey frameKey = regKey.CreateSubKey(frmPositionKey))
          {
            if (!StoreWindowPos(frameKey, dlgPos))
            {
              success = false;
            }
          }

          // Store parameters to the 'pain'ring panel width key
          using (RegistryKey listKey = regKey.CreateSubKey(frmWidthsKey))
          {
            if (!StoreIntVector(listKey, painWidth))
            {
              success = false;
            }
          }

          // Store paremeters to the files/sort key
          if (!StoreListParams())
          {
            success = false;
          }
        }
      }
      catch (Exception ex)
      {
        Console.WriteLine("Save(): {0}", ex.Message);
        success = false;
      }
      return success;
    }


    #region Private Implementation

    //
    // Controlled constants
    //
    // Entire program configuration
    const string defDbFileName = "Events.xml";
    const string defSortType = "NameAscending";
    const string programRootKey = "Software\\Cyvovo\\Events";
    // Subkey for file locations
    const string fileDefinitionsKey = "File";
    const string fileNameValue = "DbFileName";
    const string fileWorkDirValue = "WorkDir";
    // Subkey for list properties
    const string listDefinitionsKey = "List";
    /// <summary>
    /// Nested paths are relative to programRootKey. CreateSubKey creates the intermediate "List" or
    /// "MainFrame" key as needed.
    /// </summary>
    const string listColumnsKey = "List\\ColWidth";
    const string listSortTypeValue = "SortType";
    const string frmDefinitionsKey = "MainFrame";
    // Subkey for main window position
    const string frmPositionKey = "MainFrame\\rcNormalPosition";
    const string positionTopValue = "top";
    const string positionLeftValue = "left";
    const string positionBottomValue = "bottom";
    const string positionRightValue = "right";
    // Subkey for (pain|list)ing panel properties
    const string frmWidthsKey = "MainFrame\\ViewWidth";

    //
    // Actual value holders
    //
    #region Actual holders to load/store operations

    // initialized at SetDefault()
    Rectangle dlgPos;
    int[] listViewColumnWidth;
    int[] painWidth;
    string workDir;
    string dbFileName;
    string sortType;

    // used to interface the low level API
    RegistryKey regKey;
    #endregion // Actual holders to load/store operations

    //
    // Default values holders
    //
    #region Default holders for initialization

    Rectangle defDlgPos = new Rectangle(0, 0, 500, 416);
    /// <summary>
    /// The defaults give the stored vector length: two values, named "0" and "1".
    /// </summary>
    int[] defListViewColumnWidth = new int[] { 150, 75 };
    int[] defPainWidth = new int[] {210, 240};
    #endregion // Default holders for initializtion

    //
    // Stored registry structures
    //
    #region Registry stores

    //
    // Load subroutines - we assume regKey points at 
    // the program's root key
    //

    /// <summary>
    /// Fetch parameters pertaining to file location and dbase file name along with work directory
    /// </summary>
    bool LoadFileParams()
    {
      bool success = true;

      try
      {
        // Open for read 'File' folder for the files' parameters
        using (RegistryKey fileKey = regKey.OpenSubKey(fileDefinitionsKey))
        {
          if (fileKey == null)
          {
            return false;
          }
          // The default applies only when the value is absent. A value of another kind fails the
          // string cast, which is caught and returns false.
          dbFileName = (string)fileKey.GetValue(fileNameValue, defDbFileName);
          workDir = (string)fileKey.GetValue(fileWorkDirValue, Directory.GetCurrentDirectory());
        }
      }
      catch (Exception ex)
      {
        Console.WriteLine("LoadFileParams(): {0}", ex.Message);
        success = false;
      }
      return success;
    }

    /// <summary>
    /// Fetch parameters pertaining to ListView's column widths
    /// and Database sorting method
    /// </summary>
    bool LoadListParams()
    {
      bool success = true;

      // Open for read 'List\Colwidth' folder for the list parameters
      using (RegistryKey widthKey = regKey.OpenSubKey(listColumnsKey))
      {
        if (widthKey == null ||
          !LoadIntVector(widthKey, out listViewColumnWidth, defListViewColumnWidth))
        {
          success = false;
        }
      }
      // Sort type is read only when the column widths loaded, so a width failure leaves sortType
      // at its previous value.
      if (success)
      {
        try
        {
          // Open for read 'List' folder
          using (RegistryKey sortKey = regKey.OpenSubKey(listDefinitionsKey))
          {
            if (sortKey == null)
            {
              return false;
            }
            sortType = (string)sortKey.GetValue(listSortTypeValue, defSortType);
          }
        }
        catch (Exception ex)
        {
          Console.WriteLine("LoadListParams(): {0}", ex.Message);
          success = false;
        }
      }
      return success;
    }

    /// <summary>
    /// Fetch parameters pertaining to the main window position
    /// </summary>
    static bool LoadWindowPos(
      RegistryKey key, 
      out Rectangle rec, 
      Rectangle defaultRec)
    {
      rec = defaultRec;
      try
      {
        // Each value must be a DWORD, or the int cast throws. rec is assigned only after all four
        // reads, so a partial read leaves the default.
        int top = (int)key.GetValue(positionTopValue, defaultRec.Top);
        int left = (int)key.GetValue(positionLeftValue, defaultRec.Left);
        int bottom = (int)key.GetValue(positionBottomValue, defaultRec.Bottom);
        int right = (int)key.GetValue(positionRightValue, defaultRec.Right);
        // Edges are stored, and size is recovered by subtraction, e.g. left 20, top 10, right 520,
        // bottom 426 gives a 500x416 rectangle at (20,10).
        rec = new Rectangle(new Point(left, top), new Size(right - left, bottom - top));
      }
      catch (Exception ex)
      {
        Console.WriteLine("LoadWindowPos(): {0}", ex.Message);
        return false;
      }
      return true;
    }

    /// <summary>
    /// Fetch a sequencial set of integer values
    /// </summary>
    static bool LoadIntVector(RegistryKey key, out int[] vector, int[] defaultVector)
    {
      // Cloning keeps the default array unwritten. Its length fixes how many values are read, so
      // extra stored values are ignored.
      vector = (int[])defaultVector.Clone();

      try
      {
        for (int i = 0; i < vector.Length; i++)
        {
          // The out target receives the clone before the loop, so a failure part-way leaves
          // earlier values from the registry mixed with defaults.
          vector[i] = (int)key.GetValue(i.ToString(), defaultVector[i]);
        }
      }
      catch (Exception ex)
      {
        Console.WriteLine("LoadIntVector(): {0}", ex.Message);
        return false;
      }
      return true;
    }

    //
    // Store subroutines - that is, write preference values into the registry
    //

    /// <summary>
    /// Store parameters pertaining to file location and dbase file name along with work directory
    /// </summary>
    bool StoreFileParams()
    {
      bool success = true;

      try
      {
        // Open for write a 'File' folder for the file parameters
        using (RegistryKey fileKey = regKey.CreateSubKey(fileDefinitionsKey))
        {
          fileKey.SetValue(fileNameValue, dbFileName, RegistryValueKind.String);
          fileKey.SetValue(fileWorkDirValue, workDir, RegistryValueKind.String);
        }
      }
      catch (Exception ex)
      {
        Console.WriteLine("StoreFileParams(): {0}", ex.Message);
        success = false;
      }
      return success;
    }

    /// <summary>
    /// Store parameters pertaining ListView's column widths
    /// and Database sorting method
    /// </summary>
    bool StoreListParams()
    {
      bool success = true;

      // Open for write the 'List\Colwidth' folder for the list parameters
      using (RegistryKey widthKey = regKey.CreateSubKey(listColumnsKey))
      {
        if (!StoreIntVector(widthKey, listViewColumnWidth))
        {
          success = false;
        }
      }

      // Sort type is written only when the widths were stored.
      if (success)
      {
        try
        {
          // Open for write 'List' folder
          using (RegistryKey sortKey = regKey.CreateSubKey(listDefinitionsKey))
          {
            sortKey.SetValue(listSortTypeValue, sortType, RegistryValueKind.String);
          }
        }
        catch (Exception ex)
        {
          Console.WriteLine("StoreListParams(): {0}", ex.Message);
          success = false;
        }
      }
      return success;
    }

    /// <summary>
    /// Store parameters pertaining to the main window position
    /// </summary>
    static bool StoreWindowPos(RegistryKey key, Rectangle rec)
    {
      try
      {
        // Set values, obviously
        key.SetValue(positionTopValue, rec.Top, RegistryValueKind.DWord);
        key.SetValue(positionLeftValue, rec.Left, RegistryValueKind.DWord);
        key.SetValue(positionBottomValue, rec.Bottom, RegistryValueKind.DWord);
        key.SetValue(positionRightValue, rec.Right, RegistryValueKind.DWord);
      }
      catch (Exception ex)
      {
        Console.WriteLine("StoreWindowPos(): {0}", ex.Message);
        return false;
      }
      return true;
    }

    /// <summary>
    /// Store a sequencial set of integer values
    /// </summary>
    static bool StoreIntVector(RegistryKey key, int[] vector)
    {
      try
      {
        for (int i = 0; i < vector.Length; i++)
        {
          // Names match LoadIntVector's "0", "1", and so on. Values with higher indices from a
          // longer earlier array are not removed.
          key.SetValue(i.ToString(), vector[i], RegistryValueKind.DWord);
        }
      }
      catch (Exception ex)
      {
        Console.WriteLine("StoreIntVector(): {0}", ex.Message);
        return false;
      }
      return true;
    }

    #endregion // Registry stores

    #endregion // Private Implementation
  } // class UserConfig
} // namespace Events
