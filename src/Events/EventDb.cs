using System;
using System.Collections.Generic;
using System.Xml;

namespace Events
{
  /// <summary>
  /// Internal generic container class - not useful for external usage.
  /// </summary>
  class EventDb : IEnumerable<EventRecord>
  {
    /// <summary>
    /// Default constructor
    /// </summary>
    public EventDb()
    {
      records = new List<EventRecord>();
    }
    /// <summary>
    /// Required by IEnumerable interface
    /// </summary>
    public IEnumerator<EventRecord> GetEnumerator()
    {
      return records.GetEnumerator();
    }

    /// <summary>
    /// Also required by IEnumerable interface
    /// </summary>
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }

    /// <summary>
    /// Add an Event to the database, regardless of duplicates
    /// </summary>
    public void Add(EventRecord eRecord)
    {
      // Duplicates and null are both accepted here. Caption lookups skip nulls and stop at the
      // first match, so a later record with the same caption can't be reached by caption.
      records.Add(eRecord);
    }

    /// <summary>
    /// Clear the database, to allow a full new list flush.
    /// </summary>
    public void New()
    {
      records.Clear();
    }


    /// <summary>
    /// Sort internal database using the System.List only sort method
    /// </summary>
    public void Sort()
    {
      // This uses Comparer<EventRecord>.Default, i.e. EventRecord's own ordering. List.Sort is not
      // stable, so records that compare equal may swap places.
      records.Sort();
    }
    /// <summary>
    /// Sort internal database using a custom sorting provider
    /// </summary>
    /// <param name="comparer">
    /// Custom comparer that can be used to compare EventRecord objects
    /// </param>
    public void Sort(EventRecord.EventComparer comparer)
    {
      records.Sort(comparer);
    }

    /// <summary>
    /// Index property to the internal database.
    /// returns null if the index is inadequate
    /// </summary>
    public EventRecord this[int index]
    {
      get
      {
        // An out-of-range index yields null instead of throwing. This is how the caption indexers
        // return null for an unknown caption, since FindRecord gives -1.
        if (index < 0 || index >= records.Count)
        {
          return null;
        }
        return records[index];
      }
      set
      {
        // Out-of-range writes are silently dropped.
        if (index < 0 || index >= records.Count)
        {
          return;
        }
        records[index] = value;
      }
    }
    /// <summary>
    /// Index property with event caption to the internal database.
    /// If the event name doesn't exist, the database is extended by one.
    /// Forced set of null is ignored and returned.
    /// </summary>
    public EventRecord this[string index]
    {
      get
      {
        // An empty caption returns null without searching. A null caption throws on Length.
        if (index.Length == 0)
        {
          return null;
        }
        return this[FindRecord(index)];
      }
      set
      {
        if (index.Length == 0)
        {
          // Are we here just to verify that this event does not exist?
          return;
        }
        int i = FindRecord(index);
        // For an unknown caption, a placeholder dated Globals.Today is appended and then replaced
        // by value. The list therefore grows by one even when value is null, and that slot then
        // holds null.
        if (i == -1)
        {
          i = records.Count;
          EventRecord newRecord = new EventRecord(index, Globals.Today);
          records.Add(newRecord);
        }
        this[i] = value;
      }
    }
    /// <summary>
    /// Index property with event object to the internal database.
    /// If the event name doesn't exist, the database is extended by one.
    /// Forced set of null is ignored and returned.
    /// </summary>
    public EventRecord this[EventRecord index]
    {
      get
      {
        if (index.Caption.Length == 0)
        {
          return null;
        }
        return this[FindRecord(index)];
      }
      set
      {
        if (index.Caption.Length == 0)
        {
          // Are we here just to verify that this event does not exist?
          return;
        }
        int i = FindRecord(index);
        // Matching is by caption only. An unknown record is appended itself and then overwritten
        // by value in the same slot.
        if (i == -1)
        {
          i = records.Count;
          records.Add(index);
        }
        this[i] = value;
      }
    }

    /// <summary>
    /// Search by caption for an event in the database
    /// </summary>
    /// <param name="recordCaption">The name of the event we search for (index is returned)</param>
    /// <returns>index to the database, or -1 if no such record is found</returns>
    public int FindRecord(string recordCaption)
    {
      for (int i = 0; i < records.Count; i++)
      {
        // The comparison is ordinal and case-sensitive, so "Party" and "party" are different
        // events.
        if (records[i] != null && records[i].Caption == recordCaption)
        {
          return i;
        }
      }

      return -1;
    }
    /// <summary>
    /// Search by an event object in the database
    /// Special hmm... feature: Event is assumed to exist if it matches in caption...
    /// </summary>
    /// <param name="item">The event object we search for (index is returned)</param>
    /// <returns>index to the database, or -1 if no such record is found</returns>
    int FindRecord(EventRecord item)
    {
      for (int i = 0; i < records.Count; i++)
      {
        if (records[i] != null && records[i].Caption == item.Caption)
        {
          return i;
        }
      }

      return -1;
    }

    /// <summary>
    /// Removes item from database if found.
    /// </summary>
    /// <returns>whether event was found and removed successfully or not</returns>
    public bool RemoveRecord(EventRecord item)
    {
      // This matches through EventRecord.Equals (reference identity unless overridden), not by
      // caption as FindRecord does, and removes only the first occurrence.
      return records.Remove(item);
    }

