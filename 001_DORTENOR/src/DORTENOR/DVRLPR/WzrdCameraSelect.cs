/*
 * Wizard page that lists the enabled cameras of the server chosen earlier in the WzrdCamera wizard
 * and records the user's pick in it. While the page is active it subscribes to the kit's connect
 * and disconnect events. These update the state label and refill the list when that server
 * connects. Cameras whose title matches an existing camera engine's configuration go in the second
 * group, others in the first. Choosing an item sets the wizard's SelectedCam and the matching
 * SelectedCamEngine, and Next is enabled only while an item is selected.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using RALBETO.Windows.Forms;
using System.Linq;
using DVRClientKitModule;
using System.Drawing.Design;

namespace DORTENOR.DVRLPR {
	/// <summary>
	/// Interior wizard page
    /// Любой текст этой формы можно редактировать, используя только окно свойств (Resources),
    /// Исходники с текстом создаются автоматически.
    /// Названия ресурсов формируются так: <имяКонтрола>.<НазваниеСвойства>
    /// Например: btnExtraConfig.Text, lblTitle.Text и т.д.
    /// Текст на всплывающих подсказках - прибавлен постфикс ".ToolTip"
    /// Например: lblDbLocation.ToolTip
	/// </summary>
	public class WzrdCameraSelect:InteriorWizardPage {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private WzrdCamera _wzrd;
        private object[] _mediaDevices; 

		public WzrdCameraSelect() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // There is one image, so every item uses index 0; Fuchsia pixels are drawn
            // transparent.
            ImageList imgList = new ImageList();
            imgList.Images.Add(DORTENOR.DVRLPR.Properties.Resources.Camera);
            imgList.TransparentColor = System.Drawing.Color.Fuchsia;
            imgList.ColorDepth = ColorDepth.Depth24Bit;
            lvCameras.SmallImageList = imgList;
		}

		private _DVRClientKitEvents_EventProvider _kitEvents;

		/// <summary>
		/// On entry the page follows its server's connection through the kit's events and lists
		/// the server's cameras; Next is on only while a camera is chosen.
		/// </summary>
		protected internal override bool OnSetActive() {
			if (!base.OnSetActive()) return false;
			_wzrd = (WzrdCamera)Wizard;
			// Subscriptions are made again on each activation, since OnKillActive and Dispose drop
			// them and null the field.
			if (_kitEvents == null) {
				_kitEvents = new _DVRClientKitEvents_EventProvider(MainScreen.DVRKit);
				_kitEvents.add_OnServerConnected(DVRKit_OnServerConnected);
				_kitEvents.add_OnServerDisconnected(DVRKit_OnServerDisconnected);
			}
			bool connected = _wzrd.SelectedServWrap.State == DVRCLIENTKIT_SERVER_STATE.DVRCLIENTKIT_SERVER_STATE_CONNECTED;
			lblServerState.Text = connected ? DORTENOR.DVRLPR.Properties.Resources.ServerStateConnected
				: DORTENOR.DVRLPR.Properties.Resources.ServerStateDisconnected;
			lvCameras.Items.Clear();
			// A disconnected server leaves the list empty until OnServerConnected refills it.
			if (connected)
				ShowCameraList();
			Wizard.SetWizardButtons(WizardButton.Back | (lvCameras.SelectedIndices.Count > 0 ? WizardButton.Next : WizardButton.None));
			return true;
		}

		protected internal override bool OnKillActive(bool next) {
			if (!base.OnKillActive(next)) return false;
			ReleaseKitEvents();
			return true;
		}

		private void ReleaseKitEvents() {
			if (_kitEvents == null) return;
			_kitEvents.remove_OnServerConnected(DVRKit_OnServerConnected);
			_kitEvents.remove_OnServerDisconnected(DVRKit_OnServerDisconnected);
			_kitEvents = null;
		}

		private Label label_ServerStatus;
		private Label lblServerState;
		private ListView lvCameras;
		private ColumnHeader columnHeader1;

        /// <summary>
        /// Events for other servers are ignored; the list is not cleared on disconnect.
        /// </summary>
        private void DVRKit_OnServerDisconnected(ICkServer pServer, int nConnectionResult) {
            if (_wzrd.SelectedServWrap.IsSameServer(pServer)){
				lblServerState.Text = DORTENOR.DVRLPR.Properties.Resources.ServerStateDisconnected;
			}			
		}

		private void DVRKit_OnServerConnected(ICkServer pServer, int nStatus) {
			if (_wzrd.SelectedServWrap.IsSameServer(pServer)){
				lblServerState.Text = DORTENOR.DVRLPR.Properties.Resources.ServerStateConnected;
				ShowCameraList();
			}
		}

		protected void ShowCameraList() {
			lvCameras.Items.Clear();
			// The devices are fetched again on each call, so the list reflects the server at that
			// moment.
			_mediaDevices = _wzrd.SelectedServWrap.GetMediaDevices();
			
			if (_mediaDevices.Length > 0) {
				foreach (ICkMediaDevice device in _mediaDevices) {
				    if (!device.Enabled) continue;
					ListViewItem item = new ListViewItem();
					item.Text = device.Title;
					item.Tag = device;
					item.ImageIndex = 0;
					lvCameras.Items.Add(item);
                    // Matched by title, not by device object.
                    if (_wzrd.SelectedServWrap.CameraEngines.FirstOrDefault(t => t.Config.CameraTitle == device.Title) == null)
                    {
                        item.Group = lvCameras.Groups[0];
                    }
                    else
                    {
                        item.Group = lvCameras.Groups[1];
                        // Only a camera already set up can be reselected; an earlier pick among
                        // new cameras is not restored.
                        if (_wzrd.SelectedCam != null && _wzrd.SelectedCam.Title == device.Title)
                            item.Selected = true;
                    }
                }
				// A lone camera is selected automatically.
				if (lvCameras.Items.Count == 1)
					lvCameras.Items[0].Selected = true;
			}

			// Hack
			ColumnHeader col = lvCameras.Columns[0];
			lvCameras.Columns.Clear();
			lvCameras.Columns.Add(col);
		}

		private void lvCameras_SelectedIndexChanged(object sender, EventArgs e) {
            // With nothing selected, SelectedCam keeps its earlier value.
            if (lvCameras.SelectedIndices.Count > 0)
            {
                _wzrd.SelectedCam = (ICkMediaDevice)lvCameras.SelectedItems[0].Tag;
            }
            _wzrd.SelectedCamEngine = null;
            foreach (DVRCameraEngine camera in _wzrd.SelectedServWrap.CameraEngines)
            {
                // Engines are matched to the chosen device by reference, unlike the title match
                // used when grouping.
                if (camera.Camera == _wzrd.SelectedCam)
                {
                    _wzrd.SelectedCamEngine = camera;
                    break;
                }
            }
			Wizard.SetWizardButtons(WizardButton.Back | (lvCameras.SelectedIndices.Count > 0 ?	WizardButton.Next : WizardButton.None));
		}

		#region Component Designer generated code
		protected override void Dispose( bool disposing ) {
			if( disposing && components != null ) {
				components.Dispose();
			}
			// Drops the kit subscriptions if the page is disposed while still active.
			if (disposing)
				ReleaseKitEvents();
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WzrdCameraSelect));
            this.label_ServerStatus = new System.Windows.Forms.Label();
            this.lblServerState = new System.Windows.Forms.Label();
            this.lvCameras = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            ((System.ComponentModel.ISupportInitialize)(this.m_headerPicture)).BeginInit();
            this.SuspendLayout();
            // 
            // m_titleLabel
            // 
            resources.ApplyResources(this.m_titleLabel, "m_titleLabel");
            // 
            // m_subtitleLabel
            // 
            resources.ApplyResources(this.m_subtitleLabel, "m_subtitleLabel");
            // 
            // m_headerPicture
            // 
            this.m_headerPicture.Image = global::DORTENOR.DVRLPR.Properties.Resources.WizardHeader01;
            // 
            // label_ServerStatus
            // 
            resources.ApplyResources(this.label_ServerStatus, "label_ServerStatus");
            this.label_ServerStatus.Name = "label_ServerStatus";
            // 
            // lblServerState
            // 
            resources.ApplyResources(this.lblServerState, "lblServerState");
            this.lblServerState.Name = "lblServerState";
            // 
            // lvCameras
            // 
            this.lvCameras.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.lvCameras.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            new System.Windows.Forms.ListViewGroup("lvCameras.Groups", "New cameras"),
            new System.Windows.Forms.ListViewGroup("lvCameras.Groups1", "Cameras already set up")});
            resources.ApplyResources(this.lvCameras, "lvCameras");
            this.lvCameras.MultiSelect = false;
            this.lvCameras.Name = "lvCameras";
            this.lvCameras.UseCompatibleStateImageBehavior = false;
            this.lvCameras.View = System.Windows.Forms.View.SmallIcon;
            this.lvCameras.SelectedIndexChanged += new System.EventHandler(this.lvCameras_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // WzrdCameraSelect
            // 
            this.Controls.Add(this.lvCameras);
            this.Controls.Add(this.label_ServerStatus);
            this.Controls.Add(this.lblServerState);
            this.Name = "WzrdCameraSelect";
            this.Controls.SetChildIndex(this.lblServerState, 0);
            this.Controls.SetChildIndex(this.label_ServerStatus, 0);
            this.Controls.SetChildIndex(this.lvCameras, 0);
            this.Controls.SetChildIndex(this.m_headerPanel, 0);
            this.Controls.SetChildIndex(this.m_headerSeparator, 0);
            this.Controls.SetChildIndex(this.m_titleLabel, 0);
            this.Controls.SetChildIndex(this.m_subtitleLabel, 0);
            this.Controls.SetChildIndex(this.m_headerPicture, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_headerPicture)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
