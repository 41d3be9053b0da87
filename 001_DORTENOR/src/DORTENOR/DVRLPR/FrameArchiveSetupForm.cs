/*
 * Edits the list of disks used by the shared Globals.FrameArchive, and whether frames are written
 * to that archive or to the database. Each list row keeps a FrameArchive.DiskInfo in its Tag. Add,
 * Edit and Remove change only the rows and enable Apply. Apply, which OK also runs, rebuilds the
 * DiskInfo array from the rows in display order and hands it to the archive under a lock. It then
 * stores that array as XML in AppSettings together with the write-enabled flag. A 500 ms timer
 * refreshes the free-space column and bolds the disk the archive is currently using, and Cancel
 * drops any changes not yet applied.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.Management;
using System.Drawing;

namespace DORTENOR.DVRLPR
{
    public partial class FrameArchiveSetupForm : Form
    {
        public FrameArchiveSetupForm()
        {
            InitializeComponent();

            // Reads DiskInfos under the same lock that Apply takes when it replaces the array.
            // Each row is rebuilt from name, quota and path, so its Tag holds a new DiskInfo whose
            // quota type is always Percent.
            lock (Globals.FrameArchive)
                foreach (var di in Globals.FrameArchive.DiskInfos)
                    lvDisks.Items.Add(CreateListViewItem(di.Name, di.Quota, di.ArchivePath));

            // Archive writing needs at least one disk, so the option is disabled while the list is
            // empty.
            if (lvDisks.Items.Count == 0)
                radioButtonSaveToArchive.Enabled = false;

            timerShowCurrentDisk.Start();

            radioButtonSaveToArchive.Checked = AppSettings.Default.FrameArchiveWriteEnabled;
            radioButtonSaveToDatabase.Checked = !radioButtonSaveToArchive.Checked;
            // Setting Checked on the radio buttons raises CheckedChanged, which enables Apply.
            // Apply is therefore disabled only after both buttons are set, so the form opens with
            // nothing unsaved.
            buttonApply.Enabled = false;

            // Called directly with null arguments to set Edit and Remove from the current
            // selection; freshly added rows are unselected, so both start disabled.
            EnableRemoveAndEditButtonsIfNecessary(null, null);
        }

        void buttonApply_Click(object sender, EventArgs e)
        {
            var diskInfos = new List<FrameArchive.DiskInfo>();
            foreach (ListViewItem item in lvDisks.Items)
                diskInfos.Add((FrameArchive.DiskInfo)item.Tag);
            // The archive receives a separate copy made by ToArray, while this array is
            // serialized. The two arrays still share the same DiskInfo objects.
            var diskInfosArray = diskInfos.ToArray();

            lock (Globals.FrameArchive)
                Globals.FrameArchive.DiskInfos = diskInfosArray.ToArray();

            AppSettings.Default.FrameArchiveDisks = MiscFuncs.SerializeXml(diskInfosArray);
            AppSettings.Default.FrameArchiveWriteEnabled = radioButtonSaveToArchive.Checked;
            AppSettings.Default.Save();
            buttonApply.Enabled = false;
        }

        /// <summary>
        /// Stops the timer so no tick touches the rows while closing. Apply runs every time, even
        /// when nothing has changed.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            timerShowCurrentDisk.Stop();
            buttonApply_Click(null, null);
            Close();
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Builds a row with the columns name, total, free, quota and path. The quota percentage is
        /// also shown in GB: a total of 536870912000 bytes with quota 80 gives
        /// 536870912000*80/100/1073741824 = 400, shown as "80%  (400 GB)". Total and free use
        /// integer division, so 499.9 GB shows as 499 GB.
        /// </summary>
        static ListViewItem CreateListViewItem(string diskName, int quota, string archivePath)
        {
            var diskInfo = new FrameArchive.DiskInfo(diskName, FrameArchive.DiskQuotaType.Percent, quota, archivePath);
            ListViewItem item;

            long diskTotal, diskFree;
            try
            {
                diskInfo.GetTotalSizeAndFreeSpace(out diskTotal, out diskFree);
                int quotaInGB = (int)Math.Round(diskTotal * quota / 100d / (1024 * 1024 * 1024));
                long diskTotalGB = diskTotal / (1024 * 1024 * 1024);
                long diskFreeGB = diskFree / (1024 * 1024 * 1024);
                item = new ListViewItem(new[] { diskName, string.Format("{0} GB", diskTotalGB), string.Format("{0} GB", diskFreeGB), string.Format("{0}%  ({1} GB)", quota, quotaInGB), archivePath });
            }
            catch (Exception)
            {
                // If reading the disk sizes throws, the row is still kept with its DiskInfo, so it
                // can be saved, but it is shown in red with Unknown sizes.
                item = new ListViewItem(new[] { diskName, "Unknown", "Unknown", string.Format("{0}%", quota), archivePath });
                item.ForeColor = Color.Red;
            }

            // Apply, Edit, the timer and GetNewDiskNames all read the DiskInfo back from Tag.
            item.Tag = diskInfo;
            return item;
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            if (lvDisks.SelectedIndices.Count == 0)
                return;

            if (MessageBox.Show(this, Properties.Resources.DiskRemoveConfirm, Properties.Resources.MsgCaptionConfirmation, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) != DialogResult.OK)
                return;

            // Only the first selected row is removed.
            lvDisks.Items.RemoveAt(lvDisks.SelectedIndices[0]);

            // Removing the last disk switches to database mode, because the archive option cannot
            // stay available without a disk.
            if (lvDisks.Items.Count == 0)
            {
                radioButtonSaveToArchive.Enabled = false;
                radioButtonSaveToDatabase.Checked = true;
            }

            buttonApply.Enabled = true;
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            // Only drives that are not already in the list are offered.
            var diskNames = GetNewDiskNames();

            if (diskNames.Count == 0)
            {
                MessageBox.Show(this, Properties.Resources.NoMoreDisks, AppController.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            var diskSetupForm = new FrameArchiveDiskSetupForm(diskNames, true);
            if (diskSetupForm.ShowDialog(this) != DialogResult.OK)
                return;

            var newItem = CreateListViewItem(diskSetupForm.comboBoxName.Text, (int)diskSetupForm.numericUpDownQuota.Value, diskSetupForm.textBoxPath.Text);

            // Insert new item in alphebetical order
            bool itemAdded = true;
            // Inserts the new row before the first row whose name sorts after it by
            // culture-sensitive comparison. For example, adding "D:" to the rows "C:" and "E:"
            // puts it at index 1. If no later name is found, the row is appended.
            for (int i = 0; i < lvDisks.Items.Count; i++)
            {
                if (string.Compare(diskSetupForm.comboBoxName.Text, lvDisks.Items[i].SubItems[0].Text) == -1)
                {
                    lvDisks.Items.Insert(i, newItem);
                    itemAdded = false;
                    break;
                }
            }
            if (itemAdded)
                lvDisks.Items.Add(newItem);

            // The first disk added turns archive mode back on and selects it.
            if (lvDisks.Items.Count == 1)
            {
                radioButtonSaveToArchive.Enabled = true;
                radioButtonSaveToArchive.Checked = true;
            }

            buttonApply.Enabled = true;
        }

        private void buttonEdit_Click(object sender, EventArgs e)
        {
            if (lvDisks.SelectedIndices.Count == 0)
                return;

            int index = lvDisks.SelectedIndices[0];
            var diskInfo = (FrameArchive.DiskInfo)lvDisks.Items[index].Tag;

            // The dialog gets only the current name, so the disk itself cannot be changed here;
            // quota and path are prefilled. On OK the row is replaced by a freshly built item with
            // a new DiskInfo.
            var diskSetupForm = new FrameArchiveDiskSetupForm(new List<string> { diskInfo.Name }, false);
            diskSetupForm.numericUpDownQuota.Value = diskInfo.Quota;
            diskSetupForm.textBoxPath.Text = diskInfo.ArchivePath;

            if (diskSetupForm.ShowDialog(this) != DialogResult.OK)
                return;

            lvDisks.Items[index] = CreateListViewItem(diskSetupForm.comboBoxName.Text, (int)diskSetupForm.numericUpDownQuota.Value, diskSetupForm.textBoxPath.Text);

            buttonApply.Enabled = true;
        }

        /// <summary>
        /// Rewrites the free column only when its text actually changes. A failed read turns the
        /// row red, and nothing in this method turns it back.
        /// </summary>
        private void timerShowCurrentDisk_Tick(object sender, EventArgs e)
        {
            // Show free space for all disks in list
            foreach (ListViewItem item in lvDisks.Items)
            {
                var diskInfo = (FrameArchive.DiskInfo)item.Tag;

                long diskTotal, diskFree;
                try
                {
                    diskInfo.GetTotalSizeAndFreeSpace(out diskTotal, out diskFree);
                    long diskFreeGB = diskFree / (1024 * 1024 * 1024);
                    string diskFreeGBStr = string.Format("{0} GB", diskFreeGB);
                    if (item.SubItems[2].Text != diskFreeGBStr)
                        item.SubItems[2].Text = diskFreeGBStr;
                }
                catch (Exception)
                {
                    item.ForeColor = Color.Red;
                }

            }

            // Make current disk bold
            var currentDiskInfo = Globals.FrameArchive.CurrentDiskInfo;
            // With no current disk, each row keeps its bold state from the last tick.
            if (currentDiskInfo == null)
                return;

            foreach (ListViewItem item in lvDisks.Items)
            {
                // Rows are matched by disk name. A new Font is created only when the style has to
                // change, so repeated ticks allocate nothing.
                if (((FrameArchive.DiskInfo)item.Tag).Name == currentDiskInfo.Name)
                {
                    if (!item.Font.Bold)
                        item.Font = new System.Drawing.Font(item.Font, FontStyle.Bold);
                }
                else
                {
                    if (item.Font.Bold)
                        item.Font = new System.Drawing.Font(item.Font, FontStyle.Regular);
                }
            }
        }

        void EnableRemoveAndEditButtonsIfNecessary(object sender, EventArgs e)
        {
            // Edit and Remove act on a single row, so they are enabled only when exactly one row
            // is selected. The list's SelectedIndexChanged also runs this.
            buttonRemove.Enabled = buttonEdit.Enabled = lvDisks.SelectedIndices.Count == 1;
        }

        List<string> GetNewDiskNames()
        {
            var currentDiskNames = new List<string>();
            foreach (ListViewItem item in lvDisks.Items)
                currentDiskNames.Add(((FrameArchive.DiskInfo)item.Tag).Name);
            // Names already listed are excluded. Except also drops duplicates and keeps the order
            // in which drives were found.
            return new List<string>(GetAllDiskNames().Except(currentDiskNames));
        }

        /// <summary>
        /// Walks WMI from each physical disk drive to its partitions and then to their logical
        /// disks, collecting each logical disk's Caption once. Logical disks that are not linked to
        /// a Win32_DiskDrive partition are never returned.
        /// </summary>
        static IEnumerable<string> GetAllDiskNames()
        {
            var diskNames = new List<string>();

            var searcher = new ManagementObjectSearcher("SELECT Caption, DeviceID FROM Win32_DiskDrive");
            var diskObjs = searcher.Get();
            foreach (ManagementObject diskObj in diskObjs)
            {
                var partitionSearcher = new ManagementObjectSearcher("ASSOCIATORS OF {Win32_DiskDrive.DeviceID='" + diskObj["DeviceID"] + "'} WHERE AssocClass = Win32_DiskDriveToDiskPartition");
                var partitionObjs = partitionSearcher.Get();
                foreach (ManagementObject partitionObj in partitionObjs)
                {
                    var logicalDriveSearcher = new ManagementObjectSearcher("ASSOCIATORS OF {Win32_DiskPartition.DeviceID='" + partitionObj["DeviceID"] + "'} WHERE AssocClass= Win32_LogicalDiskToPartition");
                    var logicalDriveObjs = logicalDriveSearcher.Get();
                    foreach (ManagementObject logicalDriveObj in logicalDriveObjs)
                    {
                        var name = (string)logicalDriveObj["Caption"];
                        if (!diskNames.Contains(name))
                            diskNames.Add(name);
                    }
                }
            }

            return diskNames;
        }

        /// <summary>
        /// Switching between the radio buttons fires this handler and the one below, and either one
        /// marks the settings as unsaved.
        /// </summary>
        private void radioButtonSaveToArchive_CheckedChanged(object sender, EventArgs e)
        {
            buttonApply.Enabled = true;
        }

        private void radioButtonSaveToDatabase_CheckedChanged(object sender, EventArgs e)
        {
            buttonApply.Enabled = true;
        }
    }
}
