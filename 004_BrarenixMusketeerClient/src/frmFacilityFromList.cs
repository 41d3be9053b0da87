/*
 * Lets the user pick up to a given number of sites from a list of integer site numbers, and
 * returns the picks as strings. The constructor fills a SelectionList with one Facil item per
 * number. OK then copies the selected items' tDesc text into SiteArray and closes the form, while
 * Cancel closes without setting it. Operators without write rights on networks get a disabled OK
 * button, so they can look but not pick. Exceptions are written to the error log and not rethrown.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.SOLLERAShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
    public class frmFacilityFromList : LocalizableForm
    {
        public frmFacilityFromList(int count, System.Collections.Generic.List<int> site)
        {
            try
            {
                InitializeComponent();
                PopulateList(count, site);

                //Checking write permission
                if (Program.curOperator.Networks != eOperatorAuthorized.Write)
                    btnOK.Enabled = false;
            }
            catch (Exception ex)
            {
                SOLLERACommonDebug.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Set only by the OK handler, so it stays null after Cancel or after closing the window;
        /// callers must check for null and parse the strings back to numbers.
        /// </summary>
        public System.Collections.Generic.List<String> SiteArray { get; private set; }


        #region methods

        private void PopulateList(int count, System.Collections.Generic.IList<int> site)
        {
            try
            {
                // One Facil per site, its tDesc set to the number in invariant culture, so site 12
                // shows and comes back as "12" whatever the user's locale.
                Facil[] facil = new Facil[site.Count];
                for (int index = 0; index < site.Count; index++)
                {
                    facil[index] = new Facil() { tDesc = site[index].ToString(System.Globalization.CultureInfo.InvariantCulture) };
                }
                selectionList1.DisplayMember = "tDesc";
                selectionList1.InitialSelected = 1;
                // count caps how many entries the user may select, replacing the designer default
                // of 0.
                selectionList1.MaxSelected = count;
                selectionList1.FillAvailableList(facil.Cast<object>().ToArray());
            }
            catch (Exception ex)
            {
                SOLLERACommonDebug.ErrorLog(ex);
            }
        }

        #endregion  
        #region Events

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // The cast back to Facil holds as long as the list was filled only by
                // PopulateList.
                SiteArray = selectionList1.SelectedItems.Cast<Facil>().Select(f => f.tDesc).ToList();
                this.Close();
            }
            catch (Exception ex)
            {
                SOLLERACommonDebug.ErrorLog(ex);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                SOLLERACommonDebug.ErrorLog(ex);
            }
        }
        #endregion
        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Function name : InitializeComponent
        /// Description   : Private function that called automatically.
        /// Input         : None
        /// Returns       : None
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFacilityFromList));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.selectionList1 = new Brarenix.Musketeer.Client.SelectionList();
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
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // selectionList1
            // 
            resources.ApplyResources(this.selectionList1, "selectionList1");
            this.selectionList1.AvailableLabelText = "";
            this.selectionList1.DisplayMember = "tDesc";
            this.selectionList1.MaxSelected = 0;
            this.selectionList1.Name = "selectionList1";
            this.selectionList1.SelectedLabelText = "";
            this.selectionList1.Sorted = true;
            // 
            // frmFacilityFromList
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.selectionList1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmFacilityFromList";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }
        private Button btnOK;
        private Button btnCancel;
        private SelectionList selectionList1;
        #endregion
    }
    /// <summary>
    /// Empty subclass used only as the list item type; the tDesc it displays and returns comes from
    /// BaseEntityInfo.
    /// </summary>
    public class Facil : Brarenix.Musketeer.Shared.ACEntities.BaseEntityInfo
    {
        public Facil()
        {

        }
    }
}
