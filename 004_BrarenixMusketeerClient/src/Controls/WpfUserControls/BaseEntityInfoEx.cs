using System.ComponentModel;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Client.Controls.WpfUserControls
{
    /// <summary>
    /// A row of the WPF grids: the entity it shows, with the network connection and download
    /// state the networks grid shows beside it. Changes are announced to the bound row.
    /// </summary>
    public class BaseEntityInfoEx : INotifyPropertyChanged
    {
        private BaseEntityInfo entityInfo;
        private NetworkConnectionStatusModel networkConnectionStatus;

        public BaseEntityInfoEx(BaseEntityInfo entityInfo)
        {
            this.entityInfo = entityInfo;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public BaseEntityInfo EntityInfo
        {
            get { return entityInfo; }
            set
            {
                entityInfo = value;
                OnPropertyChanged("EntityInfo");
            }
        }

        public NetworkConnectionStatusModel NetworkConnectionStatus
        {
            get { return networkConnectionStatus; }
            set
            {
                networkConnectionStatus = value;
                OnPropertyChanged("NetworkConnectionStatus");
            }
        }

        public DownloadStatusModel DownloadStatus { get; } = new DownloadStatusModel();

        /// <summary>Set while the row's enabled box is being saved.</summary>
        public bool IsChanging { get; set; }

        /// <summary>The row stands for its entity wherever an entity is asked for.</summary>
        public static explicit operator BaseEntityInfo(BaseEntityInfoEx row)
        {
            return row == null ? null : row.EntityInfo;
        }

        private void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
