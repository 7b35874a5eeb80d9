/*
 * Provides static helpers that map a stored day and month onto a year, turn day counts into short
 * phrases and build the countdown or dismissal text for an event record, plus checks and updates
 * of .lnk shortcuts in a folder. GetDaysWarning uses GetDaysBeforeAfter and DateInYear to choose
 * which yearly occurrence of a perpetual event to report, reading the current date through Today.
 * The special-folder overloads resolve the folder path and defer to the directory-path versions.
 */
using System;
using System.IO ;
using IWshRuntimeLibrary ;

namespace Events
{
    internal class Globals
    {
        /// <summary>
        /// DateInYear() - the date's day and month in the given year; 29 February falls on 1 March in other years.
        /// </summary>
        public static DateTime DateInYear(int year, DateTime date)
        {
            // Adding days to the first of the month rolls an out-of-range day forward instead of
            // throwing.
            return new DateTime(year, date.Month, 1).AddDays(date.Day - 1);
        }

        /// <summary>
        /// Returns the year of the next occurrence (this year if it is today) and gives the days
        /// until it and the days since the one before. With today 2024-03-10 and a 15 March date,
        /// days is 5, so daysBefore is 5, daysAfter is 361 back to 2023-03-15, and 2024 is
        /// returned.
        /// </summary>
        public static int GetDaysBeforeAfter(DateTime current, out int daysBefore, out int daysAfter)
        {
            int year = Today.Year;
            DateTime compYear = DateInYear(year, current);
            TimeSpan diff = compYear.Subtract(Today);
            int days = diff.Days;
            if (0 < days)
            {
                daysBefore = days;
                DateTime last = DateInYear(year - 1, current);
                TimeSpan diffLast = Today.Subtract(last);
                daysAfter = diffLast.Days;
            }
            else if (0 > days)
            {
				// The date has already passed this year, so year is advanced. With today
				// 2024-03-20 and the same date, daysAfter is 5, daysBefore is 360 to 2025-03-15,
				// and 2025 is returned.
				daysAfter = -days;
                DateTime next = DateInYear((year = year + 1), current);
                TimeSpan diffNext = next.Subtract(Today);
                daysBefore = diffNext.Days;
            }
            else
            {
                daysBefore = daysAfter = 0;
            }
            return year;
        }

		public static DateTime Today 
		{ 
			get { return DateTime.Today; } 
		}

		/// <summary>
		/// Negative counts are in the past and positive ones in the future: -3 gives "3 days ago",
		/// 5 gives "5 days to go" and 0 gives "today".
		/// </summary>
		private static string DiffDaysToString(int diff)
		{
			string s;
			if (-1 == diff) s = "yesterday";
			else if (1 == diff) s = "tomorrow"; 
			else if (0 > diff) s = string.Format("{0} days ago", (-diff).ToString());
			else if (0 < diff) s = string.Format("{0} days to go", diff.ToString());
			else s = "today";
			return s;
		}

		public static string GetDaysWarning(EventRecord currentEvent)
		{
			string s = "";
			if (null == currentEvent) return s;
			DateTime d = currentEvent.Date;
			DateTime dismiss = currentEvent.DismissDate;
			bool perpetual = currentEvent.Perpetual;
			int days;
			DateTime warningDate, compYear;

			if (perpetual) 
			{
				int daysBefore, daysAfter;
				int year = GetDaysBeforeAfter(d, out daysBefore, out daysAfter);
				// Falls back to last year's occurrence when the next one is outside its DaysBefore
				// window and the last one is nearer or within DaysAfter. With DaysBefore 7,
				// daysBefore 361 and daysAfter 4, last year is picked and the text reads "4 days
				// ago".
				if ((daysBefore > currentEvent.DaysBefore) && ((daysAfter < daysBefore) || (daysAfter <= currentEvent.DaysAfter)))
					compYear = DateInYear(year-1, d);
				else
					compYear = DateInYear(year, d);
			}
			else compYear = d;
			warningDate = compYear.Subtract(new TimeSpan(currentEvent.DaysBefore, 0, 0, 0)); 
			// An occurrence counts as dismissed when the dismiss date is on or after its warning
			// date.
			if (warningDate.CompareTo(dismiss)<=0)
			{
				TimeSpan diff = Today.Subtract(dismiss);
				days = diff.Days;
				s = "Dismissed ";
				// days is the dismissal's age, so it is negated: a dismissal two days old gives
				// "Dismissed 2 days ago".
				s += DiffDaysToString(-days);
			}
			else
			{
				TimeSpan diff = compYear.Subtract(Today);
				days = diff.Days;
				s = DiffDaysToString(days);
			}
			return s;
		}

        public static bool LinkExists(string DirectoryPath, string LinkPathName)
        {
            // Create link file name by getting filename in LinkPathName, 
            // and append '.lnk' to it.
            FileInfo srcInfo = new FileInfo(LinkPathName);
            // The link name is the file name of LinkPathName plus .lnk, so Events.exe is looked
            // for as Events.exe.lnk.
            String linkPath = Path.Combine(DirectoryPath, srcInfo.Name + ".lnk");
            FileInfo linkInfo = new FileInfo(linkPath);

            return linkInfo.Exists;
        }
        /// <summary>
        /// LinkExists() - checks if link exists in the given special folder.
        /// </summary>
        public static bool LinkExists(Environment.SpecialFolder folder, string LinkPathName)
        {
            return LinkExists(Environment.GetFolderPath(folder), LinkPathName);
        }

        /// <summary>
        /// UpdateLink() - creates or deletes a link in the given special folder.
        /// </summary>
        public static void UpdateLink(Environment.SpecialFolder folder, string TargetPathName, string args,
                                            int iconNo, string LinkPathName, bool install)
        {
            UpdateLink(Environment.GetFolderPath(folder), TargetPathName, args, iconNo, LinkPathName, install);
        }

        /// <summary>
        /// UpdateLink() - Creates or deletes a link between files in different directories.
        /// </summary>
        public static void UpdateLink(string DirectoryPath, string TargetPathName, string args,
                                            int iconNo, string LinkPathName, bool Create)
        {
            // Create link file name by getting filename in LinkPathName, 
            // and append '.lnk' to it.
            FileInfo srcInfo = new FileInfo(LinkPathName);
            String linkPath = Path.Combine(DirectoryPath, srcInfo.Name + ".lnk");
            FileInfo linkInfo = new FileInfo(linkPath);

            // Creating leaves an existing link alone and deleting skips a missing one; failures
            // are only written to the console.
            if (Create)
            {
                // Create a link if it doesn't exist
                if (linkInfo.Exists) return;
                try
                {
                    WshShell shell = new WshShellClass();
                    IWshShortcut link = (IWshShortcut)shell.CreateShortcut(linkInfo.FullName);
                    link.TargetPath = TargetPathName;
                    link.Arguments = args;
                    // The icon comes from the target file at index iconNo, written as
                    // "path,index".
                    link.IconLocation = TargetPathName + "," + iconNo.ToString();
                    link.Save();
                }
                catch
                {
                    System.Console.WriteLine("Unable to create link in special directory: {0}", linkPath);
                }
            }
            else
            {
                // Delete the link if it exists
                if (!linkInfo.Exists) return;
                try
                {
                    linkInfo.Delete();
                }
                catch
                {
                    System.Console.WriteLine("Error deleting link in special directory: {0}", linkPath);
                }
            }
        }
    }
}
