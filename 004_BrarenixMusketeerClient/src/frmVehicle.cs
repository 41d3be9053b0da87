/*
 * Edits one vehicle in a dialog built on frmBaseForm. FillCombos loads the type, maker, color and
 * access-group lists, and EntityToControls looks the entity's stored values up in those lists, so
 * the lists must be filled first. OK and New both run ReadVehicle, which validates the fields and
 * copies them into baseEntityInfo before the base class handling goes on. Picking a maker refills
 * the model list through ManufactorBrandModule. The owner button either attaches an employee
 * chosen in frmOwnerUser or clears the owner, with UserId 0 meaning none.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.CommonHelpers;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
    public sealed class frmVehicle : frmBaseForm
    {

        /// <summary>
        /// Source of the maker list and of each maker's models; it is queried again on every maker
        /// change.
        /// </summary>
        private readonly ManufactorBrandModule manufactorModule;
        /// <summary>
        /// Owner picker from the last owner selection, read only right after ShowDialog returns.
        /// </summary>
        private frmOwnerUser _frm;
        public Label lblYear;
        public TextBox txtYear;
        public ComboBox cbmColor;
        public Label lblColor;
        public ComboBox cmbVehiclType;
        public Label lblVehiclePlate;
        public Label lblDepartment;
        public TextBox txtVehiclePlate;
        public ComboBox cmbModel;
        public Label lblModel;
        public ComboBox cmbManufacture;
        private Label lblManufacture;
        private Label lblAccessGroup;
        public ComboBox cmbAccessGroup;
        public TextBox txtUser;
        public Label lblUser;
        public Button btnSelectOwner;
        public Label label1;
        /// <summary>
        /// Employee list for the owner picker; while it is null, btnSelectOwner_Click asks the
        /// server for the list.
        /// </summary>
        private EmployeeInfo[] _employeeInfos=null;
        private IContainer components = null;

        public frmVehicle(BaseEntityInfo[][] baseEntityInfoss, BaseEntityInfo[] baseEntityInfos,
            frmBaseGrid frmGrid, object rowTag, bool isUpdateOperation)
            : base(baseEntityInfoss, baseEntityInfos, frmGrid, rowTag, isUpdateOperation)
        {
            InitializeComponent();
            manufactorModule = new ManufactorBrandModule();
            // Vehicles need the Users right, as their grid and the vehicle types' window do.
            if (Program.curOperator.Users != eOperatorAuthorized.Full)
            {
                btnOk.Enabled = false;
                btnNew.Enabled = false;
            }
        }

        /// <summary>
        /// Fields are copied to the entity in ReadVehicle, for OK and New, instead.
        /// </summary>
        protected override  void ControlsToEntity() { }

        /// <summary>
        /// Runs both checks and shows a message for each one that fails, so an empty plate with a
        /// bad year gives two messages. Returns true only when the plate has at least one character
        /// and VehicleInfo.ValidateManufactorYear accepts the year text.
        /// </summary>
        private bool Validate()
        {
            var isYearCorrect = VehicleInfo.ValidateManufactorYear(txtYear.Text);
            var isValidated = txtVehiclePlate.Text.Length > 0;
          
            var plateContainsNoChar = Strings.strPlateContainsNoCharacter;
            var wrongVehicleYear = Strings.strWrongVehicleYear + "\r\n" + Strings.strShouldBeNumberBetween1940AndThisYear;
      

            if (!isYearCorrect)
                MessageBox.Show(wrongVehicleYear);

            if (!isValidated)
                MessageBox.Show(plateContainsNoChar);

            return (isValidated & isYearCorrect);
        }


        /// <summary>
        /// When ReadVehicle returns false, base.OkClick is not called, so none of the base OK
        /// handling happens.
        /// </summary>
        protected override void OkClick()
        {
            if (ReadVehicle())
                base.OkClick();
        }

        /// <summary>
        /// Reads the fields into the vehicle after Validate and, for a new one, the plate check:
        /// false when a check or a list left unchosen keeps it from being saved.
        /// </summary>
        private bool ReadVehicle()
        {
            try
            {
                if (!Validate())
                    return false;
                Cursor = Cursors.WaitCursor;
                var vehicle = (VehicleInfo)baseEntityInfo;
                // baseEntityInfoss[0] holds the vehicle types, the same array that FillCombos
                // binds to cmbVehiclType.
                var typesList = baseEntityInfoss[0].Cast<VehicleTypeInfo>().ToArray();
                // This query is deferred and runs at First() below, which throws when no type
                // description matches the chosen item; the catch then logs it and returns false.
                // Matching is by description, so two types sharing one tDesc give the first one's
                // ID.
                var selectedVehicleType = from typeName in typesList 
                                          where typeName.tDesc == (cmbVehiclType.SelectedItem as CompositeString).StringValue 
                                          select typeName.ID;
                vehicle.tDesc = cmbVehiclType.Text;
                // A cast item is null when its list has no selection, and reading StringValue then
                // throws, after earlier fields of the entity may already have been overwritten.
                vehicle.VehicleColorInfo = ((CompositeString) cbmColor.SelectedItem).StringValue;
                vehicle.VehicleMakerInfo = ((CompositeString) cmbManufacture.SelectedItem).StringValue;
                vehicle.VehicleModelInfo = ((CompositeString) cmbModel.SelectedItem).StringValue;
                vehicle.VehiclePlateInfo = txtVehiclePlate.Text;
                vehicle.VehicleTypeId = selectedVehicleType.First();
                var vehicleAccessGroup = ((CompositeString)cmbAccessGroup.SelectedItem);
                vehicle.AccessGroup = vehicleAccessGroup.Index;
                vehicle.tAcceesGroupDescription = vehicleAccessGroup.StringValue;

                int year;
                // Validate has already accepted the text; if it still fails to parse, year stays
                // 0.
                int.TryParse(txtYear.Text, out year);
                vehicle.Year = year;

                if (!isUpdateOperation)
                {
                    // The duplicate check runs only for new vehicles and compares plates as exact,
                    // case-sensitive strings against baseEntityInfos, so "12-AB" and "12-ab" count
                    // as different plates.
                    if ((from p in baseEntityInfos.Cast<VehicleInfo>() where p.VehiclePlateInfo == vehicle.VehiclePlateInfo select p.VehiclePlateInfo).Count() >= 1)
                    {
                        MessageBox.Show(Strings.strVehiclePlateShouldBeDifferentFromExistingVehiclePlates);
                        return false;
                    }
                }

                baseEntityInfo = vehicle;
                // Reached only when every field was read: a list left unchosen throws above, is
                // logged and keeps the vehicle unsaved, as failed validation or a duplicate plate does.
                return true;
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true);
                return false;
            }
            finally
            {
                // Restores the cursor on every exit, including the early returns and a logged
                // error.
                Cursor = Cursors.Default;
            }
        }

        protected override void  NewClick(EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                // The type index is read before ReadVehicle and written back after base.NewClick
                // onto whichever item is then selected.
                var vehicleType=((CompositeString)cmbVehiclType.SelectedItem).Index;
                // New saves what OK would save, with the same checks.
                if (!ReadVehicle())
                    return;
                base.NewClick(e);
                ((CompositeString)cmbVehiclType.SelectedItem).Index = vehicleType;
                // The entity present after base.NewClick takes the description of the type still
                // shown in cmbVehiclType.
                baseEntityInfo.tDesc = cmbVehiclType.Text;
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        protected override void FillCombos()
        {
            try
            {
            
                // Every public static property declared on Color is a named color such as Red, and
                // their names fill the color list.
                var colorNames = typeof(Color).GetProperties
                    (System.Reflection.BindingFlags.DeclaredOnly  | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public)
                    .Select(c => ((Color) c.GetValue(null, null)).Name).ToList();

                // Transparent is among those properties and is not offered as a vehicle color.
                colorNames.Remove("Transparent");

            

                var manufactors = manufactorModule.GetManufactors().ToArray();
                var vehicleAccessGroup = frmServerRequest.VehicleAccessGroup_GetVehicleAccessGroup();
                
          

                // cmbModel is not filled here; it is filled when a maker is selected.
                MainGuiHelper.CompositeStringsToCombo(cmbVehiclType, MainHelper.BindToEntity(baseEntityInfoss[0], "tDesc", "ID"), null);
                MainGuiHelper.CompositeStringsToCombo(cmbManufacture, MainHelper.BindToStringArray(manufactors), null);
                MainGuiHelper.CompositeStringsToCombo(cbmColor, MainHelper.BindToStringArray(colorNames.ToArray()), null);

                MainGuiHelper.CompositeStringsToCombo(cmbAccessGroup, MainHelper.BindToEntity(vehicleAccessGroup, "tDesc", "ID"), null);
                if (!isUpdateOperation)
                {
                    // A new vehicle takes the grid's SelectedIndex as its position in this type
                    // list and cannot change it.
                    cmbVehiclType.SelectedIndex = ((frmVehiclesGrid)frmGrid).SelectedIndex;
                    cmbVehiclType.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                // A failure leaves the lists filled only up to the step that threw.
                RILCommonDebug.ErrorLog(ex, true);
            }
        }


        protected override void EntityToControls()
        {
            var info = (VehicleInfo)baseEntityInfo;
            
            
            txtVehiclePlate.Text = info.VehiclePlateInfo;
            // With the invariant culture the year stays plain digits, for example 2015.
            txtYear.Text = info.Year.ToString(CultureInfo.InvariantCulture);
            // When UserId is 0 there is no owner, and the button offers to select one; otherwise
            // it offers to delete the current owner.
            btnSelectOwner.Text = ((VehicleInfo) baseEntityInfo).UserId == 0 ? Strings.strSelectOwner : Strings.strDeleteOwner;
           
            txtUser.Text = ((VehicleInfo) baseEntityInfo).UserId == 0 ? "" : ((VehicleInfo) baseEntityInfo).tUserFullName;
            
            // With an empty model, no selection is restored and every list stays as FillCombos
            // left it.
            if(info.VehicleModelInfo != "")
            {
                // Each First() throws when the stored value is missing from its list, for example
                // a color name that is not offered, and the exception leaves this method.
                var vehicleColor = cbmColor.Items.Cast<CompositeString>().Where(p => p.StringValue == info.VehicleColorInfo).First();
                var indexOfcbmColor = cbmColor.Items.IndexOf(vehicleColor);
                cbmColor.SelectedIndex = indexOfcbmColor;

                vehicleColor = cmbManufacture.Items.Cast<CompositeString>().Where(p => p.StringValue == info.VehicleMakerInfo).First();
                indexOfcbmColor = cmbManufacture.Items.IndexOf(vehicleColor);

                // Selecting the maker fires cmbManufacture_SelectedIndexChanged, which refills
                // cmbModel, so the model can be found only after this step.
                cmbManufacture.SelectedIndex = indexOfcbmColor;

                vehicleColor = cmbModel.Items.Cast<CompositeString>().Where(p => p.StringValue == info.VehicleModelInfo).First();
                indexOfcbmColor = cmbModel.Items.IndexOf(vehicleColor);
                cmbModel.SelectedIndex = indexOfcbmColor;

                // Access group and type are matched on Index, the value ReadVehicle stores, not on
                // their text.
                vehicleColor = cmbAccessGroup.Items.Cast<CompositeString>().Where(p => p.Index == (info.AccessGroup)).First();
                indexOfcbmColor = cmbAccessGroup.Items.IndexOf(vehicleColor);
                cmbAccessGroup.SelectedIndex = indexOfcbmColor;

                vehicleColor = cmbVehiclType.Items.Cast<CompositeString>().Where(p => p.Index == (info.VehicleTypeId)).First();
                indexOfcbmColor = cmbVehiclType.Items.IndexOf(vehicleColor);
             

                cmbVehiclType.SelectedIndex = indexOfcbmColor;
            }
        }

        /// <summary>
        /// Replaces the model list with the chosen maker's models. Clearing the list drops any
        /// model selection, so a model must be picked again after each maker change.
        /// </summary>
        private void cmbManufacture_SelectedIndexChanged(object sender, EventArgs e)
        {
            string manufactor = ((CompositeString) (((ComboBox) sender).SelectedItem)).StringValue;
            cmbModel.Items.Clear();
            MainGuiHelper.CompositeStringsToCombo(cmbModel, MainHelper.BindToStringArray(manufactorModule.GetModels(manufactor).ToArray()),
                null);
        }

        private void btnSelectOwner_Click(object sender, EventArgs e)
        {
            try
            {
                // With no owner yet, the click picks one; otherwise it removes the current owner.
                if (((VehicleInfo) baseEntityInfo).UserId == 0)
                {
                    var userList = this._employeeInfos ?? frmServerRequest.Employees_GetEmployees();
                    if(userList == null || userList.Length == 0)
                    {
                         MessageBox.Show(Strings.strNo_user_found);
                         return;
                    }
                    _frm = new frmOwnerUser(userList);

                    _frm.ShowDialog(this);
                    // When OwnerUser is null, the owner is left unchanged.
                    if (_frm.OwnerUser != null)
                    {
                        ((VehicleInfo) baseEntityInfo).UserId = _frm.OwnerUser.ID;
                        txtUser.Text = _frm.OwnerUser.tDesc;
                        ((VehicleInfo) baseEntityInfo).tUserFullName = _frm.OwnerUser.tDesc;
                    }
                }
                else
                {
                    ((VehicleInfo) baseEntityInfo).UserId = 0;
                    txtUser.Text = "";
                    ((VehicleInfo) baseEntityInfo).tUserFullName = "";
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true);
            }
            finally
            {
                // Runs on every path, including the empty-list return and a logged error, so the
                // caption always matches UserId.
                btnSelectOwner.Text = ((VehicleInfo)baseEntityInfo).UserId == 0 ? Strings.strSelectOwner : Strings.strDeleteOwner;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls, with ApplyResources supplying text, size and position.
        /// The two event hookups here tie the maker list to the model list and the owner button to
        /// its handler.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmVehicle));
            this.cmbVehiclType = new System.Windows.Forms.ComboBox();
            this.lblVehiclePlate = new System.Windows.Forms.Label();
            this.lblDepartment = new System.Windows.Forms.Label();
            this.txtVehiclePlate = new System.Windows.Forms.TextBox();
            this.cbmColor = new System.Windows.Forms.ComboBox();
            this.lblColor = new System.Windows.Forms.Label();
            this.lblYear = new System.Windows.Forms.Label();
            this.txtYear = new System.Windows.Forms.TextBox();
            this.cmbModel = new System.Windows.Forms.ComboBox();
            this.lblModel = new System.Windows.Forms.Label();
            this.lblManufacture = new System.Windows.Forms.Label();
            this.cmbManufacture = new System.Windows.Forms.ComboBox();
            this.lblAccessGroup = new System.Windows.Forms.Label();
            this.cmbAccessGroup = new System.Windows.Forms.ComboBox();
            this.lblUser = new System.Windows.Forms.Label();
            this.txtUser = new System.Windows.Forms.TextBox();
            this.btnSelectOwner = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            pnlMain.SuspendLayout();
            pnlButtons.SuspendLayout();
            SuspendLayout();
            // 
            // pnlMain
            // 
            pnlMain.Controls.Add(btnSelectOwner);
            pnlMain.Controls.Add(txtUser);
            pnlMain.Controls.Add(lblUser);
            pnlMain.Controls.Add(cmbAccessGroup);
            pnlMain.Controls.Add(label1);
            pnlMain.Controls.Add(lblDepartment);
            pnlMain.Controls.Add(txtVehiclePlate);
            pnlMain.Controls.Add(lblAccessGroup);
            pnlMain.Controls.Add(lblManufacture);
            pnlMain.Controls.Add(cmbVehiclType);
            pnlMain.Controls.Add(lblVehiclePlate);
            pnlMain.Controls.Add(cbmColor);
            pnlMain.Controls.Add(lblModel);
            pnlMain.Controls.Add(txtYear);
            pnlMain.Controls.Add(cmbManufacture);
            pnlMain.Controls.Add(lblColor);
            pnlMain.Controls.Add(cmbModel);
            pnlMain.Controls.Add(lblYear);
            resources.ApplyResources(pnlMain, "pnlMain");
            // 
            // pnlButtons
            // 
            resources.ApplyResources(pnlButtons, "pnlButtons");
            // 
            // btnCancel
            // 
            resources.ApplyResources(btnCancel, "btnCancel");
            // 
            // btnOk
            // 
            resources.ApplyResources(btnOk, "btnOk");
            // 
            // btnNew
            // 
            resources.ApplyResources(btnNew, "btnNew");
            // 
            // cmbVehiclType
            // 
            cmbVehiclType.BackColor = System.Drawing.SystemColors.Window;
            cmbVehiclType.Cursor = System.Windows.Forms.Cursors.Default;
            cmbVehiclType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(cmbVehiclType, "cmbVehiclType");
            cmbVehiclType.ForeColor = System.Drawing.SystemColors.WindowText;
            cmbVehiclType.Name = "cmbVehiclType";
            // 
            // lblVehiclePlate
            // 
            lblVehiclePlate.BackColor = System.Drawing.Color.Transparent;
            lblVehiclePlate.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(lblVehiclePlate, "lblVehiclePlate");
            lblVehiclePlate.ForeColor = System.Drawing.SystemColors.ControlText;
            lblVehiclePlate.Name = "lblVehiclePlate";
            // 
            // lblDepartment
            // 
            lblDepartment.BackColor = System.Drawing.Color.Transparent;
            lblDepartment.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(lblDepartment, "lblDepartment");
            lblDepartment.ForeColor = System.Drawing.SystemColors.ControlText;
            lblDepartment.Name = "lblDepartment";
            // 
            // txtVehiclePlate
            // 
            txtVehiclePlate.AcceptsReturn = true;
            txtVehiclePlate.BackColor = System.Drawing.SystemColors.Window;
            txtVehiclePlate.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(txtVehiclePlate, "txtVehiclePlate");
            txtVehiclePlate.ForeColor = System.Drawing.SystemColors.WindowText;
            txtVehiclePlate.Name = "txtVehiclePlate";
            // 
            // cbmColor
            // 
            cbmColor.BackColor = System.Drawing.SystemColors.Window;
            cbmColor.Cursor = System.Windows.Forms.Cursors.Default;
            cbmColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(cbmColor, "cbmColor");
            cbmColor.ForeColor = System.Drawing.SystemColors.WindowText;
            cbmColor.Name = "cbmColor";
            // 
            // lblColor
            // 
            lblColor.BackColor = System.Drawing.Color.Transparent;
            lblColor.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(lblColor, "lblColor");
            lblColor.ForeColor = System.Drawing.SystemColors.ControlText;
            lblColor.Name = "lblColor";
            // 
            // lblYear
            // 
            lblYear.BackColor = System.Drawing.Color.Transparent;
            lblYear.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(lblYear, "lblYear");
            lblYear.ForeColor = System.Drawing.SystemColors.ControlText;
            lblYear.Name = "lblYear";
            // 
            // txtYear
            // 
            txtYear.AcceptsReturn = true;
            txtYear.BackColor = System.Drawing.SystemColors.Window;
            txtYear.Cursor = System.Windows.Forms.Cursors.IBeam;
            txtYear.ForeColor = System.Drawing.SystemColors.WindowText;
            resources.ApplyResources(txtYear, "txtYear");
            txtYear.Name = "txtYear";
            // 
            // cmbModel
            // 
            cmbModel.BackColor = System.Drawing.SystemColors.Window;
            cmbModel.Cursor = System.Windows.Forms.Cursors.Default;
            cmbModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(cmbModel, "cmbModel");
            cmbModel.ForeColor = System.Drawing.SystemColors.WindowText;
            cmbModel.Name = "cmbModel";
            // 
            // lblModel
            // 
            lblModel.BackColor = System.Drawing.Color.Transparent;
            lblModel.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(lblModel, "lblModel");
            lblModel.ForeColor = System.Drawing.SystemColors.ControlText;
            lblModel.Name = "lblModel";
            // 
            // lblManufacture
            // 
            resources.ApplyResources(lblManufacture, "lblManufacture");
            lblManufacture.Name = "lblManufacture";
            // 
            // cmbManufacture
            // 
            cmbManufacture.BackColor = System.Drawing.SystemColors.Window;
            cmbManufacture.Cursor = System.Windows.Forms.Cursors.Default;
            cmbManufacture.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(cmbManufacture, "cmbManufacture");
            cmbManufacture.ForeColor = System.Drawing.SystemColors.WindowText;
            cmbManufacture.Name = "cmbManufacture";
            cmbManufacture.SelectedIndexChanged += new System.EventHandler(cmbManufacture_SelectedIndexChanged);
            // 
            // lblAccessGroup
            // 
            resources.ApplyResources(lblAccessGroup, "lblAccessGroup");
            lblAccessGroup.Name = "lblAccessGroup";
            // 
            // cmbAccessGroup
            // 
            cmbAccessGroup.BackColor = System.Drawing.SystemColors.Window;
            cmbAccessGroup.Cursor = System.Windows.Forms.Cursors.Default;
            cmbAccessGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(cmbAccessGroup, "cmbAccessGroup");
            cmbAccessGroup.ForeColor = System.Drawing.SystemColors.WindowText;
            cmbAccessGroup.Name = "cmbAccessGroup";
            // 
            // lblUser
            // 
            lblUser.BackColor = System.Drawing.Color.Transparent;
            lblUser.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(lblUser, "lblUser");
            lblUser.ForeColor = System.Drawing.SystemColors.ControlText;
            lblUser.Name = "lblUser";
            // 
            // txtUser
            // 
            txtUser.AcceptsReturn = true;
            txtUser.BackColor = System.Drawing.SystemColors.Window;
            txtUser.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(txtUser, "txtUser");
            txtUser.ForeColor = System.Drawing.SystemColors.WindowText;
            txtUser.Name = "txtUser";
            // 
            // btnSelectOwner
            // 
            resources.ApplyResources(btnSelectOwner, "btnSelectOwner");
            btnSelectOwner.Name = "btnSelectOwner";
            btnSelectOwner.UseVisualStyleBackColor = true;
            btnSelectOwner.Click += new System.EventHandler(btnSelectOwner_Click);
            // 
            // label1
            // 
            label1.BackColor = System.Drawing.Color.Transparent;
            label1.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(label1, "label1");
            label1.ForeColor = System.Drawing.SystemColors.ControlText;
            label1.Name = "label1";
            // 
            // frmVehicle
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            Name = "frmVehicle";
            ShowInTaskbar = false;
            pnlMain.ResumeLayout(false);
            pnlMain.PerformLayout();
            pnlButtons.ResumeLayout(false);
            ResumeLayout(false);

        }
    }
}
