/*
 * Represents one dated event reminder and decides, against Globals.Today, whether to show a
 * NotifyDlg for it. A record is built with defaults, copied from another record, or read from an
 * EventEntry XML element, and ToXmlElement writes the same child elements back out. Notify picks
 * the occurrence to report and fills in the dialog text. When the user dismisses the dialog,
 * Notify stores today as the dismiss date, and that date holds back later prompts. The nested
 * EventComparer sorts lists of records by caption or by date.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

namespace Events
{
    class EventRecord : System.IComparable
    {
        private String caption;
        private DateTime eventDate;
        private int daysBefore;
        private int daysAfter;
        private Boolean isPerpetual;
        private Boolean isAnniversary;
        /// <summary>
        /// Set to today when a prompt is dismissed. Notify prompts only when the reminder window's
        /// first day (due date minus daysBefore) is later than this date. The 2000-01-01 value set
        /// by the constructors, Update and UpdateRecord is earlier than any window it is compared
        /// with, so a record holding it prompts.
        /// </summary>
        private DateTime dismissDate;

        public EventRecord()
        {
            caption = "Event title";
            eventDate = new DateTime(2000, 1, 1);
            daysBefore = 0;
            daysAfter = 0;
            isPerpetual = true;
            isAnniversary = true;
            dismissDate = new DateTime(2000, 1, 1);
        }

        public EventRecord(EventRecord rec)
        {
            caption = rec.Caption;
            eventDate = rec.Date;
            daysBefore = rec.DaysBefore;
            daysAfter = rec.DaysAfter;
            isPerpetual = rec.Perpetual;
            isAnniversary = rec.Anniversary;
            dismissDate = rec.DismissDate;
        }

        public EventRecord(String _caption, DateTime _eventDate)
        {
            caption = _caption;
            eventDate = _eventDate;
            daysBefore = 0;
            daysAfter = 0;
            isPerpetual = true;
            isAnniversary = true;
            dismissDate = new DateTime(2000, 1, 1);
        }

        public EventRecord(XmlNode item)
        {

            // Default values, assume fail
            caption = "Event title";
            // This default year differs from the 1900 used by the other constructors' 2000-01-01.
            // An EventEntry with no EventDate child keeps it.
            eventDate = new DateTime(1900, 1, 1);
            daysBefore = 0;
            daysAfter = 0;
            isPerpetual = true;
            isAnniversary = true;
            dismissDate = new DateTime(2000, 1, 1);

            // Any other element name leaves every field at the defaults above. No exception is
            // raised, so a wrong node passes unnoticed.
            if (item.Name == "EventEntry")
            {
                XmlNodeList children = item.ChildNodes;
                // Unknown child names are skipped. If a child name appears twice, the later one
                // wins because each match simply overwrites the field.
                foreach (XmlNode child in children)
                {
                    if (child.Name == "EventCaption")
                    {
                        caption = child.InnerText;
                    }
                    else if (child.Name == "EventDate")
                    {
                        // XmlConvert throws FormatException on text that is not an XML date. That
                        // exception escapes the constructor, so the caller sees the failure.
                        eventDate = XmlConvert.ToDateTime(child.InnerText, XmlDateTimeSerializationMode.Local);
                    }
                    else if (child.Name == "DaysBefore")
                    {
                        // Convert.ToInt32 throws on empty or non-numeric text. No range check is
                        // made here; range is only checked later by Valid.
                        daysBefore = Convert.ToInt32(child.InnerText);
                    }
                    else if (child.Name == "DaysAfter")
                    {
                        daysAfter = Convert.ToInt32(child.InnerText);
                    }
                    else if (child.Name == "IsPerpetual")
                    {
                        // Only the exact lowercase text "true" gives true. Anything else,
                        // including "True" or "1", gives false. This matches what
                        // XmlConvert.ToString(bool) writes in ToXmlElement.
                        isPerpetual = (child.InnerText == "true" ? true : false);
                    }
                    else if (child.Name == "IsBirthday")
                    {
                        // The stored element name is IsBirthday, but it fills the anniversary
                        // flag. ToXmlElement writes the same name, so the two must stay in step.
                        isAnniversary = (child.InnerText == "true" ? true : false);
                    }
                    else if (child.Name == "DismissDate")
                    {
                        dismissDate = XmlConvert.ToDateTime(child.InnerText, XmlDateTimeSerializationMode.Local);
                    }
                }
            }
        }

        public static EventComparer GetComparer()
        {
            return new EventComparer();
        }

        public override string ToString()
        {
            String result = caption + " [Event date: " + eventDate.ToShortDateString() + "]";
            return result;
        }

        /// <summary>
        /// Gives the default sort order, by event date only. An argument that is not an EventRecord
        /// throws InvalidCastException, and a null argument throws NullReferenceException when Date
        /// is read.
        /// </summary>
        public int CompareTo(Object rhs)
        {
            EventRecord rec = (EventRecord)rhs;
            return this.eventDate.CompareTo(rec.Date);
        }

        /// <summary>
        /// Used by EventComparer. Caption order uses the culture-sensitive String.CompareTo. Any
        /// enum value other than Caption or Date makes every pair equal.
        /// </summary>
        public int CompareTo(EventRecord rhs, EventComparer.EventComparison whichComparison)
        {
            switch (whichComparison)
            {
                case EventComparer.EventComparison.Caption:
                    return this.caption.CompareTo(rhs.Caption);
                case EventComparer.EventComparison.Date:
                    return this.eventDate.CompareTo(rhs.Date);
            }
            return 0;
        }

        /// <summary>
        /// Treats captions as equal regardless of case in the current culture. Every other field
        /// must match exactly. Besides that, this record's own dismiss date must still be the
        /// 2000-01-01 default; the dismiss date of rec is not read.
        /// </summary>
        public bool IsSame(EventRecord rec)
        {

            if (this.Caption.Equals(rec.Caption, StringComparison.CurrentCultureIgnoreCase))
            {
                if (this.Date.Equals(rec.Date))
                {
                    if (this.DaysBefore == rec.DaysBefore)
                    {
                        if (this.DaysAfter == rec.DaysAfter)
                        {
                            if (this.Perpetual == rec.Perpetual)
                            {
                                if (this.Anniversary == rec.Anniversary)
                                {
                                    if (this.DismissDate.Equals(new DateTime(2000, 1, 1)))
                                    {
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Copies every field from rec except the dismiss date, which goes back to the default. An
        /// edited record is therefore prompted for again, even if the old one had been dismissed.
        /// </summary>
        public void Update(EventRecord rec)
        {
            this.caption = rec.Caption;
            this.eventDate = rec.Date;
            this.daysBefore = rec.DaysBefore;
            this.daysAfter = rec.DaysAfter;
            this.isPerpetual = rec.Perpetual;
            this.isAnniversary = rec.Anniversary;
            this.dismissDate = new DateTime(2000, 1, 1);
        }

        public String Caption
        {
            get { return this.caption; }
            set { caption = value; }
        }

        public DateTime Date
        {
            get { return this.eventDate; }
            set { eventDate = value; }
        }

        public Int32 DaysBefore
        {
            get { return this.daysBefore; }
            set { daysBefore = value; }
        }

        public Int32 DaysAfter
        {
            get { return this.daysAfter; }
            set { daysAfter = value; }
        }

        public Boolean Perpetual
        {
            get { return this.isPerpetual; }
            set { this.isPerpetual = value; }
        }

        public Boolean Anniversary
        {
            get { return this.isAnniversary; }
            set { this.isAnniversary = value; }
        }

        public DateTime DismissDate
        {
            get { return this.dismissDate; }
            set { this.dismissDate = value; }
        }

        /// <summary>
        /// Counts stay within 0..364 each and in total, so the before and after windows cannot
        /// cover more than a year. Example: 200 before plus 200 after is 400, so the record is
        /// invalid even though each count alone is allowed.
        /// </summary>
        public Boolean Valid
        {
            get
            {
                if (this.daysBefore < 0 || this.daysBefore > 364)
                {
                    return false;
                }
                if (this.daysAfter < 0 || this.daysAfter > 364)
                {
                    return false;
                }

                if ((this.daysBefore + this.daysAfter) > 364)
                {
                    return false;
                }

                // An anniversary must also be perpetual, because only the perpetual branch of
                // Notify works out a year count.
                if (this.isAnniversary && !this.isPerpetual)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Copies every field from theRecord, including its dismiss date, and reports whether any
        /// field differed. On a change, the copied dismiss date is replaced by the default so the
        /// changed event prompts again.
        /// </summary>
        private bool UpdateRecord(ref EventRecord theRecord)
        {
            bool notify = false;

            if (this.caption != theRecord.Caption)
            {
                notify = true;
            }
            this.caption = theRecord.Caption;

            if (eventDate.CompareTo(theRecord.eventDate) != 0)
            {
                notify = true;
            }
            this.eventDate = theRecord.Date;

            if (this.daysBefore != theRecord.DaysBefore)
            {
                notify = true;
            }
            this.daysBefore = theRecord.DaysBefore;

            if (this.daysAfter != theRecord.DaysAfter)
            {
                notify = true;
            }
            this.daysAfter = theRecord.DaysAfter;

            if (this.isPerpetual != theRecord.Perpetual)
            {
                notify = true;
            }
            this.isPerpetual = theRecord.Perpetual;

            if (this.isAnniversary != theRecord.Anniversary)
            {
                notify = true;
            }
            this.isAnniversary = theRecord.Anniversary;

            if (this.dismissDate.CompareTo(theRecord.DismissDate) != 0)
            {
                notify = true;
            }
            this.dismissDate = theRecord.DismissDate;

            if (notify) 
            {
                this.dismissDate = new DateTime(2000, 1, 1);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Works out whether the event is due today, coming soon, or just missed. If so, it shows a
        /// modal dialog. It returns true only when the user dismissed it, having first set the
        /// dismiss date to today. CheckForEventNotifications ORs these results over all records and
        /// rewrites the file if any is true.
        /// </summary>
        public bool Notify()
        {
            Int32 iDayCountChanging = 0;
            Int32 iEvIncrement = 0;
            eNotifyType iNotifyType = eNotifyType.NONE;
            
            DateTime ntyDate = Globals.Today;
            DateTime dueDate, dueCheck;

            if (this.isPerpetual)
            {
                int iYear, iDaysBefore, iDaysAfter;

                // GetDaysBeforeAfter gives the days to and from the yearly occurrence, and a year.
                // The coming-soon check comes first, so an event inside both windows is reported
                // as upcoming.
                iYear = Globals.GetDaysBeforeAfter(this.eventDate, out iDaysBefore, out iDaysAfter);
                if (iDaysBefore <= this.daysBefore)
                {
                    dueDate = Globals.DateInYear(iYear, this.eventDate);
                    ntyDate = dueDate;
                    // The window opens daysBefore days ahead of the due date. A dismissal made on
                    // or after that opening day hides this occurrence. The next year's window
                    // opens later, so the prompt returns then.
                    dueCheck = dueDate.Subtract(new TimeSpan(this.daysBefore, 0, 0, 0));   // before a date not after
                    if (dueCheck.CompareTo(this.dismissDate) > 0)
                    {
                        iDayCountChanging = iDaysBefore;
                        // Gives the years elapsed for the anniversary text. For example, an event
                        // whose stored year is 30 before iYear reads "(30 Years)".
                        iEvIncrement = iYear - this.eventDate.Year;
                        if (iDaysBefore == 0)
                        {
                            iNotifyType = eNotifyType.TODAY;
                        }
                        else if (iDaysBefore > 0)
                        {
                            iNotifyType = eNotifyType.COMING_SOON;
                        }
                        // else iDaysBefore will be -1 and there's no point doing anything
                    }
                }
                else if (iDaysAfter <= this.daysAfter)
                {
                    // The just-missed occurrence falls in the year before iYear, so the age count
                    // at 334 is also one less.
                    dueDate = Globals.DateInYear(iYear - 1, this.eventDate);
                    ntyDate = dueDate;
                    dueCheck = dueDate.Subtract(new TimeSpan(this.daysBefore, 0, 0, 0));
                    if (dueCheck.CompareTo(this.dismissDate) > 0)
                    {
                        iDayCountChanging = iDaysAfter;
                        iEvIncrement = iYear - this.eventDate.Year - 1;
                        iNotifyType = eNotifyType.JUST_MISSED;
                    }
                }
            }
            else
            {
                // A one-off event checks only its own date. iEvIncrement stays 0 here, so no age
                // text is ever shown for it.
                ntyDate = this.eventDate;
                dueCheck = this.eventDate.Subtract(new TimeSpan(this.daysBefore, 0, 0, 0));
                if (dueCheck.CompareTo(this.dismissDate) > 0)
                {
                    TimeSpan interval = this.eventDate.Subtract(Globals.Today);
                    // TimeSpan.Days truncates toward zero. Zero means today, positive values are
                    // days still to go, and negative values are days since the event.
                    int iDaysToGo = interval.Days;
                    if (iDaysToGo == 0)
                    {
                        iDayCountChanging = iDaysToGo;
                        iNotifyType = eNotifyType.TODAY;
                    }
                    else if (iDaysToGo > 0)
                    {
                        if (iDaysToGo <= this.daysBefore)
                        {
                            iDayCountChanging = iDaysToGo;
                            iNotifyType = eNotifyType.COMING_SOON;
                        }
                    }
                    else if (-iDaysToGo <= this.daysAfter)
                    {
                        iDayCountChanging = -iDaysToGo;
                        iNotifyType = eNotifyType.JUST_MISSED;
                    }
                }
            }

            // Every type other than NONE sets sCountChange in the switch below. The dialog is
            // therefore shown whenever a type was chosen.
            if (iNotifyType != eNotifyType.NONE)
            {
                String sCountChange;
                String sEvent;
                String sNext;
                String sCaption;
                String sAge;
                String sActionRqd;
                String sDismiss;
                String sEventDay;
                String sEventDate;

                sEventDay = ntyDate.DayOfWeek.ToString();
                sEventDate = ntyDate.ToShortDateString();

                sCountChange = "";
                sNext = "";
                sEvent = "Attention! The event -";
                sCaption = this.caption;
                sActionRqd = "Please make a note of it.";
                if (this.isAnniversary)
                { 
                    // event an anniversary, display how many years as well
                    if (iEvIncrement < 1)
                    {
                        sAge = "";
                    }
                    else if (iEvIncrement == 1)
                    {
                        sAge = "(1 Year)";
                    }
                    else
                    {
                        sAge = String.Format("({0} Years)", iEvIncrement);
                    }
                }
                else
                {
                    // event not an anniversary, just display the title.
                    sAge = "";
                }
                if (this.isPerpetual)
                {
                    sDismiss = " Dismiss this event until next year.";
                }
                else
                {
                    sDismiss = " Dismiss this event.";
                }

                switch (iNotifyType)
                { 
                    case eNotifyType.COMING_SOON:
                        sCountChange = "is ";
                        if (1 == iDayCountChanging)
                        {
                            sNext = "tomorrow!";
                        }
                        else 
                        {
                            sNext = String.Format("{0} days from now!", iDayCountChanging.ToString());
                        }
                        sCountChange += sNext;

                        // For 2 to 7 days away, the weekday is written as "Next Friday". Otherwise
                        // only the weekday and date appear. Example: 3 days gives "is 3 days from
                        // now!" followed by "(Next <day>, <date>)".
                        if (iDayCountChanging > 1 && iDayCountChanging < 8)
                        {
                            sNext = String.Format("(Next {0}, {1})", sEventDay, sEventDate);
                        }
                        else
                        {
                            sNext = String.Format("({0}, {1})", sEventDay, sEventDate);
                        }
                        break;

                    case eNotifyType.JUST_MISSED:
                        if (1 == iDayCountChanging)
                        {
                            sCountChange = "was yesterday!";
                        }
                        else
                        {
                            sCountChange = String.Format("was {0} days ago!", iDayCountChanging.ToString());
                        }
                        if (iDayCountChanging > 1 && iDayCountChanging < 8)
                        {
                            sNext = String.Format("(Last {0}, {1})", sEventDay, sEventDate);
                        }
                        else
                        {
                            sNext = String.Format("({0}, {1})", sEventDay, sEventDate);
                        }
                        break;

                    case eNotifyType.TODAY:
                        sCountChange = "is today!";
                        sNext = String.Format("({0}, {1})", sEventDay, sEventDate);
                        break;
                }

                if (sCountChange.Length > 0)
                {
                    NotifyDlg ntyDlg = new NotifyDlg(sEvent, sCaption, sActionRqd, sAge, sDismiss, sCountChange, sNext, iNotifyType);
                    ntyDlg.ShowDialog();
                    // Closing without dismissing changes nothing, so the same prompt appears on
                    // the next check.
                    if (ntyDlg.Dismissed)
                    {
                        // not being suppressed, don't need the date here now we have notify type
                        this.dismissDate = Globals.Today;
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Writes the same child elements that the XmlNode constructor reads, using the same names.
        /// It returns null if any step throws, so callers must check for null before appending.
        /// </summary>
        public XmlElement ToXmlElement(XmlDocument xDoc)
        {
            XmlElement root = null;

            try
            {
                root = xDoc.CreateElement("EventEntry");

                // Adds a default-namespace declaration to the element as an xmlns attribute in the
                // reserved xmlns namespace.
                XmlAttribute attr = xDoc.CreateAttribute("xmlns", "http://www.w3.org/2000/xmlns/");
                attr.Value = "http://www.sample-host.example/namespace";
                root.Attributes.Append(attr);

                XmlElement xEvElement = xDoc.CreateElement("EventCaption");
                xEvElement.InnerText = this.Caption;
                root.AppendChild(xEvElement);

                xEvElement = xDoc.CreateElement("EventDate");
                // Only the date part is written. Any time of day is lost, and when read back the
                // value is taken as local midnight.
                xEvElement.InnerText = XmlConvert.ToString(this.Date, "yyyy-MM-dd");
                root.AppendChild(xEvElement);

                xEvElement = xDoc.CreateElement("DaysBefore");
                xEvElement.InnerText = XmlConvert.ToString(this.DaysBefore);
                root.AppendChild(xEvElement);

                xEvElement = xDoc.CreateElement("DaysAfter");
                xEvElement.InnerText = XmlConvert.ToString(this.DaysAfter);
                root.AppendChild(xEvElement);

                xEvElement = xDoc.CreateElement("IsPerpetual");
                xEvElement.InnerText = XmlConvert.ToString(this.Perpetual);
                root.AppendChild(xEvElement);

                xEvElement = xDoc.CreateElement("IsBirthday");
                xEvElement.InnerText = XmlConvert.ToString(this.Anniversary);
                root.AppendChild(xEvElement);

                xEvElement = xDoc.CreateElement("DismissDate");
                xEvElement.InnerText = XmlConvert.ToString(this.DismissDate, "yyyy-MM-dd");
                root.AppendChild(xEvElement);
            }
            catch (Exception)
            {
                // Do nothing, just return null
                return null;
            }

            return root;
        }

        /// <summary>
        /// An IComparer for sorting lists by the chosen key. It passes each pair to the
        /// two-argument CompareTo, so a null lhs throws there.
        /// </summary>
        public class EventComparer : IComparer<EventRecord>
        {
            public enum EventComparison
            {
                Caption = 0,
                Date = 1
            }
            /// <summary>
            /// Defaults to Caption, the enum's zero value, until WhichComparison is set.
            /// </summary>
            private EventComparison whichComparison;

            public EventComparison WhichComparison
            {
                get
                {
                    return this.whichComparison;
                }
                set
                {
                    this.whichComparison = value;
                }
            }

            public int Compare(EventRecord lhs, EventRecord rhs)
            {
                return lhs.CompareTo(rhs, this.WhichComparison);
            }
        }
    }
}
