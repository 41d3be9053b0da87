/*
 * Models a frame archive on disk as a four-level folder tree of year, month, day and hour, with
 * one node class per level. Each level's child list is read from disk on first access and then
 * kept sorted in memory. Add methods create the folder before inserting the node at its sorted
 * position. Delete methods remove the folder and cascade upward, so removing a parent's last child
 * also removes the parent. FindOrCreateHour builds only the missing levels for a timestamp, while
 * MinTime walks the earliest branch and prunes empty folders to find the oldest stored hour.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using System.Linq;

namespace DORTENOR.DVRLPR
{
	public class ArchiveFolderTree
	{
		/// <summary>
		/// Archive root: diskName joined with archivePath and passed through
		/// MiscFuncs.RemoveTrailingDirectorySeparator. Every node's Path is built up from it.
		/// </summary>
		readonly public string Path;

		/// <summary>
		/// Null until Years is first read. After that it is the sorted cache that AddYear and
		/// DeleteYear edit directly, and callers only see it through _yearsReadOnly.
		/// </summary>
		List<YearNode> _years;
		IList<YearNode> _yearsReadOnly;

		/// <summary>
		/// Set only when the root folder was missing and could not be created; it stays false when
		/// the folder already existed.
		/// </summary>
		public bool Disabled { get; private set; }
		
		public ArchiveFolderTree(string fullPath) : this(fullPath, "")
		{
		}
		
		public ArchiveFolderTree(string diskName, string archivePath)
		{
			Path = MiscFuncs.RemoveTrailingDirectorySeparator(diskName + archivePath);
			// A missing root is created here. On failure the error is logged and the tree is
			// marked Disabled instead of throwing.
			if (!Directory.Exists(Path))
			{
				try
				{
					CreateFolder(Path);
				}
				catch (Exception ex)
				{
					Log.Warning(this, String.Format("Frame archive on disk {0} is disabled due to error: {1}", diskName, ex.Message));
					Disabled = true;
				}
			}
			else
				Log.Trace(this, "Using folder: " + Path);
		}
		

		public IList<YearNode> Years
		{
			get
			{
				if (_years == null)
				{
					// Scans the root once. Non-numeric and out-of-range folder names are skipped,
					// so only 2009..2099 become year nodes.
					List<int> years = GetSortedNumericFolders(Path, YearNode.MinAllowedYear, YearNode.MaxAllowedYear);

					_years = new List<YearNode>(years.Count);
					foreach (int year in years)
						_years.Add(new YearNode(this, year));

					_yearsReadOnly = _years.AsReadOnly();
				}
				return _yearsReadOnly;
			}
		}
		

		public YearNode FindYear(int year)
		{
			return Years.FirstOrDefault(yearNode => yearNode.Year == year);
		}
		

		/// <summary>
		/// Looks up each level in turn and returns null as soon as one is missing. It never creates
		/// folders, though it may trigger a level's first disk scan. Minutes and seconds are
		/// ignored.
		/// </summary>
		public HourNode FindHour(DateTime date)
		{
			YearNode year = FindYear(date.Year);
			if (year == null) return null;
			MonthNode month = year.FindMonth(date.Month);
			if (month == null) return null;
			DayNode day = month.FindDay(date.Day);
			if (day == null) return null;
			return day.FindHour(date.Hour);
		}
		

		/// <summary>
		/// Creates only the missing levels. For 2015-03-07 14:25, with year 2015 present but no
		/// month 3, it calls AddMonth(3).AddDay(7).AddHour(14), and each call creates its folder.
		/// </summary>
		public HourNode FindOrCreateHour(DateTime time)
		{
			YearNode year = FindYear(time.Year);
			if (year == null)
				return AddYear(time.Year).AddMonth(time.Month).AddDay(time.Day).AddHour(time.Hour);
			
			MonthNode month = year.FindMonth(time.Month);
			if (month == null)
				return year.AddMonth(time.Month).AddDay(time.Day).AddHour(time.Hour);
			
			DayNode day = month.FindDay(time.Day);
			if (day == null) 
				return month.AddDay(time.Day).AddHour(time.Hour);

			return day.FindHour(time.Hour) ?? day.AddHour(time.Hour);
		}
		

		/// <summary>
		/// Returns the start of the oldest hour, for example 2014-05-02 07:00 for year 2014, month
		/// 5, day 2, hour 7, or DateTime.MaxValue when the tree is empty. Reading it deletes
		/// things: empty years, months, days and hour folders at the front are removed from disk
		/// and from the caches. After each deletion the loop restarts from Years[0], because a
		/// cascade may also have removed higher levels.
		/// </summary>
		public DateTime MinTime
		{
			get
			{
				while (Years.Count > 0)
				{
					YearNode year = Years[0];
					if (year.Months.Count == 0)
					{
						DeleteYear(year.Year);
						continue;
					}
					
					MonthNode month = year.Months[0];
					if (month.Days.Count == 0)
					{
						year.DeleteMonth(month.Month);
						continue;
					}
					
					DayNode day = month.Days[0];
					if (day.Hours.Count == 0)
					{
						month.DeleteDay(day.Day);
						continue;
					}
					
					HourNode hour = day.Hours[0];
					if (hour.IsEmpty)
					{
						// If the empty hour folder cannot be removed, a warning is logged and that
						// hour is still returned, which keeps the loop from spinning on it.
						if (day.DeleteHour(hour.Hour))
						{
							continue;
						}
						else
						{
							Log.Warning(this, "Can't delete empty hour folder");
						}
					}
					
					return new DateTime(year.Year, month.Month, day.Day, hour.Hour, 0, 0);
				}
				
				return DateTime.MaxValue;
			}
		}
		

		/// <summary>
		/// Finds the sorted insert position by scanning from the end. For years [2010, 2012, 2015]
		/// and 2013, position 3 holds 2015, which is not less than 2013; at position 2, 2012 &lt;
		/// 2013 stops the scan, giving [2010, 2012, 2013, 2015]. A duplicate throws before any
		/// folder is created. Reading Years first ensures _years is loaded before the insert.
		/// </summary>
		public YearNode AddYear(int year)
		{
			int insertPos = Years.Count;
			for (; insertPos > 0; insertPos--)
			{
				if (Years[insertPos - 1].Year < year) break;
				if (Years[insertPos - 1].Year == year) throw new ApplicationException("Such year already exists: " + year);
			}
			
			YearNode yearNode = new YearNode(this, year);
			CreateFolder(yearNode.Path);
			_years.Insert(insertPos, yearNode);

			// Once there are at least three years, a year added at either end drops its
			// neighbour's month cache. That cache is rebuilt from disk on the neighbour's next
			// Months read.
			if (_years.Count >= 3)
			{
				if (insertPos == 0)	
					_years[insertPos + 1].CleanupMemory();
				else if (insertPos == _years.Count - 1)
					_years[insertPos - 1].CleanupMemory();
			}

			return yearNode;
		}
		

		/// <summary>
		/// Removes the folder recursively and then removes the node. TryDeleteFolder only logs
		/// errors, so the node is removed whether or not the folder went away. An unknown year
		/// throws.
		/// </summary>
		public void DeleteYear(int year)
		{
			for(int i = 0; i < Years.Count; i++)
				if (Years[i].Year == year)
				{
					TryDeleteFolder(Years[i].Path);
					_years.RemoveAt(i);
					return;
				}
			
			throw new ApplicationException("Year not found: " + year);
		}
		

		/// <summary>
		/// Returns the numeric names of path's direct subfolders that lie within [min, max], in
		/// ascending order. For folders "2015", "2010", "tmp" and "1999" with range 2009..2099 it
		/// yields [2010, 2015] and logs a warning for each skipped name.
		/// </summary>
		public static List<int> GetSortedNumericFolders(string path, int min, int max)
		{
			List<int> items = new List<int>();
			string[] dirs = Directory.GetDirectories(path);
			foreach (string dir in dirs)
			{
				string itemName = System.IO.Path.GetFileName(dir);
				int item;
				if (!Int32.TryParse(itemName, out item))
				{
					Log.Warning(null, "Bad folder: " + itemName);
					continue;
				}
				
				if (item < min || item > max)
				{
					Log.Warning(null, "Folder is out of range: " + itemName);
					continue;
				}
				
				items.Add(item);
			}
			items.Sort();
			return items;
		}
		

		public static void CreateFolder(string path)
		{
			Log.Trace(null, "CreateFolder: " + path);
			DirectoryInfo dir = Directory.CreateDirectory(path);
			// Marks the folder NotContentIndexed so Windows content indexing skips it.
			// CreateDirectory also succeeds when the folder already exists, and it creates any
			// missing parents.
			dir.Attributes |= FileAttributes.NotContentIndexed;
		}
		

		/// <summary>
		/// Deletes recursively and turns any failure into a warning, so callers that need success
		/// must check the disk themselves, as DeleteHour does.
		/// </summary>
		public static void TryDeleteFolder(string path)
		{
			Log.Trace(null, "TryDeleteFolder: " + path);
			try
			{
				Directory.Delete(path, true);
			}
			catch (Exception ex)
			{
				Log.Warning(null, String.Format("Deleting of \"{0}\" is failed: {1}", path, ex.Message));
			}
		}
	}
	

	public class YearNode
	{
		/// <summary>
		/// The constructor rejects years outside this range, and Years ignores folders outside it.
		/// </summary>
		public const int MinAllowedYear = 2009;
		public const int MaxAllowedYear = 2099;

		readonly public int Year;
		readonly public ArchiveFolderTree Parent;

		List<MonthNode> _months;
		IList<MonthNode> _monthsReadOnly;

		
		public string Path
		{
			get
			{
				return LocalHelpers._g.W(@"{0}\{1}", Parent.Path, Year.ToString(CultureInfo.InvariantCulture));
			}
		}
		

		public IList<MonthNode> Months
		{
			get
			{
				if (_months == null)
				{
					List<int> months = ArchiveFolderTree.GetSortedNumericFolders(Path, MonthNode.MinAllowedMonth, MonthNode.MaxAllowedMonth);

					_months = new List<MonthNode>(months.Count);
					foreach (int month in months)
						_months.Add(new MonthNode(this, month));

					_monthsReadOnly = _months.AsReadOnly();
				}
				return _monthsReadOnly;
			}
		}
		

		public MonthNode FindMonth(int month)
		{
			return Months.FirstOrDefault(monthsNode => monthsNode.Month == month);
		}
		

		public YearNode(ArchiveFolderTree parent, int year)
		{
			if (parent == null) throw new ArgumentNullException("parent");
			if (year < MinAllowedYear || year > MaxAllowedYear) throw new ArgumentOutOfRangeException("year");
			
			Parent = parent;
			Year = year;
		}
		

		public MonthNode AddMonth(int month)
		{
			int insertPos = Months.Count;
			for (; insertPos > 0; insertPos--)
			{
				if (Months[insertPos - 1].Month < month) break;
				if (Months[insertPos - 1].Month == month) throw new ApplicationException("Such month already exists: " + month);
			}
			
			MonthNode monthNode = new MonthNode(this, month);
			ArchiveFolderTree.CreateFolder(monthNode.Path);
			_months.Insert(insertPos, monthNode);
			return monthNode;
		}
		

		public void DeleteMonth(int month)
		{
			for (int i = 0; i < Months.Count; i++)
				if (Months[i].Month == month)
				{
					ArchiveFolderTree.TryDeleteFolder(Months[i].Path);
					_months.RemoveAt(i);
					// Deleting the last month also removes the year, which can leave
					// ArchiveFolderTree.Years empty.
					if (Months.Count == 0)
						Parent.DeleteYear(Year);
					
					return;
				}
			
			throw new ApplicationException("Month not found: " + month);
		}
		
		/// <summary>
		/// Drops the month cache; the next Months read rescans this year's folder.
		/// </summary>
		public void CleanupMemory()
		{
			_months = null;
			_monthsReadOnly = null;
		}
	}
	

	public class MonthNode
	{
		public const int MinAllowedMonth = 1;
		public const int MaxAllowedMonth = 12;

		readonly public int Month;
		readonly public YearNode Parent;
		
		List<DayNode> _days;

		IList<DayNode> _daysReadOnly;
		

		public string Path
		{
			get
			{
				return LocalHelpers._g.W(@"{0}\{1}\{2}", Parent.Parent.Path, Parent.Year.ToString(CultureInfo.InvariantCulture), Month.ToString(CultureInfo.InvariantCulture));
			}
		}
		

		public IList<DayNode> Days
		{
			get
			{
				if (_days == null)
				{
					List<int> days = ArchiveFolderTree.GetSortedNumericFolders(Path, DayNode.MinAllowedDay, DayNode.MaxAllowedDay);

					_days = new List<DayNode>(days.Count);
					foreach (int day in days)
						_days.Add(new DayNode(this, day));

					_daysReadOnly = _days.AsReadOnly();
				}
				return _daysReadOnly;
			}
		}
		

		public DayNode FindDay(int day)
		{
			return Days.FirstOrDefault(daysNode => daysNode.Day == day);
		}
		

		public MonthNode(YearNode parent, int month)
		{
			if (parent == null) throw new ArgumentNullException("parent");
			if (month < MinAllowedMonth || month > MaxAllowedMonth) throw new ArgumentOutOfRangeException("month");
			
			Parent = parent;
			Month = month;
		}
		

		public DayNode AddDay(int day)
		{
			int insertPos = Days.Count;
			for (; insertPos > 0; insertPos--)
			{
				if (Days[insertPos - 1].Day < day) break;
				if (Days[insertPos - 1].Day == day) throw new ApplicationException("Such day already exists: " + day);
			}
			
			DayNode dayNode = new DayNode(this, day);
			ArchiveFolderTree.CreateFolder(dayNode.Path);
			_days.Insert(insertPos, dayNode);
			return dayNode;
		}
		

		public void DeleteDay(int day)
		{
			for (int i = 0; i < Days.Count; i++)
				if (Days[i].Day == day)
				{
					ArchiveFolderTree.TryDeleteFolder(Days[i].Path);
					_days.RemoveAt(i);
					// Cascades upward: removing the last day deletes the month, and that may in
					// turn delete the year.
					if (_days.Count == 0)
						Parent.DeleteMonth(Month);
					
					return;
				}
			
			throw new ApplicationException("Day not found: " + day);
		}
	}
	

	public class DayNode
	{
		public const int MinAllowedDay = 1;
		/// <summary>
		/// Any day from 1 to 31 is accepted, whatever the month's length.
		/// </summary>
		public const int MaxAllowedDay = 31;

		readonly public int Day;
		readonly public MonthNode Parent;

		List<HourNode> _hours;
		IList<HourNode> _hoursReadOnly;

		public string Path
		{
			get
			{
				return LocalHelpers._g.W(@"{0}\{1}\{2}\{3}", Parent.Parent.Parent.Path, Parent.Parent.Year.ToString(CultureInfo.InvariantCulture), Parent.Month.ToString(CultureInfo.InvariantCulture), Day.ToString(CultureInfo.InvariantCulture));
			}
		}

		public IList<HourNode> Hours
		{
			get
			{
				if (_hours == null)
				{
					List<int> hours = ArchiveFolderTree.GetSortedNumericFolders(Path, HourNode.MinAllowedHour, HourNode.MaxAllowedHour);

					_hours = new List<HourNode>(hours.Count);
					foreach (int hour in hours)
						_hours.Add(new HourNode(this, hour));

					_hoursReadOnly = _hours.AsReadOnly();
				}
				return _hoursReadOnly;
			}
		}

		public HourNode FindHour(int hour)
		{
			return Hours.FirstOrDefault(hoursNode => hoursNode.Hour == hour);
		}
		

		public DayNode(MonthNode parent, int day)
		{
			if (parent == null) throw new ArgumentNullException("parent");
			if (day < MinAllowedDay || day > MaxAllowedDay) throw new ArgumentOutOfRangeException("day");
			
			Parent = parent;
			Day = day;
		}
		

		public HourNode AddHour(int hour)
		{
			int insertPos = Hours.Count;
			for (; insertPos > 0; insertPos--)
			{
				if (Hours[insertPos - 1].Hour < hour) break;
				if (Hours[insertPos - 1].Hour == hour) throw new ApplicationException("Such hour already exists: " + hour);
			}
			
			HourNode hourNode = new HourNode(this, hour);
			ArchiveFolderTree.CreateFolder(hourNode.Path);
			_hours.Insert(insertPos, hourNode);
			return hourNode;
		}
		

		/// <summary>
		/// Returns false and keeps the node when the folder still exists after the delete attempt;
		/// MinTime treats that as a failed removal. On success, a day left with no hours cascades
		/// to DeleteDay. An hour that is not in the list throws.
		/// </summary>
		public bool DeleteHour(int hour)
		{
			for (int i = 0; i < Hours.Count; i++)
				if (Hours[i].Hour == hour)
				{
					ArchiveFolderTree.TryDeleteFolder(Hours[i].Path);
					if (Directory.Exists(Hours[i].Path))
						return false;
					_hours.RemoveAt(i);
					if (_hours.Count == 0)
						Parent.DeleteDay(Day);
					return true;
				}
			
			throw new ApplicationException("Hour not found: " + hour);
		}
	}
	
	public class HourNode
	{
		public const int MinAllowedHour = 0;
		public const int MaxAllowedHour = 23;

		readonly public int Hour;
		readonly public DayNode Parent;

		public string Path
		{
			get
			{
				return LocalHelpers._g.W(@"{0}\{1}\{2}\{3}\{4}", Parent.Parent.Parent.Parent.Path, Parent.Parent.Parent.Year.ToString(CultureInfo.InvariantCulture), Parent.Parent.Month.ToString(CultureInfo.InvariantCulture), Parent.Day.ToString(CultureInfo.InvariantCulture), Hour.ToString(CultureInfo.InvariantCulture));
			}
		}
		

		public HourNode(DayNode parent, int hour)
		{
			if (parent == null) throw new ArgumentNullException("parent");
			if (hour < MinAllowedHour || hour > MaxAllowedHour) throw new ArgumentOutOfRangeException("hour");
			
			Parent = parent;
			Hour = hour;
		}
		

		public bool IsEmpty
		{
			get
			{
				try
				{
					// An exception from the check counts as non-empty, so MinTime keeps such an
					// hour rather than trying to delete it.
					return MiscFuncs.IsDirectoryEmptyFast(Path);
				}
				catch (Exception ex)
				{
					Log.Warning(null, String.Format("IsDirectoryEmptyFast failed: " + ex, new object[] {}));
					return false;
				}
			}
		}
	}
}
