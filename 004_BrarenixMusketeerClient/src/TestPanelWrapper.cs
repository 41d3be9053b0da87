/*
 * Serves the panel test and firmware screens. When a device event arrives while the wrapper is
 * Active, it sends panel settings replies to the open panel, firmware and panel search forms, and
 * then asks EventManager to remove it. The single instance creates its frmTestPanelPopup and
 * subscribes to DeviceEventReceived when Instance is first read. On a panel settings reply,
 * frmPanel in test mode gets a popup, frmPanelFirmware in TestMode 1 gets a verdict from
 * CheckFirmware, and frmFindPanels gets its grid filled by AddAC825. An upgrade-complete reply
 * moves frmPanelFirmware from TestMode 1 to 5. Every form is looked up by name in
 * frmMain.childForms, taking its first entry.
 */
using Brarenix.Musketeer.Client.PopUpForms;
using Brarenix.Musketeer.Server;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;
using Brarenix.Musketeer.Shared.SharedResources.Resources;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using eACType = Brarenix.Musketeer.Shared.ACEntities.eACType;

namespace Brarenix.Musketeer.Client
{
    public class TestPanelWrapper : PopupFormWrapper
    {
        private static TestPanelWrapper inst;
        public static TestPanelWrapper Instance { get { return inst ?? (inst = new TestPanelWrapper()); } }

        private TestPanelWrapper()
        {
            // The popup form is made once here and reused by the inherited PopupForm.
            frmPopupObj = new frmTestPanelPopup();
            MessageHandler.Instance.DeviceEventReceived += Handler;
        }

        public override void Dispose()
        {
            base.Dispose();
            MessageHandler.Instance.DeviceEventReceived -= Handler;
        }

