/*
 * Tracks three progress entries (downloads, upgrades, failures) and recomputes their totals
 * whenever a new array of per-panel status records is assigned to Data. The Data setter refreshes
 * the totals first and then raises change notifications, so bound views read values that are
 * already updated. DownloadsDescription builds a per-panel text summary from the same array. The
 * three entries are created once per model, and after that only their Value changes.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.SharedResources.Resources;
using System.Windows.Media;
using Brarenix.Reporting.UI;

namespace Brarenix.Musketeer.Client.Controls.WpfUserControls
{
    /// <summary>
    /// Model for Download Status window
    /// </summary>
    public class DownloadStatusModel : ObservableBase
    {
        /// <summary>
        /// Information for downloads
        /// </summary>
        private DownloadStatusProgress downloads = new DownloadStatusProgress("▼", Strings.strDownload, Colors.PaleGreen);

        /// <summary>
        /// Information for upgrades.
        /// </summary>
        private DownloadStatusProgress upgrades = new DownloadStatusProgress("▲", Strings.strUpgradeFirmware, Colors.PaleTurquoise);

        /// <summary>
        /// Information for failed
        /// </summary>
        private DownloadStatusProgress failed = new DownloadStatusProgress("X", Strings.strFailed, Colors.Tomato, System.Windows.FlowDirection.LeftToRight);

        /// <summary>
        /// The source data.
        /// </summary>
        private DownloadsStatusInfo[] data = null;

        /// <summary>
        /// The collection holds the same three instances that SetProgressValues updates through the
        /// fields, so bound items see new values without the collection being replaced.
        /// </summary>
        public DownloadStatusModel()
        {
            // Connect colection to the models
            this.Downloads = new ObservableCollection<DownloadStatusProgress>(new DownloadStatusProgress[] { downloads, upgrades, failed });
        }

        /// <summary>
        /// Gets the downloads.
        /// </summary>
        public ObservableCollection<DownloadStatusProgress> Downloads { get; private set; }

        /// <summary>
        /// Gets or sets the raw download status data.
        /// </summary>
        /// <value>
        /// The data.
        /// </value>
        public DownloadsStatusInfo[] Data
        {
            get
            {
                return this.data;
            }
            set
            {
                // This is a reference comparison: assigning the same array again after changing
                // its elements neither recomputes totals nor raises notifications.
                if (this.data != value)
                {
                    this.data = value;
                    // Totals are set before the notifications, so a listener that reacts to them
                    // reads the new values.
                    this.SetProgressValues();
                    this.OnPropertyChanged("Data");
                    this.OnPropertyChanged("Downloads");
                    this.OnPropertyChanged("DownloadsDescription");
                    this.OnPropertyChanged("DetailedDownloadsDescription");
                }
            }
        }

        /// <summary>
        /// Sets the progress values from data source.
        /// </summary>
        private void SetProgressValues()
        {
            // With no data, every bar's Value is set to 0, which also resets that entry's Maximum
            // to 0.
            if (this.Data == null)
            {
                foreach (DownloadStatusProgress dwn in this.Downloads)
                {
                    dwn.Value = 0;
                }

                return;
            }

            // Each total is summed over all panels, so two panels with 2 and 3 downloads give 5.
            // An empty array gives 0 for every bar.
            this.downloads.Value = this.data.Sum(d => d.Downloads);
            this.upgrades.Value = this.data.Sum(d => d.Upgrades);
            this.failed.Value = this.data.Sum(d => d.Failed);
        }

        public string DownloadsDescription
        {
            get
            {
                // A null array gives an empty string, and an empty array also does, because the
                // loop appends nothing.
                if (this.Data == null)
                {
                    return string.Empty;
                }

                var sb = new StringBuilder();

                // Create final summary message
                foreach (var d in this.Data)
                {
                    sb.AppendFormat("{0} #{1} -", Strings.strPanel, d.PanelId);

                    // A panel whose three counts are all zero gets the "none" text. Otherwise only
                    // the nonzero counts are appended, so counts of 2, 0 and 1 add only the
                    // download and failed parts.
                    if ((d.Downloads + d.Upgrades + d.Failed) == 0)
                    {
                        sb.Append(" " + Strings.strNone);
                    }
                    else
                    {
                        if (d.Downloads > 0)
                        {
                            sb.AppendFormat(" {0}: {1}", Strings.strDownload, d.Downloads);
                        }
                        
                        if (d.Upgrades > 0)
                        {
                            sb.AppendFormat(" {0}: {1}", Strings.strUpgrade, d.Upgrades);
                        }
                        
                        if (d.Failed > 0)
                        {
                            sb.AppendFormat(" {0}: {1}", Strings.strFailed, d.Failed);
                        }
                    }

                    // Each panel gets its own line, so the result ends with a line break.
                    sb.AppendLine();
                }

                return sb.ToString();
            }
        }
    }
}
