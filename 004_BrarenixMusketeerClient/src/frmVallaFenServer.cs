/*
 * Edits one video server record (address, user name, password) and writes the form fields straight
 * back into the passed entity. A record with ID 0 is new. On OK it gets a VallafenServerObject,
 * which is reused if Connect already built one. The record is then inserted on the server,
 * connected if needed, and registered under its new ID in Program.frmMainObj.VallafenServers. An
 * existing record is only updated on the server. The shared _vallafenServerObject is filled by
 * InitializeForm for existing IDs and by btnConnect_Click for new ones, and btnOK_Click then
 * reuses it. Connect toggles the connection and polls the Connected flag for up to ten seconds.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.VallafenLib;


namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// Dialog for one video server record. It edits the passed entity in place. A new record is
    /// also inserted and its connection object registered in the main form's VallafenServers map.
    /// </summary>
    public class frmVallaFenServer : LocalizableForm
    {
        #region Declaration

        /// <summary>
        /// The entity being edited; FormToEntity changes it in place, so the caller's instance
        /// changes too.
        /// </summary>
        readonly VallaFenServerInfo _vallaFenServer;
        /// <summary>
        /// The other server records, used only for the duplicate-address check; may be null.
        /// </summary>
        readonly VallaFenServerInfo[] _vallaFenServerInfos;
        /// <summary>
        /// The connection object for this record; null until it is looked up or created.
        /// </summary>
        VallafenServerObject _vallafenServerObject;
        Button btnOK;
        Button btnCancel;
        GroupBox groupBox1;
        public TextBox txtVallaFenPassword;
        public Label lblDepartment;
        public Label lblIPAdress;
        public Label lblFirst;
        public TextBox txtVallaFenUserName;
        Button btnConnect;
        public TextBox txtIPAdress;
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region c'tor

        public frmVallaFenServer(VallaFenServerInfo vallaFenServer, VallaFenServerInfo[] vallaFenServerInfos)
        {
            InitializeComponent();
            _vallaFenServer = vallaFenServer;
            _vallaFenServerInfos = vallaFenServerInfos;
            InitializeForm();
        }

        #endregion

        #region Events

        void InitializeForm()
        {
            try
            {
                // A record with no address yet starts with Program._computerName.
                txtIPAdress.Text = string.IsNullOrEmpty(_vallaFenServer.tDesc) ? Program._computerName : _vallaFenServer.tDesc;
                txtVallaFenPassword.Text = _vallaFenServer.tVallaFenPassword;
                txtVallaFenUserName.Text = _vallaFenServer.tVallaFenUserName;
                
                if (_vallaFenServer.ID > 0)
                {
                    // An existing record's live connection is taken from the main form's map, and
                    // the button text follows its state.
                    Program.frmMainObj.VallafenServers.TryGetValue(_vallaFenServer.ID, out _vallafenServerObject);
                    btnConnect.Text = _vallafenServerObject.Connected ? Strings.strDisconnect : Strings.strConnect;
                }
                else btnConnect.Text = Strings.strConnect;

            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true);
            }
        }


        bool ValidData()
        {
            try
            {
                if (txtIPAdress.Text == "")
                {
                    MessageBox.Show(Strings.striIpEmpty);
                    txtIPAdress.Focus();
                    return false;
                }
                if (txtVallaFenUserName.Text == "")
                {
                    MessageBox.Show(Strings.strUsernameEmpty);
                    txtVallaFenUserName.Focus();
                    return false;
                }

                // The record being edited is skipped by ID, so saving it unchanged is not a
                // duplicate; a new record has ID 0 and is compared with every entry.
                if (_vallaFenServerInfos != null && _vallaFenServerInfos.Any(serv => serv.tDesc == txtIPAdress.Text && _vallaFenServer.ID != serv.ID))
                {
                    MessageBox.Show(ErrorMessagesStrings.errDuplicateField + " - " + txtIPAdress.Text);
                    txtIPAdress.Focus();
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true);
                // Any exception during validation counts as invalid data.
                return false;
            }
        }

  
        /// <summary>
        /// Also called by Connect, so connecting writes the typed values into the entity even if
        /// the dialog is later cancelled.
        /// </summary>
        void FormToEntity()
        {
            _vallaFenServer.tDesc = txtIPAdress.Text;
            _vallaFenServer.tVallaFenPassword = txtVallaFenPassword.Text;
            _vallaFenServer.tVallaFenUserName = txtVallaFenUserName.Text;
        }

        #endregion

        #region Event Handlers

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (ValidData())
                {
                    FormToEntity();
                    if (_vallaFenServer.ID == 0)
                    {
                        // Connect may already have created the object for this new record; it is
                        // reused instead of built again.
                        if (_vallafenServerObject == null)
                        {
                            _vallafenServerObject = VallafenServerObject.CreateVallafenServer(_vallaFenServer, new CameraVallaFenInfo[0]);
                            if (_vallafenServerObject == null)
                            {
                                // A failed create is recorded through the server message call with
                                // localized and English texts and the address, and the dialog
                                // stays open.
                                frmServerRequest.Message_InsertMessageForm(Strings.strVallaFenServer,
                                    Strings.GetEngByName("strVallaFenServer"),
                                    Strings.strFailed,
                                    Strings.GetEngByName("strFailed"),
                                    _vallaFenServer.tDesc,
                                    _vallaFenServer.tDesc,
                                    0,
                                    String.Empty,
                                    0,
                                    String.Empty,
                                    String.Empty,
                                    String.Empty);
                                return;
                            }

                        }

                        // The server returns the new record's ID, which becomes the map key.
                        _vallaFenServer.ID = frmServerRequest.VallaFenServers_InsertVallafenServer(_vallaFenServer);
                        // An entry already stored under this ID is kept, and this object is then
                        // neither connected nor added.
                        if (!Program.frmMainObj.VallafenServers.ContainsKey(_vallaFenServer.ID))
                        {
                            if (!_vallafenServerObject.Connected)
                            {
                                _vallafenServerObject.Connect();
                            }

                            Program.frmMainObj.VallafenServers.Add(_vallaFenServer.ID, _vallafenServerObject);

                        }
                    }
                    else
                    {
                        frmServerRequest.VallaFenServers_UpdateVallafenServer(_vallaFenServer);
                    }

                    // Setting DialogResult to OK is how the caller learns the record was saved;
                    // Cancel and the close box leave the form's cancel result.
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            try
            {
                // The entity is updated first, so an object created below uses the current field
                // values.
                FormToEntity();
                // The object is resolved in this order: create one for a new record, otherwise
                // take the registered one, otherwise do nothing.
                if (_vallafenServerObject == null)
                {
                    if (_vallaFenServer.ID == 0)
                    {
                        _vallafenServerObject = VallafenServerObject.CreateVallafenServer(_vallaFenServer, new CameraVallaFenInfo[0]);
                        if (_vallafenServerObject == null)
                        {
                            frmServerRequest.Message_InsertMessageForm(Strings.strVallaFenServer,
                                Strings.GetEngByName("strVallaFenServer"),
                                Strings.strFailed,
                                Strings.GetEngByName("strFailed"),
                                _vallaFenServer.tDesc,
                                _vallaFenServer.tDesc,
                                0,
                                String.Empty,
                                0,
                                String.Empty,
                                String.Empty,
                                String.Empty);
                            return;
                        }

                    }
                    else if (Program.frmMainObj.VallafenServers.ContainsKey(_vallaFenServer.ID))
                    {
                        _vallafenServerObject = Program.frmMainObj.VallafenServers[_vallaFenServer.ID];

                    }
                    else return;
                }

                // A connected server is disconnected at once, with no validation and no wait.
                if (_vallafenServerObject.Connected)
                {
                    _vallafenServerObject.Disconnect();
                    btnConnect.Text = _vallafenServerObject.Connected ? Strings.strDisconnect : Strings.strConnect;
                    return;
                }
                else
                {
                    // Validation runs only before a connect attempt.
                    if (ValidData())
                    {
                        Cursor = Cursors.WaitCursor;
                        DateTime now = DateTime.Now;
                        // The deadline for the polling loops below is ten seconds from now.
                        DateTime nowLater = now.AddSeconds(10);
                        if (btnConnect.Text == Strings.strConnect)
                        {
                            _vallafenServerObject.Connect();
                            // Messages are pumped once; inside the loop the UI thread only sleeps
                            // 10 ms per pass, so Connected has to change without further message
                            // processing or the timeout message appears.
                            Application.DoEvents();
                            while (!_vallafenServerObject.Connected)
                            {
                                if (DateTime.Now > nowLater)
                                {
                                    MessageBox.Show(Strings.strConnection_error);
                                    return;
                                }
                                Thread.Sleep(10);
                            }
                            MessageBox.Show(Strings.strVallaFenServer + " " + Strings.strConnected);

                        }
                        else
                        {
                            // Reached when the button reads Disconnect while the object reports
                            // not connected; the loop then waits until it stays disconnected.
                            _vallafenServerObject.Disconnect();
                            Application.DoEvents();
                            while (_vallafenServerObject.Connected)
                            {
                                if (DateTime.Now > nowLater)
                                {
                                    MessageBox.Show(Strings.strConnection_error);
                                    return;
                                }
                                Thread.Sleep(10);
                            }
                            MessageBox.Show(Strings.strVallaFenServer + " " + Strings.stris_not_connected);

                        }
                        // The button text always follows the object's actual state, not the branch
                        // taken.
                        btnConnect.Text = _vallafenServerObject.Connected ? Strings.strDisconnect : Strings.strConnect;
                    }
                }
            }
            catch 
            {
                MessageBox.Show(Strings.strConnection_error);
            }
            finally
            {
                // Runs on every exit, including the early returns, so the wait cursor never stays.
                Cursor = Cursors.Default;
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Enter triggers btnOK through AcceptButton, and Escape triggers btnCancel, which also
        /// carries DialogResult.Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmVallaFenServer));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtIPAdress = new System.Windows.Forms.TextBox();
            this.btnConnect = new System.Windows.Forms.Button();
            this.lblFirst = new System.Windows.Forms.Label();
            this.txtVallaFenUserName = new System.Windows.Forms.TextBox();
            this.txtVallaFenPassword = new System.Windows.Forms.TextBox();
            this.lblDepartment = new System.Windows.Forms.Label();
            this.lblIPAdress = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtIPAdress);
            this.groupBox1.Controls.Add(this.btnConnect);
            this.groupBox1.Controls.Add(this.lblFirst);
            this.groupBox1.Controls.Add(this.txtVallaFenUserName);
            this.groupBox1.Controls.Add(this.txtVallaFenPassword);
            this.groupBox1.Controls.Add(this.lblDepartment);
            this.groupBox1.Controls.Add(this.lblIPAdress);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // txtIPAdress
            // 
            this.txtIPAdress.AcceptsReturn = true;
            this.txtIPAdress.BackColor = System.Drawing.SystemColors.Window;
            this.txtIPAdress.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.txtIPAdress, "txtIPAdress");
            this.txtIPAdress.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtIPAdress.Name = "txtIPAdress";
            // 
            // btnConnect
            // 
            resources.ApplyResources(this.btnConnect, "btnConnect");
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // lblFirst
            // 
            this.lblFirst.BackColor = System.Drawing.Color.Transparent;
            this.lblFirst.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.lblFirst, "lblFirst");
            this.lblFirst.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblFirst.Name = "lblFirst";
            // 
            // txtVallaFenUserName
            // 
            this.txtVallaFenUserName.AcceptsReturn = true;
            this.txtVallaFenUserName.BackColor = System.Drawing.SystemColors.Window;
            this.txtVallaFenUserName.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.txtVallaFenUserName, "txtVallaFenUserName");
            this.txtVallaFenUserName.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtVallaFenUserName.Name = "txtVallaFenUserName";
            // 
            // txtVallaFenPassword
            // 
            this.txtVallaFenPassword.AcceptsReturn = true;
            this.txtVallaFenPassword.BackColor = System.Drawing.SystemColors.Window;
            this.txtVallaFenPassword.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.txtVallaFenPassword, "txtVallaFenPassword");
            this.txtVallaFenPassword.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtVallaFenPassword.Name = "txtVallaFenPassword";
            // 
            // lblDepartment
            // 
            this.lblDepartment.BackColor = System.Drawing.Color.Transparent;
            this.lblDepartment.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.lblDepartment, "lblDepartment");
            this.lblDepartment.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDepartment.Name = "lblDepartment";
            // 
            // lblIPAdress
            // 
            resources.ApplyResources(this.lblIPAdress, "lblIPAdress");
            this.lblIPAdress.BackColor = System.Drawing.Color.Transparent;
            this.lblIPAdress.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblIPAdress.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblIPAdress.Name = "lblIPAdress";
            // 
            // frmVallaFenServer
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmVallaFenServer";
            this.ShowInTaskbar = false;
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