        #region Methods
        public override void Handler(object sndr, EventArgs e)
        {
            base.Handler(sndr, e);
            if (!Active)
                return;

            try
            {
                // Only the two commands below are handled; any other command goes straight to the
                // removal request after the try.
                switch (((DeviceEventArgs)e).ACCommand)
                {
                    case AC215Commands.PanelIOSettings:
                        if (frmMain.childForms.ContainsKey("frmPanel"))
                        {
                            var frmPanel = (PopUpForms.frmPanel)frmMain.childForms["frmPanel"][0];
                            if (frmPanel.TestMode)
                            {
                                // Matches when either ID is 0 or the two IDs are equal: a form ID
                                // of 0 with panel ID 12 matches, while 5 with 12 does not. Test
                                // mode is cleared before the popup is shown.
                                if (!(frmPanel.baseEntityInfo.ID != 0 && ((DeviceEventArgs)e).EntityArr[0].ID != 0) || frmPanel.baseEntityInfo.ID == ((DeviceEventArgs)e).EntityArr[0].ID)
                                {
                                    frmPanel.TestMode = false;
                                    PopupForm(((DeviceEventArgs)e).EntityArr[0]);
                                }
                            }
                        }
                        if (frmMain.childForms.ContainsKey("frmPanelFirmware"))
                        {
                            var frmPF = (PopUpForms.frmPanelFirmware)frmMain.childForms["frmPanelFirmware"][0];
                            // Only a firmware form in TestMode 1 for this same panel ID reacts.
                            if (frmPF.TestMode == 1 && frmPF.baseEntityInfo.ID == ((DeviceEventArgs)e).EntityArr[0].ID)
                            {
                                var panel = (BasePanelInfo)((DeviceEventArgs)e).EntityArr[0];

                                // For AC215 and Axtrax400 panels, OldBoot is true when the
                                // bootloader text contains 04 anywhere, because the regex is an
                                // unanchored substring match.
                                if (panel.wACType == eACType.AC215 || panel.wACType == eACType.Axtrax400)
                                {
                                    var regexAC = new Regex("04");
                                    frmPF.OldBoot = regexAC.IsMatch(panel.tBootloader);
                                }
                                // The Responses value from CheckFirmware becomes the form's new
                                // TestMode. The AC825 extension check applies only when that group
                                // is visible and the AC825 option is checked.
                                frmPF.TestMode = CheckFirmware(panel, frmPF.Firmware, frmPF.grpAc825Extension.Visible && frmPF.optAC825.Checked);
                            }
                        }
                        if (frmMain.childForms.ContainsKey("frmFindPanels") && ((DeviceEventArgs)e).EntityArr[0] is Ac825PanelInfo)
                        {
                            var fin = (frmFindPanels)frmMain.childForms["frmFindPanels"][0];

                            // The search form's entity ID is compared with the network ID of the
                            // reporting AC825, not with the panel's own ID.
                            long pan = ((Ac825PanelInfo)((DeviceEventArgs)e).EntityArr[0]).IdNetwork;

                            if (fin.baseEntityInfo.ID == pan)
                            {
                                AddAC825(((DeviceEventArgs)e).EntityArr[0]);
                            }
                        }
                        break;
                    case AC215Commands.UpgradeFirmwareComplete:
                        if (frmMain.childForms.ContainsKey("frmPanelFirmware"))
                        {
                            var frmPF = (PopUpForms.frmPanelFirmware)frmMain.childForms["frmPanelFirmware"][0];
                            if (frmPF.TestMode == 1 && frmPF.baseEntityInfo.ID == ((DeviceEventArgs)e).EntityArr[0].ID)
                            {
                                // 5 is written straight into TestMode, the same field that
                                // otherwise holds CheckFirmware's Responses value.
                                frmPF.TestMode = 5;
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
            // Runs after every active event, whether or not a form matched or an error occurred,
            // so each one ends with a request to remove this wrapper by its type name.
            EventManager.Instance.RemoveWrapper(this.GetType().Name);

        }

        /// <summary>
        /// Returns a Responses value as an int. An AC825 without the extension option is Compatible
        /// at once, and a bootloader that fails validation gives NotCompatibleSoftware with a
        /// message. Otherwise the file name must start with the valid prefix for the panel's
        /// firmware family. If a compatible file is already contained in the panel's tFirmware, the
        /// user is asked: Yes keeps Compatible and No gives SamePanelAndFirmware.
        /// </summary>
        private static int CheckFirmware(BasePanelInfo pan, string firmware, bool AC825Extension = false)
        {
            if (pan is Ac825PanelInfo && !AC825Extension)
            {
                return (int)Responses.Compatible;
            }
            // A legacy PanelInfo bootloader passes if the legacy validation accepts it or it
            // equals the old AC215 bootloader string, and an AC825 bootloader needs the AC825
            // validation; panels of neither type skip this check.
            if ((pan is PanelInfo && !FWConfigurationSettings.BootloadersValidationACLegacy(pan.tBootloader) &&
                FWConfigurationSettings.BootloaderAC215OLD != pan.tBootloader) ||
               (pan is Ac825PanelInfo && !FWConfigurationSettings.BootloadersValidationAC825(pan.tBootloader)))
            {
                MessageBox.Show(Strings.strWrong_bootloader);
                return (int)Responses.NotCompatibleSoftware;
            }
            string firmwarevalidFile = FWConfigurationSettings.FirmwaresFileValidation(FirmwareFamily(pan.wACType)).
                                                        ToLower(CultureInfo.InstalledUICulture);

            // Both sides are lowered with the installed UI culture and then compared ignoring
            // case, so upper and lower case in the file name make no difference.
            int response = firmware.ToLower(CultureInfo.InstalledUICulture).
                            StartsWith(firmwarevalidFile, StringComparison.CurrentCultureIgnoreCase) ?
                            (int)Responses.Compatible : (int)Responses.NotCompatibleSoftware;
                 
            if (response != (int)Responses.Compatible)
            {
                // The message names the panel type using the text of the xmleACType enum entry.
                MessageBox.Show(Strings.strHEX_file_selected_is_not_compatible_with_hardware + "\n" +
                        Strings.strPanel_type_is + " " +
                        MainGuiHelper.xmlEnumGetValueStringByIndex("xmleACType", (int)pan.wACType) + ".");
            }
            else if (!string.IsNullOrEmpty(pan.tFirmware) && pan.tFirmware.Contains(firmware))
            {
                //Same Firmware
                response = MessageBox.Show(
                    Strings.strThe_Firmware_is_compatible_with_software + ". " +
                    Strings.strAre_you_sure_you_want_to_update_firmware_of_the_panel + " " + pan.tDesc + "?",
                     Program.CompanySolution.tSoftwareName, MessageBoxButtons.YesNo) == DialogResult.Yes ?
                      (int)Responses.Compatible : (int)Responses.SamePanelAndFirmware;
            }
            return response;
        }

        /// <summary>
        /// The controller model whose firmware files a panel type takes (the firmware check names
        /// the models by their catalogue names).
        /// </summary>
        private static Server.eACType FirmwareFamily(eACType type)
        {
            // Types not listed fall to ACLegacySC200; for example, AC225 is not listed (unlike
            // AC225B), so it maps there.
            switch (type)
            {
                case eACType.AC215: case eACType.AC215_SPV: case eACType.AC215_PRO: case eACType.AC215IP:
                    return Server.eACType.ACLegacySC100;
                case eACType.AC425: case eACType.AC425_MDIO84: case eACType.AC425_MDD04:
                    return Server.eACType.ACLegacySC400;
                case eACType.AC215B: case eACType.AC225B: case eACType.AC225B_MDIO84: case eACType.AC225B_MDD02:
                case eACType.AC425B: case eACType.AC425B_MDIO84: case eACType.AC425B_MDD04:
                case eACType.AC25B: case eACType.AC325B: case eACType.AC5B: case eACType.AC165B:
                    return Server.eACType.AC215bSC100;
                case eACType.AC825: case eACType.AC825_ETH:
                    return Server.eACType.AC825;
                case eACType.AC825_D805: case eACType.AC825_R805: case eACType.AC825_S805: case eACType.AC825_P805:
                case eACType.Ext825_D805: case eACType.Ext825_R805: case eACType.Ext825_S805: case eACType.Ext825_P805:
                    return Server.eACType.AC805;
                default:
                    return Server.eACType.ACLegacySC200;
            }
        }

        /// <summary>
        /// Fills frmFindPanels' grid from an AC825 reply, and when called from another thread it
        /// re-runs itself on the grid's thread through Invoke. Existing rows line up by index with
        /// fin.existingPanels. Each known extension found in the reply updates its row and is
        /// removed from the lookup, and whatever remains is appended as new rows.
        /// </summary>
        private static void AddAC825(BaseEntityInfo baseEntityInfo)
        {
            if (frmMain.childForms.ContainsKey("frmFindPanels"))
            {
                var fin = (frmFindPanels)frmMain.childForms["frmFindPanels"][0];

                if (fin.grdFoundPanels.InvokeRequired)
                {
                    fin.grdFoundPanels.Invoke(new BaseEntityInfoDelegate(AddAC825), baseEntityInfo);
                }
                else
                {
                    try
                    {
                        var A825 = (Ac825PanelInfo)baseEntityInfo;
                        // Lookup from hardware ID to the extensions this AC825 reports; matched
                        // entries are removed so that only unmatched ones are left for the new-row
                        // loop.
                        var panlist = Ac825PanelInfo.AC825ExtensionHardID(A825);

                        // Assumes row i of grdFoundPanels shows existingPanels[i], so the grid
                        // must hold at least as many rows as that array.
                        for (int i = 0; i < fin.existingPanels.Length; i++)
                        {
                            var row = fin.grdFoundPanels.Rows[i];
                            PanelExt825Info ext = null;
                            panlist.TryGetValue(fin.existingPanels[i].IdHardware, out ext);
                            if (ext != null)
                            {
                                row.Tag = panlist[fin.existingPanels[i].IdHardware];
                                row.Cells["colPanel"].Value = fin.ACType((int)ext.wACType);
                                // An extension whose reported type differs from the stored one
                                // shows the wrong-configuration text instead of connected.
                                row.Cells["colNetwork"].Value = ext.wACType == fin.existingPanels[i].wACType ?
                                    Strings.strConnected : Strings.strWrongConfiguration;
                                row.Cells["colFirmware"].Value = ext.tFirmware;
                                row.Cells["colImage"].Value = fin.PanelImage(ext);
                                panlist.Remove(fin.existingPanels[i].IdHardware);//remove the existing one
                            }
                            else if (fin.existingPanels[i].IdHardware == Ac825PanelInfo.IdHardware825)
                            {
                                // The main AC825 board is matched by the fixed IdHardware825 and
                                // shown with the reply's own type and firmware.
                                row.Tag = Ac825PanelInfo.IdHardware825;
                                row.Cells["colPanel"].Value = fin.ACType((int)A825.wACType);
                                row.Cells["colNetwork"].Value = Strings.strConnected;
                                row.Cells["colFirmware"].Value = A825.tFirmware;
                                row.Cells["colImage"].Value = fin.PanelImage(fin.existingPanels[i]);
                            }
                            else
                            {
                                // A stored panel that is missing from the reply keeps its row,
                                // with only the network cell changed.
                                row.Cells["colNetwork"].Value = Strings.strNotResponding;
                            }


                        }

                        /*new and modified ones, find's the modified and sets currect info*/
                        foreach (var v in panlist.Values)
                        {
                            // The reader-per-door column is shown as soon as any unmatched
                            // extension is an AC225.
                            if(v.wACType == eACType.AC225)
                            {
                                fin.grdFoundPanels.Columns["clnReaderPerDoor"].Visible = true;
                                break;
                            }
                        }
                        foreach (var v in panlist.Values)
                        {
                            
                            // Each unmatched extension becomes a new, unchecked row.
                            fin.grdFoundPanels.Rows.Add();
                            var row = fin.grdFoundPanels.Rows[fin.grdFoundPanels.Rows.Count - 1];
                            row.Tag = v;
                            row.Cells["colCheck"].Value = false;
                            // A blank description is built from the network ID, a backslash, the
                            // panel label and the hardware ID; for example, network 3 and hardware
                            // 2 give 3\ followed by the label and 2.
                            if (string.IsNullOrEmpty(v.tDesc))
                                v.tDesc = v.IdNetwork + "\\" + Strings.strPanel + " " + v.IdHardware;
                            // New extensions are enabled only when the AC825 reported bVersionOK.
                            v.bEnabled = A825.bVersionOK;
                            row.Cells["colDescription"].Value = v.tDesc;
                            row.Cells["colPanel"].Value = fin.ACType((int)v.wACType);
                            row.Cells["colNetwork"].Value = Strings.strNew;
                            row.Cells["colFirmware"].Value = v.tFirmware;
                            row.Cells["colImage"].Value = fin.PanelImage(v);
                            // For an AC225 the combo is set to 1 for a double panel and 0
                            // otherwise; for other types the cell is made read-only.
                            if (v.wACType == eACType.AC225)
                            {
                                ((DataGridViewComboBoxCell)row.Cells["clnReaderPerDoor"]).Value = v.bDoublePanel ? 1 : 0;
                            }
                            else
                            {
                                row.Cells["clnReaderPerDoor"].ReadOnly = true;
                            }
                        }

                    }
                    catch { }
                    finally
                    {
                        // Runs even when the empty catch above has discarded an exception from the
                        // fill.
                        fin.grdFoundPanels.Tag = "s";//search ended
                        EventManager.Instance.RemoveWrapper("TestPanelWrapper");//Test ended
                    }
                }
            }
        }
        #endregion

    }
}
