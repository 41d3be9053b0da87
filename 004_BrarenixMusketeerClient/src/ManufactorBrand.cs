/*
 * Lets the user keep a two-level list of makers and their models. When the form loads it fills the
 * maker list from a ManufactorBrandModule, and choosing a maker reloads the model list for that
 * maker. Each add, edit or remove button first checks the relevant text boxes through
 * ManufactorBrandViewController and then calls the module. Only when the module returns true does
 * it mirror the change in the list boxes and selection boxes. The txtSelected boxes carry the
 * current selection into every edit and remove call, so a selection must be made before those
 * buttons act. Most handlers log exceptions rather than show them.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.RILShared;


namespace Brarenix.Musketeer.Client
{
    public sealed partial class ManufactorBrand : LocalizableForm
    {
        /// <summary>
        /// Created in Form_Load rather than in the constructor. If that creation throws, the field
        /// stays null, and every later button or maker-selection handler fails inside its try and
        /// the error is only logged.
        /// </summary>
        private ManufactorBrandModule vendors;
        public ManufactorBrand()
        {
            InitializeComponent();
        }

        #region Form Control Events

        private void Form_Load(object sender, EventArgs e)
        {
            try
            {
                vendors = new ManufactorBrandModule();
                // Each item in lsbMaker is the maker name string itself, and the later
                // Items.Remove calls rely on this to find an entry by its value.
                lsbMaker.Items.AddRange(vendors.GetManufactors().ToArray());
            }
            catch (Exception ex)
            {

                RILCommonDebug.ErrorLog(ex);
            }
        }

        #region Maker events

        private void btnAddMaker_Click(object sender, EventArgs e)
        {
            bool result = false;
            try
            {
                // A maker is added together with its first model, so both the new-maker and
                // new-model boxes must pass the check. Otherwise the user gets the message and
                // result stays false.
                if (ManufactorBrandViewController<Control>.CheckIfControllerTextEmpty(txtNewMaker, txtNewModel))
                {
                    result = vendors.AddManuafactor(txtNewMaker.Text, txtNewModel.Text);
                }
                else
                {
                    MessageBox.Show("Maker And Model Field Shouldn't Be Empty");
                }
                // The list gains the name only once the module reports success, so a rejected add
                // leaves the list unchanged.
                if (result)
                    lsbMaker.Items.Add(txtNewMaker.Text);
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);

            }
        }

        #endregion

        #region Model Events

        private void btnAddModel_Click(object sender, EventArgs e)
        {
            bool result = false;
            try
            {
                // The model is added under the maker in txtSelectedMaker. Unlike the maker add, a
                // failed check here shows no message.
                if (ManufactorBrandViewController<Control>.CheckIfControllerTextEmpty(txtSelectedMaker, txtNewModel))
                {
                    result = vendors.AddModel(txtSelectedMaker.Text, txtNewModel.Text);
                }
                if (result)
                    lsbModel.Items.Add(txtNewModel.Text);
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);

            }
        }

        #endregion


        private void btnEditMaker_Click(object sender, EventArgs e)
        {
            bool result = false;
            try
            {
                if (ManufactorBrandViewController<Control>.CheckIfControllerTextEmpty(txtSelectedMaker, txtNewMaker))
                {
                    result = vendors.EditManufactor(txtSelectedMaker.Text,
                                txtNewMaker.Text);
                }
                // The old entry is removed by value and the new name appended, so a renamed maker
                // moves to the end of the list. txtSelectedMaker is updated so the next edit,
                // remove or model action targets the new name.
                if (result)
                {
                    lsbMaker.Items.Remove(txtSelectedMaker.Text);
                    lsbMaker.Items.Add(txtNewMaker.Text);
                    txtSelectedMaker.Text = txtNewMaker.Text;
                }

            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);

            }
        }

        private void btnEditModel_Click(object sender, EventArgs e)
        {
            bool result = false;
            try
            {
                // All three boxes are required: the maker identifies the parent, the selected
                // model is the one renamed, and txtNewModel holds its new name.
                if (ManufactorBrandViewController<Control>.CheckIfControllerTextEmpty(txtSelectedMaker, txtSelectedModel, txtNewModel))
                {
                    result = vendors.EditModel(txtSelectedMaker.Text, txtSelectedModel.Text,
                                txtNewModel.Text);
                }
                if (result)
                {
                    lsbModel.Items.Remove(txtSelectedModel.Text);
                    lsbModel.Items.Add(txtNewModel.Text);
                    txtSelectedModel.Text = txtNewModel.Text;
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);

            }
        }

        private void btnRemoveMaker_Click(object sender, EventArgs e)
        {
            bool result = false;
            try
            {
                if (ManufactorBrandViewController<Control>.CheckIfControllerTextEmpty(txtSelectedMaker))
                {
                    result = vendors.RemoveManufactor(txtSelectedMaker.Text);
                }
                if (result)
                {
                    // The model list and both selection boxes are cleared so that no later model
                    // action names the removed maker.
                    lsbModel.Items.Clear();
                    lsbMaker.Items.Remove(txtSelectedMaker.Text);
                    txtSelectedMaker.Text = string.Empty;
                    txtSelectedModel.Text = string.Empty;
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);

            }
        }

        private void btnRemoveModel_Click(object sender, EventArgs e)
        {
            bool result = false;
            try
            {
                if (ManufactorBrandViewController<Control>.CheckIfControllerTextEmpty(txtSelectedMaker, txtSelectedModel))
                {
                    result = vendors.RemoveModel(txtSelectedMaker.Text, txtSelectedModel.Text);
                }
                if (result)
                {
                    // Only the model entry and its selection box are cleared. The maker stays
                    // selected, so further models can be added or removed under it.
                    lsbModel.Items.Remove(txtSelectedModel.Text);
                    txtSelectedModel.Text = string.Empty;
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }
        #endregion

        #region Selected Items Changed


        private void lsbModel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItem is null when the selection is cleared, and assigning null sets the box
            // to an empty string.
            txtSelectedModel.Text = (String)((ListBox)sender).SelectedItem;
        }

        private void lsbMaker_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The model list is cleared before the new maker is read, so models of the
                // previous maker never linger, even if GetModels throws.
                lsbModel.Items.Clear();
                txtSelectedMaker.Text = (String)((ListBox)sender).SelectedItem;
                lsbModel.Items.AddRange(vendors.GetModels(txtSelectedMaker.Text).ToArray());

            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }
        #endregion

    }
}
