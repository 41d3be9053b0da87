/*
 * A WinForms user control for editing one DVR server's connection settings and its external event
 * source options. ShowConfig copies a DVRServerConfig into the controls and decides which
 * external-event controls are editable. SaveConfig validates the edited values and, when _server
 * is set, pushes external event source changes to that wrapper. Only after every check and server
 * call succeeds does it write the values back into the same config object. The two CheckedChanged
 * handlers keep the GUID and title boxes' read-only state in step with the checkboxes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using DORTENOR.DVRLPR.Properties;

namespace DORTENOR.DVRLPR
{
	public class ServerProperties : UserControl
	{
		private IContainer components = null;

		/// <summary>
		/// The wrapper whose live external event source SaveConfig updates; when null, SaveConfig
		/// only validates and fills conf, and ShowConfig skips the connection-state lock.
		/// </summary>
		public DVRServerWrapper _server = null;

		public CheckBox checkBox_AutoReconnect;

		public CheckBox checkBox_AutoConnect;

		public TextBox tbServerTitle;

		private Label label_ServerTitle;

		private Label label_EmptyForDefaultPort;

		private Label label_LocalhostForLocal;

		public TextBox ServerPasswordTextBox;

		public TextBox ServerLocationTextBox;

		private Label label_ServerIpAddress;

		private Label label_ServerPort;

		public TextBox ServerPortTextBox;

		public TextBox ServerUserNameTextBox;

		private Label label_Password;

		private Label label_Username;

		private Label ExternalEventSourceGuidLabel;

		private TextBox ExternalEventSourceGuidTextBox;

		private Label ExternalEventSourceTitleLabel;

		private TextBox ExternalEventSourceTitleTextBox;

		private CheckBox checkBox_EnableExternalEventNotifications;

		private CheckBox checkBox_UseCustomExternalEventSourceGuid;

		public ServerProperties()
		{
			InitializeComponent();
			// Only a default; ShowConfig replaces it with conf.ExternalEventSourceTitle.
			ExternalEventSourceTitleTextBox.Text = "VallaFen License Plate Recognition";
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		public void ShowConfig(DVRServerConfig conf)
		{
			tbServerTitle.Text = conf.Title;
			ServerLocationTextBox.Text = conf.Host;
			ServerPortTextBox.Text = conf.Port;
			ServerUserNameTextBox.Text = conf.UserName;
			ServerPasswordTextBox.Text = conf.Password;

			checkBox_AutoConnect.Checked = conf.AutoConnect;
			checkBox_AutoReconnect.Checked = conf.AutoReconnect;

			// Setting Checked here raises the CheckedChanged handlers, so the ReadOnly and Enabled
			// assignments below run afterwards and decide the final state.
			checkBox_EnableExternalEventNotifications.Checked = conf.EnableExternalEventNotifications;
			checkBox_UseCustomExternalEventSourceGuid.Checked = conf.UseCustomExternalEventSourceGuid;
			checkBox_UseCustomExternalEventSourceGuid.Enabled = conf.EnableExternalEventNotifications;
			ExternalEventSourceGuidTextBox.Text = conf.ExternalEventSourceGuid;
			// The GUID is editable only when notifications are on and a custom GUID is chosen;
			// enabled true with custom false gives ReadOnly true.
			ExternalEventSourceGuidTextBox.ReadOnly = !conf.EnableExternalEventNotifications || !conf.UseCustomExternalEventSourceGuid;
			ExternalEventSourceTitleTextBox.Text = conf.ExternalEventSourceTitle;
			ExternalEventSourceTitleTextBox.ReadOnly = !conf.EnableExternalEventNotifications;

			if (_server != null)
			{
				// An attached server that is not connected locks every external-event control,
				// overriding the states set just above.
				if (_server.State != DVRClientKitModule.DVRCLIENTKIT_SERVER_STATE.DVRCLIENTKIT_SERVER_STATE_CONNECTED)
				{
					checkBox_UseCustomExternalEventSourceGuid.Enabled = false;
					checkBox_EnableExternalEventNotifications.Enabled = false;
					ExternalEventSourceGuidTextBox.ReadOnly = true;
					ExternalEventSourceTitleTextBox.ReadOnly = true;
				}
			}
		}

		/// <summary>
		/// Returns false after showing a message box on any failed check or server call, with conf
		/// untouched in that case; the boxes stay trimmed either way.
		/// </summary>
		public bool SaveConfig(DVRServerConfig conf)
		{
			// Trimmed text is written back so what is validated is what is shown and saved; the
			// title and password are not trimmed.
			ServerLocationTextBox.Text = ServerLocationTextBox.Text.Trim();
			ServerPortTextBox.Text = ServerPortTextBox.Text.Trim();
			ServerUserNameTextBox.Text = ServerUserNameTextBox.Text.Trim();
			ExternalEventSourceTitleTextBox.Text = ExternalEventSourceTitleTextBox.Text.Trim();

			if (string.IsNullOrEmpty(ServerLocationTextBox.Text))
			{
				MessageBox.Show(this, Resources.Error_IpAddressMissing, AppController.AppName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}

			// An empty port passes; otherwise it must parse into 1..IPEndPoint.MaxPort (65535), so
			// "0", "70000" and "80a" are all rejected.
			if (!string.IsNullOrEmpty(ServerPortTextBox.Text))
			{
				int port;
				if (!int.TryParse(ServerPortTextBox.Text, out port) || (port < 1) || (port > IPEndPoint.MaxPort))
				{
					MessageBox.Show(this, Resources.Error_InvalidPort, AppController.AppName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return false;
				}
			}

			// Host, port and user name together must be unique across MainScreen.ServerWrappers
			// unless the match is conf itself; the == comparison is case-sensitive, so "LocalHost"
			// and "localhost" differ.
			foreach (var sWrapper in MainScreen.ServerWrappers)
			{
				if ((ServerLocationTextBox.Text == sWrapper.Config.Host) && (ServerPortTextBox.Text == sWrapper.Config.Port) && (ServerUserNameTextBox.Text == sWrapper.Config.UserName))
				{
					if (conf != sWrapper.Config)
					{
						MessageBox.Show(this, Resources.ServerExistsError, AppController.AppName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
						return false;
					}
				}
			}

			if (_server != null)
			{
				// The notifications toggle changed: turning it off removes the server from
				// DVRExternalEventSources by title, and turning it on connects a source.
				if (conf.EnableExternalEventNotifications != checkBox_EnableExternalEventNotifications.Checked)
				{
					if (!checkBox_EnableExternalEventNotifications.Checked)
					{
						LocalHelpers.Static<DVRExternalEventSources>.Value.RemoveServer(_server.Title);
					}
					else
					{
						// These values are kept so a failed connect can restore the wrapper to its
						// prior GUID settings.
						var oldGuid = _server.ExternalEventSourceGuid;
						var oldUseCustomExternalEventSourceGuid = _server.UseCustomExternalEventSourceGuid;
						_server.ExternalEventSourceGuid = ExternalEventSourceGuidTextBox.Text;
						_server.UseCustomExternalEventSourceGuid = checkBox_UseCustomExternalEventSourceGuid.Checked;
						var isNew = false;
						if (!_server.ConnectExternalEventSource(ref isNew))
						{
							_server.ExternalEventSourceGuid = oldGuid;
							_server.UseCustomExternalEventSourceGuid = oldUseCustomExternalEventSourceGuid;
							MessageBox.Show(this, Resources.Error_CouldNotConnectExternalEventSource, AppController.AppName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
							return false;
						}
						// Without a custom GUID the wrapper's resulting GUID is shown, so it is
						// what conf stores below.
						if (!_server.UseCustomExternalEventSourceGuid) ExternalEventSourceGuidTextBox.Text = _server.ExternalEventSourceGuid;
						if (_server.ExternalEventSourceTitle != ExternalEventSourceTitleTextBox.Text)
						{
							if (!_server.SetExternalEventSourceTitle(ExternalEventSourceTitleTextBox.Text))
							{
								MessageBox.Show(this, Resources.Error_CouldNotSetExternalEventSourceTitle, AppController.AppName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
								return false;
							}
						}
					}
				}
				else
				{
					// The toggle is unchanged: when it is on, only a GUID or title that differs
					// from the wrapper's is sent; when it is off, nothing is sent.
					if (checkBox_EnableExternalEventNotifications.Checked)
					{
						if (_server.ExternalEventSourceGuid != ExternalEventSourceGuidTextBox.Text)
						{
							if (!_server.SetExternalEventSourceGuid(ExternalEventSourceGuidTextBox.Text))
							{
								MessageBox.Show(this, Resources.Error_CouldNotSetExternalEventSourceGuid, AppController.AppName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
								return false;
							}
						}
						if (_server.ExternalEventSourceTitle != ExternalEventSourceTitleTextBox.Text)
						{
							if (!_server.SetExternalEventSourceTitle(ExternalEventSourceTitleTextBox.Text))
							{
								MessageBox.Show(this, Resources.Error_CouldNotSetExternalEventSourceTitle, AppController.AppName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
								return false;
							}
						}
					}
				}
			}

			// conf is only reached once validation and any server updates have succeeded.
			conf.Title = tbServerTitle.Text;
			conf.Host = ServerLocationTextBox.Text;
			conf.Port = ServerPortTextBox.Text;
			conf.UserName = ServerUserNameTextBox.Text;
			conf.Password = ServerPasswordTextBox.Text;

			conf.AutoConnect = checkBox_AutoConnect.Checked;
			conf.AutoReconnect = checkBox_AutoReconnect.Checked;

			conf.UseCustomExternalEventSourceGuid = checkBox_UseCustomExternalEventSourceGuid.Checked;
			conf.EnableExternalEventNotifications = checkBox_EnableExternalEventNotifications.Checked;
			conf.ExternalEventSourceGuid = ExternalEventSourceGuidTextBox.Text;
			conf.ExternalEventSourceTitle = ExternalEventSourceTitleTextBox.Text;

			return true;
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServerProperties));
			this.checkBox_AutoReconnect = new System.Windows.Forms.CheckBox();
			this.checkBox_AutoConnect = new System.Windows.Forms.CheckBox();
			this.tbServerTitle = new System.Windows.Forms.TextBox();
			this.label_ServerTitle = new System.Windows.Forms.Label();
			this.label_EmptyForDefaultPort = new System.Windows.Forms.Label();
			this.label_LocalhostForLocal = new System.Windows.Forms.Label();
			this.ServerPasswordTextBox = new System.Windows.Forms.TextBox();
			this.ServerLocationTextBox = new System.Windows.Forms.TextBox();
			this.label_ServerIpAddress = new System.Windows.Forms.Label();
			this.label_ServerPort = new System.Windows.Forms.Label();
			this.ServerPortTextBox = new System.Windows.Forms.TextBox();
			this.ServerUserNameTextBox = new System.Windows.Forms.TextBox();
			this.label_Password = new System.Windows.Forms.Label();
			this.label_Username = new System.Windows.Forms.Label();
			this.ExternalEventSourceGuidLabel = new System.Windows.Forms.Label();
			this.ExternalEventSourceGuidTextBox = new System.Windows.Forms.TextBox();
			this.ExternalEventSourceTitleLabel = new System.Windows.Forms.Label();
			this.ExternalEventSourceTitleTextBox = new System.Windows.Forms.TextBox();
			this.checkBox_EnableExternalEventNotifications = new System.Windows.Forms.CheckBox();
			this.checkBox_UseCustomExternalEventSourceGuid = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// checkBox_AutoReconnect
			// 
			resources.ApplyResources(this.checkBox_AutoReconnect, "checkBox_AutoReconnect");
			this.checkBox_AutoReconnect.Checked = true;
			this.checkBox_AutoReconnect.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_AutoReconnect.Name = "checkBox_AutoReconnect";
			this.checkBox_AutoReconnect.UseVisualStyleBackColor = true;
			// 
			// checkBox_AutoConnect
			// 
			resources.ApplyResources(this.checkBox_AutoConnect, "checkBox_AutoConnect");
			this.checkBox_AutoConnect.Checked = true;
			this.checkBox_AutoConnect.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_AutoConnect.Name = "checkBox_AutoConnect";
			this.checkBox_AutoConnect.UseVisualStyleBackColor = true;
			// 
			// tbServerTitle
			// 
			resources.ApplyResources(this.tbServerTitle, "tbServerTitle");
			this.tbServerTitle.Name = "tbServerTitle";
			// 
			// label_ServerTitle
			// 
			resources.ApplyResources(this.label_ServerTitle, "label_ServerTitle");
			this.label_ServerTitle.Name = "label_ServerTitle";
			// 
			// label_EmptyForDefaultPort
			// 
			resources.ApplyResources(this.label_EmptyForDefaultPort, "label_EmptyForDefaultPort");
			this.label_EmptyForDefaultPort.Name = "label_EmptyForDefaultPort";
			// 
			// label_LocalhostForLocal
			// 
			resources.ApplyResources(this.label_LocalhostForLocal, "label_LocalhostForLocal");
			this.label_LocalhostForLocal.Name = "label_LocalhostForLocal";
			// 
			// ServerPasswordTextBox
			// 
			resources.ApplyResources(this.ServerPasswordTextBox, "ServerPasswordTextBox");
			this.ServerPasswordTextBox.Name = "ServerPasswordTextBox";
			this.ServerPasswordTextBox.UseSystemPasswordChar = true;
			// 
			// ServerLocationTextBox
			// 
			resources.ApplyResources(this.ServerLocationTextBox, "ServerLocationTextBox");
			this.ServerLocationTextBox.Name = "ServerLocationTextBox";
			this.ServerLocationTextBox.TextChanged += new System.EventHandler(this.ServerLocationTextBox_TextChanged);
			// 
			// label_ServerIpAddress
			// 
			resources.ApplyResources(this.label_ServerIpAddress, "label_ServerIpAddress");
			this.label_ServerIpAddress.Name = "label_ServerIpAddress";
			// 
			// label_ServerPort
			// 
			resources.ApplyResources(this.label_ServerPort, "label_ServerPort");
			this.label_ServerPort.Name = "label_ServerPort";
			// 
			// ServerPortTextBox
			// 
			resources.ApplyResources(this.ServerPortTextBox, "ServerPortTextBox");
			this.ServerPortTextBox.Name = "ServerPortTextBox";
			// 
			// ServerUserNameTextBox
			// 
			resources.ApplyResources(this.ServerUserNameTextBox, "ServerUserNameTextBox");
			this.ServerUserNameTextBox.Name = "ServerUserNameTextBox";
			// 
			// label_Password
			// 
			resources.ApplyResources(this.label_Password, "label_Password");
			this.label_Password.Name = "label_Password";
			// 
			// label_Username
			// 
			resources.ApplyResources(this.label_Username, "label_Username");
			this.label_Username.Name = "label_Username";
			// 
			// ExternalEventSourceGuidLabel
			// 
			resources.ApplyResources(this.ExternalEventSourceGuidLabel, "ExternalEventSourceGuidLabel");
			this.ExternalEventSourceGuidLabel.Name = "ExternalEventSourceGuidLabel";
			// 
			// ExternalEventSourceGuidTextBox
			// 
			resources.ApplyResources(this.ExternalEventSourceGuidTextBox, "ExternalEventSourceGuidTextBox");
			this.ExternalEventSourceGuidTextBox.Name = "ExternalEventSourceGuidTextBox";
			this.ExternalEventSourceGuidTextBox.ReadOnly = true;
			// 
			// ExternalEventSourceTitleLabel
			// 
			resources.ApplyResources(this.ExternalEventSourceTitleLabel, "ExternalEventSourceTitleLabel");
			this.ExternalEventSourceTitleLabel.Name = "ExternalEventSourceTitleLabel";
			// 
			// ExternalEventSourceTitleTextBox
			// 
			resources.ApplyResources(this.ExternalEventSourceTitleTextBox, "ExternalEventSourceTitleTextBox");
			this.ExternalEventSourceTitleTextBox.Name = "ExternalEventSourceTitleTextBox";
			this.ExternalEventSourceTitleTextBox.ReadOnly = true;
			// 
			// checkBox_EnableExternalEventNotifications
			// 
			resources.ApplyResources(this.checkBox_EnableExternalEventNotifications, "checkBox_EnableExternalEventNotifications");
			this.checkBox_EnableExternalEventNotifications.Name = "checkBox_EnableExternalEventNotifications";
			this.checkBox_EnableExternalEventNotifications.UseVisualStyleBackColor = true;
			this.checkBox_EnableExternalEventNotifications.CheckedChanged += new System.EventHandler(this.checkBox_EnableExternalEventNotifications_CheckedChanged);
			// 
			// checkBox_UseCustomExternalEventSourceGuid
			// 
			resources.ApplyResources(this.checkBox_UseCustomExternalEventSourceGuid, "checkBox_UseCustomExternalEventSourceGuid");
			this.checkBox_UseCustomExternalEventSourceGuid.Name = "checkBox_UseCustomExternalEventSourceGuid";
			this.checkBox_UseCustomExternalEventSourceGuid.UseVisualStyleBackColor = true;
			this.checkBox_UseCustomExternalEventSourceGuid.CheckedChanged += new System.EventHandler(this.checkBox_UseCustomExternalEventSourceGuid_CheckedChanged);
			// 
			// ServerProperties
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.checkBox_UseCustomExternalEventSourceGuid);
			this.Controls.Add(this.checkBox_EnableExternalEventNotifications);
			this.Controls.Add(this.ExternalEventSourceTitleTextBox);
			this.Controls.Add(this.ExternalEventSourceTitleLabel);
			this.Controls.Add(this.ExternalEventSourceGuidTextBox);
			this.Controls.Add(this.ExternalEventSourceGuidLabel);
			this.Controls.Add(this.checkBox_AutoReconnect);
			this.Controls.Add(this.checkBox_AutoConnect);
			this.Controls.Add(this.tbServerTitle);
			this.Controls.Add(this.label_ServerTitle);
			this.Controls.Add(this.label_EmptyForDefaultPort);
			this.Controls.Add(this.label_LocalhostForLocal);
			this.Controls.Add(this.ServerPasswordTextBox);
			this.Controls.Add(this.ServerLocationTextBox);
			this.Controls.Add(this.label_ServerIpAddress);
			this.Controls.Add(this.label_ServerPort);
			this.Controls.Add(this.ServerPortTextBox);
			this.Controls.Add(this.ServerUserNameTextBox);
			this.Controls.Add(this.label_Password);
			this.Controls.Add(this.label_Username);
			this.Name = "ServerProperties";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private void ServerLocationTextBox_TextChanged(object sender, EventArgs e)
		{
			var text = ServerLocationTextBox.Text.ToLowerInvariant().Trim();
			ServerPortTextBox.Enabled = ((text.IndexOf("localhost") == -1) && (text.IndexOf("127.0.0.1") == -1));
		}

		private void checkBox_UseCustomExternalEventSourceGuid_CheckedChanged(object sender, EventArgs e)
		{
			// This considers only the custom flag; the full rule that also checks the enable box
			// is applied by ShowConfig and by the handler below.
			ExternalEventSourceGuidTextBox.ReadOnly = !checkBox_UseCustomExternalEventSourceGuid.Checked;
		}

		private void checkBox_EnableExternalEventNotifications_CheckedChanged(object sender, EventArgs e)
		{
			// When notifications are unchecked, the custom GUID checkbox cannot be toggled and
			// both text boxes become read-only.
			checkBox_UseCustomExternalEventSourceGuid.Enabled = checkBox_EnableExternalEventNotifications.Checked;
			ExternalEventSourceTitleTextBox.ReadOnly = !checkBox_EnableExternalEventNotifications.Checked;
			ExternalEventSourceGuidTextBox.ReadOnly = !checkBox_EnableExternalEventNotifications.Checked || !checkBox_UseCustomExternalEventSourceGuid.Checked;
		}
	}
}
