/*
 * Edits one link from an event of an HLX panel to a panel output, a panel sounder or a camera, for
 * the HLX panel that the owning grid holds. FillCombos loads the server's panels and cameras only
 * for the target kinds the caller enables, and fills the fixed lists. FillDestinations then
 * refills the destination and operation combos from the chosen target type (and, for outputs, the
 * chosen panel). EntityToControls and ControlsToEntity move the link to and from the controls. OK
 * and New go on only after ValidData accepts the choices.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.CommonHelpers;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
	/// <summary>
	/// Dialog for adding or editing one link from an event of the grid's HLX panel to an
	/// access-control target (an output or a sounder of a panel: the operation, its time and time
	/// zone) or to a camera (the popup the event opens and how that popup closes). The grid offers
	/// panel targets only when panels exist, camera targets only when cameras exist.
	/// </summary>
	public sealed class frmHLXACLink : frmBaseForm
	{
		private readonly AbstractHlxPanelInfo _hlxPanel;
		private readonly bool _hasPanelsAC;
		private readonly bool _hasCamera;
		private BasePanelInfo[] _panels = new BasePanelInfo[0];

		/// <summary>
		/// The camera targets (Vallafen and HikVision cameras); a camera combo item's index is its
		/// position here.
		/// </summary>
		private readonly List<BaseEntityInfo> _cameras = new List<BaseEntityInfo>();

		private IContainer components = null;
		private ComboBox cmbEvent;
		private TextBox txtEventDescription;
		private ComboBox cmbDestinationType;
		private ComboBox cmbPanel;
		private ComboBox cmbDestination;
		private ComboBox cmbOperation;
		private DateTimePicker dtTime;
		private ComboBox cmbTimeZone;
		private ComboBox cmbPopup;
		private ComboBox cmbCloseWindow;
		private DateTimePicker dtCameraTimeClose;
		private CheckBox chkEnabled;

		public frmHLXACLink(BaseEntityInfo[] baseEntityInfos, frmBaseGrid frmGrid, object rowTag, bool isUpdateOperation, bool hasPanelsAC, bool hasCamera)
			: base(baseEntityInfos, frmGrid, rowTag, isUpdateOperation)
		{
			InitializeComponent();
			// The grid's entity is cast to AbstractHlxPanelInfo, so the dialog can only be opened
			// from a grid that holds an HLX panel; its ID becomes each saved link's HLXPanelId.
			_hlxPanel = (AbstractHlxPanelInfo)frmGrid.baseEntityInfo;
			_hasPanelsAC = hasPanelsAC;
			_hasCamera = hasCamera;
			// Only operators with network write rights may save.
			if (Program.curOperator.Networks != eOperatorAuthorized.Write)
			{
				btnOk.Enabled = false;
				btnNew.Enabled = false;
			}
		}

		/// <summary>
		/// A new link while the grid holds none yet (no entity to take the type from).
		/// </summary>
		protected override BaseEntityInfo GetBaseEntityInfo()
		{
			return base.GetBaseEntityInfo() ?? new HLXACLinkInfo();
		}

		private HLXACLinkInfo Link
		{
			get { return (HLXACLinkInfo)baseEntityInfo; }
		}

		#region Prepare Controls

		protected override void FillCombos()
		{
			try
			{
				base.FillCombos();
				// Enum.GetValues yields one entry per name, so two names with the same value would
				// give two items; Distinct keeps one item per value.
				MainGuiHelper.CompositeStringsToCombo(cmbEvent, Enum.GetValues(typeof(eHlxEventType)).Cast<eHlxEventType>().Distinct()
					.Select(ev => new CompositeString(ev.ToString(), (int)ev)).ToList(), null);

				var types = new List<CompositeString>();
				if (_hasPanelsAC)
				{
					types.Add(new CompositeString(Strings.strOutputs, (int)eHLXACLinkDestinationType.Outputs));
					types.Add(new CompositeString(Strings.strSounders, (int)eHLXACLinkDestinationType.Sounders));
					// Panels are fetched only when panel targets are offered; otherwise _panels
					// stays empty, and the panel combo stays empty.
					_panels = frmServerRequest.Panels_GetPanels() ?? new BasePanelInfo[0];
					MainGuiHelper.CompositeStringsToCombo(cmbPanel, MainHelper.BindToEntity(_panels.Cast<BaseEntityInfo>().ToArray(), "tDesc", "ID"), null);
				}
				if (_hasCamera)
				{
					types.Add(new CompositeString(Strings.strCameras, (int)eHLXACLinkDestinationType.Cameras));
					// Vallafen cameras are added first and HikVision cameras after them, and the
					// camera items take their index from this order. Refilling would shift every
					// stored camera index.
					_cameras.AddRange(frmServerRequest.CameraViTraxs_GetCameraViTraxs() ?? new CameraVallaFenInfo[0]);
					_cameras.AddRange(frmServerRequest.HikVisionCameras_GetHikVisionCameras() ?? new HikVisionCameraInfo[0]);
				}
				MainGuiHelper.CompositeStringsToCombo(cmbDestinationType, types, null);

				MainGuiHelper.CompositeStringsToCombo(cmbTimeZone, MainHelper.BindToEntity(((frmHLXACLinksGrid)frmGrid).TimezoneInfosProperty, "tDesc", "ID"), null);
				MainGuiHelper.CompositeStringsToCombo(cmbPopup, MainHelper.BindToEnum("xmleCameraPopupOption"), null);
				MainGuiHelper.CompositeStringsToCombo(cmbCloseWindow, new List<CompositeString>
				{
					new CompositeString(Strings.strManual, (int)eCameraCloseWindow.Manualy),
					new CompositeString(Strings.strTimer, (int)eCameraCloseWindow.Timer)
				}, null);
			}
			catch (Exception ex)
			{
				RILCommonDebug.ErrorLog(ex, true);
			}
		}

		/// <summary>
		/// The destinations and operations of the chosen type: a panel's outputs with the output
		/// operations (Follow ... Timer idle, 0x1_), the sounders with the sounder operations
		/// (0x8_), or the cameras.
		/// </summary>
		private void FillDestinations()
		{
			List<CompositeString> destinations = new List<CompositeString>();
			List<CompositeString> operations = new List<CompositeString>();
			int type = Selected(cmbDestinationType);
			if (type == (int)eHLXACLinkDestinationType.Cameras)
			{
				for (int i = 0; i < _cameras.Count; i++)
					destinations.Add(new CompositeString(_cameras[i].tDesc, i));
			}
			else if (type >= 0)
			{
				// An operation belongs to a group by bits 4 to 7 of its value: for example, 0x13 &
				// 0xF0 gives 0x10, an output operation, and 0x81 gives 0x80, a sounder operation.
				int group = type == (int)eHLXACLinkDestinationType.Outputs ? 0x10 : 0x80;
				operations = Enum.GetValues(typeof(eOperationLink)).Cast<eOperationLink>().Distinct()
					.Where(op => ((int)op & 0xF0) == group)
					.Select(op => new CompositeString(Strings.GetByName("str" + op) ?? op.ToString(), (int)op)).ToList();
				if (type == (int)eHLXACLinkDestinationType.Sounders)
				{
					destinations = MainHelper.BindToEnum("xmleLinkSounder");
				}
				else if (Selected(cmbPanel) >= 0)
				{
					InOutInfo[] outputs = frmServerRequest.Output_GetOutputsByPanel(Selected(cmbPanel)) ?? new InOutInfo[0];
					destinations = MainHelper.BindToEntity(outputs.Cast<BaseEntityInfo>().ToArray(), "tDesc", "ID");
				}
			}
			MainGuiHelper.CompositeStringsToCombo(cmbDestination, destinations, null);
			MainGuiHelper.CompositeStringsToCombo(cmbOperation, operations, null);

			bool camera = type == (int)eHLXACLinkDestinationType.Cameras;
			cmbPanel.Enabled = !camera;
			cmbOperation.Enabled = !camera;
			dtTime.Enabled = !camera;
			cmbPopup.Enabled = camera;
			cmbCloseWindow.Enabled = camera;
			// With no destination type chosen, type is -1, so the panel, operation and time
			// controls stay enabled while both lists are empty.
			dtCameraTimeClose.Enabled = camera && Selected(cmbCloseWindow) == (int)eCameraCloseWindow.Timer;
		}

		/// <summary>
		/// The index of the combo's chosen item (its value); -1 when none is chosen.
		/// </summary>
		private static int Selected(ComboBox combo)
		{
			// An item that is not a CompositeObject counts as no choice, like an empty selection.
			// For camera items the Index is the camera's position in _cameras, not its ID.
			CompositeObject item = combo.SelectedItem as CompositeObject;
			return item != null ? item.Index : -1;
		}

		private static void Select(ComboBox combo, int value)
		{
			combo.SelectedIndex = MainHelper.GetComboIndexbyCompositeStringIndex(combo, value);
		}

		#endregion

		#region Entity and controls

		protected override void EntityToControls()
		{
			try
			{
				base.EntityToControls();
				Select(cmbEvent, (int)Link.eHlxEventTypeLink);
				txtEventDescription.Text = Link.tEventDesc;
				Select(cmbDestinationType, (int)Link.eHLXACLinkDestinType);
				// When the link's type is not among the offered ones, the first offered type is
				// chosen so that the destination lists are not left empty.
				if (cmbDestinationType.SelectedIndex < 0 && cmbDestinationType.Items.Count > 0)
					cmbDestinationType.SelectedIndex = 0;
				if (Link.eHLXACLinkDestinType == eHLXACLinkDestinationType.Cameras)
				{
					// The camera is matched on its ID and its type together, because a Vallafen
					// and a HikVision camera can share an ID. FindIndex gives -1 when neither
					// matches.
					int camera = _cameras.FindIndex(c => c.ID == Link.DestinationId && CameraType(c) == Link.eCameraType);
					FillDestinations();
					Select(cmbDestination, camera);
				}
				else
				{
					// The panel must be selected before FillDestinations runs, because the output
					// list is read from the server for the chosen panel. The destination and the
					// operation can only be selected once their lists have been refilled.
					Select(cmbPanel, Link.PanelId);
					FillDestinations();
					Select(cmbDestination, Link.DestinationId);
					Select(cmbOperation, Link.wOperation);
				}
				dtTime.Value = Link.dtTime;
				Select(cmbTimeZone, Link.IdTimeZone);
				Select(cmbPopup, (int)Link.eCameraPopupOption);
				Select(cmbCloseWindow, (int)Link.eCameraCloseWindow);
				dtCameraTimeClose.Value = Link.dtCameraTimeClose;
				chkEnabled.Checked = Link.bEnabled;
			}
			catch (Exception ex)
			{
				MessageBox.Show(Strings.strWrongConfiguration);
				RILCommonDebug.ErrorLog(ex, true);
			}
		}

		protected override void ControlsToEntity()
		{
			Link.HLXPanelId = _hlxPanel.ID;
			Link.eHlxEventTypeLink = (eHlxEventType)Selected(cmbEvent);
			Link.tEventDesc = txtEventDescription.Text.Trim();
			// The grid's only column is the description: it shows the event description.
			Link.tDesc = Link.tEventDesc;
			Link.eHLXACLinkDestinType = (eHLXACLinkDestinationType)Selected(cmbDestinationType);
			if (Link.eHLXACLinkDestinType == eHLXACLinkDestinationType.Cameras)
			{
				// The destination's value is the camera's position in _cameras, so it must be 0 or
				// more here, which ValidData checks before OK and New go on.
				BaseEntityInfo camera = _cameras[Selected(cmbDestination)];
				Link.eHLXLinkDestinType = eHLXLinkDestinationType.Cameras;
				Link.DestinationId = camera.ID;
				Link.eCameraType = CameraType(camera);
				Link.eCameraPopupOption = (eCameraPopupOption)Selected(cmbPopup);
				Link.eCameraCloseWindow = (eCameraCloseWindow)Selected(cmbCloseWindow);
				// Only the time of day is kept, on the fixed DEFAULT_DATE: a picker value of
				// 14:30:00 is stored as DEFAULT_DATE at 14:30:00.
				Link.dtCameraTimeClose = BaseEntityInfo.DEFAULT_DATE.Add(dtCameraTimeClose.Value.TimeOfDay);
			}
			else
			{
				// First throws when no panel in _panels has the chosen ID, so a panel target needs
				// a chosen panel. The network ID is taken from the panel rather than from a
				// control.
				BasePanelInfo panel = _panels.First(p => p.ID == Selected(cmbPanel));
				Link.eHLXLinkDestinType = eHLXLinkDestinationType.AC;
				Link.PanelId = panel.ID;
				Link.NetworkId = panel.IdNetwork;
				Link.DestinationId = Selected(cmbDestination);
				// The operation's value is stored as a byte.
				Link.wOperation = (byte)Selected(cmbOperation);
				Link.dtTime = BaseEntityInfo.DEFAULT_DATE.Add(dtTime.Value.TimeOfDay);
			}
			Link.IdTimeZone = Selected(cmbTimeZone);
			Link.bEnabled = chkEnabled.Checked;
			// The base runs only after every field of the link has been set from the controls.
			base.ControlsToEntity();
		}

		private static eCameraType CameraType(BaseEntityInfo camera)
		{
			// Any camera that is not HikVision is treated as Vallafen.
			return camera is HikVisionCameraInfo ? eCameraType.HikVision : eCameraType.Vallafen;
		}

		#endregion

		#region Control's Event Handlers

		protected override void OkClick()
		{
			if (ValidData())
				base.OkClick();
		}

		protected override void NewClick(EventArgs e)
		{
			if (ValidData())
				base.NewClick(e);
		}

		/// <summary>
		/// An event, a destination type, a destination and a time zone must be chosen, and for a
		/// panel target a panel and an operation.
		/// </summary>
		private bool ValidData()
		{
			// A camera target does not need a panel or an operation, so those two combos are
			// checked only for output and sounder targets.
			bool camera = Selected(cmbDestinationType) == (int)eHLXACLinkDestinationType.Cameras;
			if (Selected(cmbEvent) < 0 || Selected(cmbDestinationType) < 0 || Selected(cmbDestination) < 0 || Selected(cmbTimeZone) < 0
				|| (!camera && (Selected(cmbPanel) < 0 || Selected(cmbOperation) < 0)))
			{
				MessageBox.Show(Strings.strWrongConfiguration);
				return false;
			}
			return true;
		}

		private void cmbDestinationType_SelectedIndexChanged(object sender, EventArgs e)
		{
			FillDestinations();
		}

		private void cmbPanel_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The sounder list is fixed and cameras do not use a panel, so a new panel refills the
			// lists only for outputs.
			if (Selected(cmbDestinationType) == (int)eHLXACLinkDestinationType.Outputs)
				FillDestinations();
		}

		private void cmbCloseWindow_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The timer picker is enabled only when the close combo is itself enabled (a camera
			// target) and Timer is chosen.
			dtCameraTimeClose.Enabled = cmbCloseWindow.Enabled && Selected(cmbCloseWindow) == (int)eCameraCloseWindow.Timer;
		}

		#endregion

		#region GUI

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			cmbEvent = NewCombo();
			txtEventDescription = new TextBox();
			cmbDestinationType = NewCombo();
			cmbPanel = NewCombo();
			cmbDestination = NewCombo();
			cmbOperation = NewCombo();
			dtTime = NewTimePicker();
			cmbTimeZone = NewCombo();
			cmbPopup = NewCombo();
			cmbCloseWindow = NewCombo();
			dtCameraTimeClose = NewTimePicker();
			chkEnabled = new CheckBox();
			pnlMain.SuspendLayout();
			SuspendLayout();

			AddRow(0, Strings.strEvent, cmbEvent, "cmbEvent");
			AddRow(1, Strings.strDescription, txtEventDescription, "txtEventDescription");
			AddRow(2, Strings.strDestinationType, cmbDestinationType, "cmbDestinationType");
			AddRow(3, Strings.strPanel, cmbPanel, "cmbPanel");
			AddRow(4, Strings.strDestination, cmbDestination, "cmbDestination");
			AddRow(5, Strings.strOperation, cmbOperation, "cmbOperation");
			AddRow(6, Strings.strTime, dtTime, "dtTime");
			AddRow(7, Strings.strTimeZone, cmbTimeZone, "cmbTimeZone");
			AddRow(8, Strings.strPopupLiveVideoWindow, cmbPopup, "cmbPopup");
			AddRow(9, Strings.strClose, cmbCloseWindow, "cmbCloseWindow");
			AddRow(10, Strings.strTimer, dtCameraTimeClose, "dtCameraTimeClose");
			chkEnabled.Name = "chkEnabled";
			chkEnabled.Text = Strings.strEnabled;
			chkEnabled.Location = new Point(160, 12 + 11 * 28);
			chkEnabled.AutoSize = true;
			pnlMain.Controls.Add(chkEnabled);

			cmbDestinationType.SelectedIndexChanged += cmbDestinationType_SelectedIndexChanged;
			cmbPanel.SelectedIndexChanged += cmbPanel_SelectedIndexChanged;
			cmbCloseWindow.SelectedIndexChanged += cmbCloseWindow_SelectedIndexChanged;

			AcceptButton = btnOk;
			CancelButton = btnCancel;
			ClientSize = new Size(400, 12 + 12 * 28 + 12 + pnlButtons.Height);
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			Name = "frmHLXACLink";
			Text = "HLX AC " + Strings.strLinks;
			ShowInTaskbar = false;
			pnlMain.ResumeLayout(false);
			pnlMain.PerformLayout();
			ResumeLayout(false);
		}

		private static ComboBox NewCombo()
		{
			return new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
		}

		private static DateTimePicker NewTimePicker()
		{
			// The picker shows only a time, changed with up-down arrows, because the entity keeps
			// only the time of day.
			return new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "HH:mm:ss", ShowUpDown = true };
		}

		/// <summary>
		/// A label and its control on the row'th line of the main panel.
		/// </summary>
		private void AddRow(int row, string text, Control control, string name)
		{
			// The label's name is the control's name with its three-letter prefix swapped for
			// "lbl": "cmbEvent" becomes "lblEvent", so each name needs at least three characters.
			Label label = new Label { Text = text, Location = new Point(12, 15 + row * 28), AutoSize = true, Name = "lbl" + name.Substring(3) };
			control.Name = name;
			control.Location = new Point(160, 12 + row * 28);
			control.Width = 220;
			pnlMain.Controls.Add(label);
			pnlMain.Controls.Add(control);
		}

		#endregion
	}
}
