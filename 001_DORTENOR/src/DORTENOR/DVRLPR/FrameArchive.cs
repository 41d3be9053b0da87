using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace DORTENOR.DVRLPR
{
	/// <summary>
	/// Keeps recognition frames as files on one or more disks. A frame goes to the first disk whose
	/// archive folder has room under its quota, in a folder per day: ArchivePath\yyyy\M\d\id.jpg.
	/// </summary>
	public class FrameArchive
	{
		public const string SystemDiskName = "<system>";

		public static string DefaultSystemDiskPath
		{
			get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "DVRLPR", "FrameArchive"); }
		}

		public enum DiskQuotaType
		{
			Percent = 0,
		}

		/// <summary>One archive place: a disk, how much of it the archive may fill, and the folder.</summary>
		[Serializable]
		public class DiskInfo
		{
			public DiskInfo() { }

			public DiskInfo(string name, DiskQuotaType quotaType, int quota, string archivePath)
			{
				Name = name;
				QuotaType = quotaType;
				Quota = quota;
				ArchivePath = archivePath;
			}

			public string Name { get; set; }
			public DiskQuotaType QuotaType { get; set; }
			public int Quota { get; set; }
			public string ArchivePath { get; set; }

			/// <summary>Folder of the archive: the path itself for the system disk, else disk name plus path.</summary>
			[XmlIgnore]
			public string FullPath
			{
				get { return Name == SystemDiskName ? ArchivePath : Name + ArchivePath; }
			}

			public void GetTotalSizeAndFreeSpace(out long total, out long free)
			{
				string root = Path.GetPathRoot(Path.GetFullPath(Name == SystemDiskName ? ArchivePath : Name));
				var drive = new DriveInfo(string.IsNullOrEmpty(root) ? "/" : root);
				total = drive.TotalSize;
				free = drive.AvailableFreeSpace;
			}

			/// <summary>Whether the disk is filled less than its quota.</summary>
			public bool HasRoom()
			{
				long total, free;
				GetTotalSizeAndFreeSpace(out total, out free);
				return total > 0 && (total - free) * 100.0 / total < Quota;
			}
		}

		DiskInfo[] _diskInfos;

		public FrameArchive(DiskInfo[] diskInfos)
		{
			DiskInfos = diskInfos;
		}

		public DiskInfo[] DiskInfos
		{
			get { return _diskInfos; }
			set { _diskInfos = value ?? new DiskInfo[0]; }
		}

		/// <summary>The disk that new frames go to, or null when every disk is full.</summary>
		public DiskInfo CurrentDiskInfo
		{
			get { return _diskInfos.FirstOrDefault(d => d.HasRoom()); }
		}

		static string FrameFile(DiskInfo disk, int id, DateTime time)
		{
			return Path.Combine(disk.FullPath, time.Year.ToString(), time.Month.ToString(), time.Day.ToString(), id + ".jpg");
		}

		/// <summary>Stores a frame; with overwrite false a frame already kept stays as it is.</summary>
		public void WriteFrame(int id, DateTime time, byte[] frame, bool overwrite)
		{
			if (frame == null) return;
			var disk = CurrentDiskInfo;
			if (disk == null)
				throw new IOException("No frame archive disk has room left");
			string file = FrameFile(disk, id, time);
			if (!overwrite && File.Exists(file)) return;
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			File.WriteAllBytes(file, frame);
		}

		/// <summary>The frame kept for the id, or null.</summary>
		public byte[] ReadFrame(int id, DateTime time)
		{
			foreach (var disk in _diskInfos)
			{
				string file = FrameFile(disk, id, time);
				if (File.Exists(file)) return File.ReadAllBytes(file);
			}
			return null;
		}

		public void DeleteFrame(int id, DateTime time)
		{
			foreach (var disk in _diskInfos)
			{
				string file = FrameFile(disk, id, time);
				if (File.Exists(file)) File.Delete(file);
			}
		}
	}
}
