using Brarenix.Reporting.UI;
using System.Windows.Media;

namespace Brarenix.Musketeer.Client.Controls.WpfUserControls
{
    /// <summary>
    /// Information for a download progress bar
    /// </summary>
    public class DownloadStatusProgress : ObservableBase
    {
        /// <summary>
        /// The maximum value.
        /// </summary>
        private long maximum = 0;

        /// <summary>
        /// The value.
        /// </summary>
        private long _value;

        /// <summary>
        /// Bars fill right to left unless a direction is given.
        /// </summary>
        public DownloadStatusProgress(string name, string description, Color color, System.Windows.FlowDirection direction = System.Windows.FlowDirection.RightToLeft)
        {
            this.Name = name;
            this.Description = description;
            this.BarDirection = direction;
            this.BarColor = new SolidColorBrush(color);
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Gets the description.
        /// </summary>
        public string Description { get; private set; }

        /// <summary>
        /// Gets the progress bar color.
        /// </summary>
        public SolidColorBrush BarColor { get; private set; }

        /// <summary>
        /// Gets the direction in which the progress bar will fill up
        /// </summary>
        public System.Windows.FlowDirection BarDirection { get; private set; }

        /// <summary>
        /// Gets or sets the current progress value.
        /// </summary>
        /// <value>The value.</value>
        public long Value
        {
            get
            {
                return _value;
            }
            set
            {
                // Setting the same value again raises no change and leaves Maximum untouched.
                if (_value != value)
                {
                    _value = value;
                    OnPropertyChanged("Value");

                    // update the maximum to be at least equal to valus
                    this.Maximum = this._value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the maximum progress value.
        /// </summary>
        /// <value>The maximum.</value>
        public long Maximum
        {
            get
            {
                return maximum;
            }
            private set
            {
                // Zero is the only way to lower the maximum, so setting Value to 0 resets the
                // bar's scale; any other smaller value is ignored.
                if ((value == 0) || (value > this.maximum))
                {
                    maximum = value;
                    OnPropertyChanged("Maximum");
                }
            }
        }
    }
}