    /// <summary>
    /// Off-load the database from this program
    /// </summary>
    /// <param name="filePath">path to file, relevant if wasn't previously opened</param>
    /// <returns>
    /// true if successful.
    /// please note that this method doesn't check for changes before writing!
    /// </returns>
    public bool WriteToFile(string filePath)
    {
      try
      {
        XmlDocument file = new XmlDocument();
        // Create and insert the XML file header
        XmlProcessingInstruction header = file.CreateProcessingInstruction(
          "xml",
          "version='1.0' encoding='UTF-8'");
        // The declaration must be the first node of the document, ahead of the comment and the
        // root.
        file.AppendChild(header);
        // And...
        XmlComment comment = file.CreateComment(
          "Created by the Events application, written by Cyvovo Selbera");
        file.AppendChild(comment);
        // Then add root element
        XmlElement root = file.CreateElement("EventTable");
        // And then add attributes for the XML namespace
        XmlAttribute xmlAttr = file.CreateAttribute("xmlns", "http://www.w3.org/2000/xmlns/");
        xmlAttr.Value = "http://www.selbera.example/namespace";
        root.Attributes.Append(xmlAttr);
        xmlAttr = file.CreateAttribute("xmlns", "xsi", "http://www.w3.org/2000/xmlns/");
        xmlAttr.Value = "http://www.w3.org/2001/XMLSchema-instance";
        root.Attributes.Append(xmlAttr);
        xmlAttr = file.CreateAttribute("xsi", "schemaLocation", "http://www.w3.org/2001/XMLSchema-instance");
        xmlAttr.Value = "http://www.selbera.example/namespace/Events.xsd";
        root.Attributes.Append(xmlAttr);

        // Now, iterate the list and add element children as required
        // Each <event> is exported via it's own method
        bool success = FillXmlEventRecords(file, root);
        file.AppendChild(root);
        if (success)
        {
          // Save overwrites an existing file. I/O and access errors are caught below and reported
          // as false.
          file.Save(filePath);
          return true;
        }
      }
      catch (Exception)
      {
        return false;
      }
      return false;
    }

    /// <summary>
    /// Load database from a file
    /// </summary>
    /// <param name="filePath">a pathname to the relevant file</param>
    /// <returns>true if successful at loading, false otherwise</returns>
    public bool LoadFromFile(string filePath)
    {
      // Open and verify Xml file - main work is done at GetEventRecords()
      XmlDocument db = new XmlDocument();
      // With no resolver, external DTDs and entities referenced by the file are not fetched.
      db.XmlResolver = null;

      XmlNode dbTable;
      try
      {
        db.Load(filePath);
        dbTable = db.FirstChild;
        // This skips the declaration and comments until the table element. If there is no
        // EventTable, dbTable becomes null, its Name throws, and the catch returns false.
        while (dbTable.Name != "EventTable")
        {
          // skip the nodes preceding the table
          string tag = dbTable.Name;
          Console.WriteLine("tag name: {0}", tag);

          dbTable = dbTable.NextSibling;
        }
      }
      catch (Exception ex)
      {
        Console.WriteLine("Error opening file\n{0}\n {1}", filePath, ex.Message);
        return false;
      }
      // Records are cleared only after the file parsed and the table was found, so a failed open
      // keeps the current list.
      records.Clear();
      return GetEventRecords(dbTable);
    }

    /// <summary>
    /// Read the event records held by the table node
    /// </summary>
    /// <param name="table">the table node of the database file</param>
    /// <returns>false if the last record read was invalid or a duplicate</returns>
    bool GetEventRecords(XmlNode table)
    {
      bool success = true;
      XmlNodeList eventList = table.ChildNodes;

      foreach (XmlNode @event in eventList)
      {
        EventRecord record = new EventRecord(@event);
        // The result tracks only the last child: a valid, invalid, valid sequence returns true.
        // Invalid records are skipped rather than added.
        if ((success = record.Valid) != false)
        {
          // validation was good - don't add the same record twice!
          if (FindRecord(record) >= 0)
          {
            success = false;
            continue;
          }
          Add(record);
        }
      }
      return success;
    }

    /// <summary>
    /// Write out some stuff from the records stored here
    /// </summary>
    /// <param name="xDoc">the DOM provider for the Xml interface to use</param>
    /// <returns>whether there were any errors</returns>
    bool FillXmlEventRecords(XmlDocument xDoc, XmlElement xDocElem)
    {
      bool success = true;
      foreach (EventRecord rec in records)
      {
        try
        {
          // append the event record to the documnt.
          XmlElement eRecord = rec.ToXmlElement(xDoc);
          xDocElem.AppendChild(eRecord);
        }
        catch (Exception)
        {
          // something failed - shouldn't have happened...
          return false;
        }
      }
      return success;
    }

    #region Private Implementation

    /// <summary>
    /// This list can hold nulls written through the indexers. The lookups skip them.
    /// </summary>
    List<EventRecord> records;

    #endregion // Private Implementation

  } // class EventDb
} // namespace Events
