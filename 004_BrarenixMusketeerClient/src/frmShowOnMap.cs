/*
 * A dialog for one map item that lets the user choose which of its alarm, antipassback and status
 * indications are shown. For doors it also asks whether status comes by output or by door monitor.
 * OnLoad adds a checkbox, stacked downward, for each option that is not None. Only the status
 * checkbox controls whether the two door radio buttons are visible. OK writes the choices back
 * into smItemControl.Info as On or Off, and the door choice into ByMonitor; Cancel closes without
 * writing. In Hebrew the OK button is moved to the left of Cancel once the form is shown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using RILShared = Brarenix.Musketeer.Shared.RILShared;

namespace Brarenix.Musketeer.Client
{
    public sealed partial class frmShowOnMap : LocalizableForm
    {
        #region Fields

        /// <summary>
        /// Filled by OnLoad and read by btnOk_Click. It holds only the checkboxes actually created
        /// for this item.
        /// </summary>
        private readonly List<CheckBox> checkboxes = new List<CheckBox>();
        /// <summary>
        /// Holds either no entries or exactly two: by-output first and by-door-monitor second.
        /// btnOk_Click relies on that order.
        /// </summary>
        private readonly List<RadioButton> radiobuttons = new List<RadioButton>();
        private readonly SmItemControl smItemControl;

        #endregion

        #region Constructor

        public frmShowOnMap(SmItemControl smItemControl)
        {
            InitializeComponent();
            // The item's text is appended to the designed title.
            Text += smItemControl.Text;
            this.smItemControl = smItemControl;
        }

        #endregion

        #region Event Implementations

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            try
            {
                CheckBox checkbox;
                // h is the y position of the next row. Rows start at 10 and each added checkbox
                // moves h down 25, so with alarm, antipassback and status all offered they sit at
                // 10, 35 and 60.
                int h = 10;
                if (smItemControl.Info.Alarm != ShowOnMapStatus.None)
                {
                    // The box starts checked only for On; an Off option is shown unchecked.
                    checkbox = new CheckBox
                        {
                            Location = new Point(10, h),
                            Text = Shared.SharedResources.Resources.Strings.strAlarm,
                            Tag = Shared.SharedResources.Resources.Strings.strAlarm,
                            Checked = smItemControl.Info.Alarm == ShowOnMapStatus.On
                        };
                    checkboxes.Add(checkbox);
                    Controls.Add(checkbox);
                    h += 25;
                }
                if (smItemControl.Info.Antipassback != ShowOnMapStatus.None)
                {
                    checkbox = new CheckBox
                        {
                            Location = new Point(10, h),
                            Text = Shared.SharedResources.Resources.Strings.strAntipassback,
                            Tag = Shared.SharedResources.Resources.Strings.strAntipassback,
                            Checked = smItemControl.Info.Antipassback == ShowOnMapStatus.On
                        };
                    checkboxes.Add(checkbox);
                    Controls.Add(checkbox);
                    h += 25;
                }
                if (smItemControl.Info.Status != ShowOnMapStatus.None)
                {
                    checkbox = new CheckBox
                        {
                            Location = new Point(10, h),
                            Text = Shared.SharedResources.Resources.Strings.strStatus,
                            Tag = Shared.SharedResources.Resources.Strings.strStatus,
                            Checked = smItemControl.Info.Status == ShowOnMapStatus.On
                        };
                    // Only the status checkbox gets this handler, since the door radio buttons
                    // belong to it.
                    checkbox.CheckedChanged += checkBox_CheckedChanged;
                    checkboxes.Add(checkbox);
                    Controls.Add(checkbox);
                    h += 25;
                    // For doors, two radio buttons go on the row under status. They share the form
                    // as container, so they act as one group. They are visible only while status
                    // is checked.
                    if (smItemControl is SmItemDoor)
                    {
                        RadioButton radiobutton = new RadioButton
                            {
                                Location = new Point(30, h),
                                Text = Shared.SharedResources.Resources.Strings.strByOutput,
                                Tag = Shared.SharedResources.Resources.Strings.strByOutput,
                                AutoSize = true,
                                Checked = !smItemControl.Info.ByMonitor,
                                Visible = checkbox.Checked
                            };
                        radiobuttons.Add(radiobutton);
                        Controls.Add(radiobutton);
                        // The second button starts at half the form's width, since Width >> 1 is
                        // Width divided by 2.
                        radiobutton = new RadioButton
                            {
                                Location = new Point(Width >> 1, h),
                                Text = Shared.SharedResources.Resources.Strings.strByDoorMonitor,
                                Tag = Shared.SharedResources.Resources.Strings.strByDoorMonitor,
                                AutoSize = true,
                                Checked = smItemControl.Info.ByMonitor,
                                Visible = checkbox.Checked
                            };
                        radiobuttons.Add(radiobutton);
                        Controls.Add(radiobutton);
                    }
                }
            }
            catch (Exception ex)
            {
                RILShared.RILCommonDebug.ErrorLog(ex);
            }
        }

        private void checkBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                foreach (RadioButton radiobutton in radiobuttons)
                {
                    // Every radio button follows the sender's checked state. Only the status
                    // checkbox is wired to this handler, so the sender is always that checkbox.
                    radiobutton.Visible = ((CheckBox) sender).Checked;
                }
            }
            catch (Exception ex)
            {
                RILShared.RILCommonDebug.ErrorLog(ex);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Checkboxes are matched to options by their displayed Text, compared against the
                // same resource strings used to create them. Options that were never offered have
                // no checkbox, so they keep their None value.
                foreach (CheckBox checkbox in checkboxes)
                {
                    if (checkbox.Text == Shared.SharedResources.Resources.Strings.strAlarm)
                    {
                        smItemControl.Info.Alarm = checkbox.Checked
                                                       ? ShowOnMapStatus.On
                                                       : ShowOnMapStatus.Off;
                    }
                    else if (checkbox.Text == Shared.SharedResources.Resources.Strings.strAntipassback)
                    {
                        smItemControl.Info.Antipassback = checkbox.Checked
                                                              ? ShowOnMapStatus.On
                                                              : ShowOnMapStatus.Off;
                    }
                    else if (checkbox.Text == Shared.SharedResources.Resources.Strings.strStatus)
                    {
                        smItemControl.Info.Status = checkbox.Checked
                                                        ? ShowOnMapStatus.On
                                                        : ShowOnMapStatus.Off;
                    }
                }
                // More than one radio button exists only for doors. Index 1 is the by-door-monitor
                // button, so ByMonitor is true when that button is selected.
                if (radiobuttons.Count > 1)
                {
                    smItemControl.Info.ByMonitor = radiobuttons[1].Checked;
                }

                // Setting DialogResult lets a caller of ShowDialog tell OK from Cancel.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                RILShared.RILCommonDebug.ErrorLog(ex);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Info is not touched, so the item keeps its previous options.
                DialogResult = DialogResult.Cancel;
                Close();
            }
            catch (Exception ex)
            {
                RILShared.RILCommonDebug.ErrorLog(ex);
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            try
            {

                // For example, with Cancel at left 200 and OK 75 pixels wide, OK moves to 117.
                // That leaves an 8-pixel gap between the buttons, with OK aligned to Cancel's top.
                if (Program._eLanguage == eLanguage.Hebrew)
                {
                    btnOk.Left = btnCancel.Left - btnOk.Width - 8;
                    btnOk.Top = btnCancel.Top;
                }
            }
            catch (Exception ex)
            {
                RILShared.RILCommonDebug.ErrorLog(ex);
            }
        }

        #endregion
    }
}
