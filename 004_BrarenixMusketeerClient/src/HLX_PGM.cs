/*
 * Edits one output of an HLX panel. SetHlxPGMInfo keeps the given HlxPGMInfo and shows it in
 * combos, check boxes, a pulse-time box and a trigger grid that has one row per remote control
 * followed by one row per zone. GetHlxPGMInfo starts from a clone of that info, overwrites the
 * shown fields and maps grid rows back to the remote and zone lists by position.
 */
namespace Brarenix.Musketeer.Client
{
	using System;
	using System.Linq;
	using System.Windows.Forms;
	using Shared.ACEntities;

	/// <summary>
	/// The settings of one programmable output (PGM) of an HLX panel: what arming, disarming,
	/// panic, trouble, AC loss and alarm do to it, its pulse time, and how each remote control
	/// and each zone of the panel drives it.
	/// </summary>
	public class HLX_PGM : UserControl
	{
		/// <summary>
		/// Each combo lists every value of its enum and starts on the first one (see Combo).
		/// </summary>
		private readonly ComboBox cmbArmAway = Combo<ePGMArm>();
		private readonly ComboBox cmbArmHome = Combo<ePGMArm>();
		private readonly ComboBox cmbDisarm = Combo<ePGMArm>();
		private readonly ComboBox cmbPanic = Combo<ePGMAction>();
		private readonly ComboBox cmbTrouble = Combo<ePGMAction>();
		private readonly CheckBox chkAcLoss = new CheckBox { Text = "AC loss", AutoSize = true };
		private readonly CheckBox chkAlarm = new CheckBox { Text = "Alarm", AutoSize = true };
		private readonly CheckBox chkAnnunciation = new CheckBox { Text = "Exit/entry annunciation", AutoSize = true };
		/// <summary>
		/// SetHlxPGMInfo clamps the stored value into 0 to 255, so a stored 300 shows as 255.
		/// </summary>
		private readonly NumericUpDown numPulseTime = new NumericUpDown { Minimum = 0, Maximum = 255 };
		/// <summary>
		/// Only SetHlxPGMInfo makes rows, and the operator cannot add or delete them, so row
		/// indexes stay aligned with the info's lists.
		/// </summary>
		private readonly DataGridView grdTriggers = new DataGridView
		{
			Dock = DockStyle.Fill,
			AllowUserToAddRows = false,
			AllowUserToDeleteRows = false,
			RowHeadersVisible = false,
			AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
		};

		/// <summary>
		/// The info last shown. GetHlxPGMInfo clones it and overwrites only the fields this control
		/// shows.
		/// </summary>
		private HlxPGMInfo pgmInfo = new HlxPGMInfo();

		public HLX_PGM()
		{
			var fields = new TableLayoutPanel { Dock = DockStyle.Top, AutoSize = true, ColumnCount = 2 };
			AddRow(fields, "Arm away", cmbArmAway);
			AddRow(fields, "Arm home", cmbArmHome);
			AddRow(fields, "Disarm", cmbDisarm);
			AddRow(fields, "Panic", cmbPanic);
			AddRow(fields, "Trouble", cmbTrouble);
			AddRow(fields, "Pulse time", numPulseTime);
			AddRow(fields, string.Empty, chkAcLoss);
			AddRow(fields, string.Empty, chkAlarm);
			AddRow(fields, string.Empty, chkAnnunciation);

			// The trigger column holds ePGMTrigger values, so a cell's Value casts straight back
			// in GetHlxPGMInfo.
			grdTriggers.Columns.Add(new DataGridViewTextBoxColumn { Name = "colSource", HeaderText = "Source", ReadOnly = true });
			grdTriggers.Columns.Add(new DataGridViewComboBoxColumn
			{
				Name = "colTrigger",
				HeaderText = "PGM",
				DataSource = Enum.GetValues(typeof(ePGMTrigger)),
				ValueType = typeof(ePGMTrigger)
			});

			// The fields panel is added last so it docks to the top first, and the grid fills the
			// space that is left.
			Controls.Add(grdTriggers);
			Controls.Add(fields);
		}

		/// <summary>The panel the output belongs to.</summary>
		public AbstractHlxPanelInfo HLXPanelInfo { get; set; }

		/// <summary>Shows the output's settings.</summary>
		public void SetHlxPGMInfo(HlxPGMInfo info)
		{
			// A null info shows the defaults of a new HlxPGMInfo.
			pgmInfo = info ?? new HlxPGMInfo();
			cmbArmAway.SelectedItem = pgmInfo.eArmAway;
			cmbArmHome.SelectedItem = pgmInfo.eArmHome;
			cmbDisarm.SelectedItem = pgmInfo.eDisarm;
			cmbPanic.SelectedItem = pgmInfo.ePanic;
			cmbTrouble.SelectedItem = pgmInfo.eTrouble;
			chkAcLoss.Checked = pgmInfo.bAcLoss;
			chkAlarm.Checked = pgmInfo.bAlarm;
			// The byte shows as checked when it is nonzero, and GetHlxPGMInfo writes back 1 or 0,
			// so a stored 5 returns as 1.
			chkAnnunciation.Checked = pgmInfo.wExitEntryAnnunciation != 0;
			numPulseTime.Value = Math.Max(numPulseTime.Minimum, Math.Min(numPulseTime.Maximum, pgmInfo.iPulseTime));

			grdTriggers.Rows.Clear();
			// A null list adds no rows. With 2 remotes and 3 zones, rows 0 and 1 are the remotes
			// and rows 2 to 4 are the zones.
			var remotes = pgmInfo.eRemoteControl ?? Enumerable.Empty<ePGMTrigger>().ToList();
			for (int i = 0; i < remotes.Count; i++)
				grdTriggers.Rows.Add("Remote control " + (i + 1), remotes[i]);
			var zones = pgmInfo.eZone ?? Enumerable.Empty<ePGMTrigger>().ToList();
			for (int i = 0; i < zones.Count; i++)
				grdTriggers.Rows.Add("Zone " + (i + 1), zones[i]);
		}

		/// <summary>A copy of the shown output with the settings as edited.</summary>
		public HlxPGMInfo GetHlxPGMInfo()
		{
			var info = (HlxPGMInfo)pgmInfo.Clone();
			info.eArmAway = (ePGMArm)cmbArmAway.SelectedItem;
			info.eArmHome = (ePGMArm)cmbArmHome.SelectedItem;
			info.eDisarm = (ePGMArm)cmbDisarm.SelectedItem;
			info.ePanic = (ePGMAction)cmbPanic.SelectedItem;
			info.eTrouble = (ePGMAction)cmbTrouble.SelectedItem;
			info.bAcLoss = chkAcLoss.Checked;
			info.bAlarm = chkAlarm.Checked;
			info.wExitEntryAnnunciation = (byte)(chkAnnunciation.Checked ? 1 : 0);
			info.iPulseTime = (int)numPulseTime.Value;

			// Rows below remoteCount go to eRemoteControl and the rest to eZone at row minus
			// remoteCount; with 2 remotes, row 3 sets eZone[1].
			int remoteCount = info.eRemoteControl == null ? 0 : info.eRemoteControl.Count;
			for (int row = 0; row < grdTriggers.Rows.Count; row++)
			{
				var trigger = (ePGMTrigger)grdTriggers.Rows[row].Cells["colTrigger"].Value;
				if (row < remoteCount)
					info.eRemoteControl[row] = trigger;
				else
					info.eZone[row - remoteCount] = trigger;
			}
			return info;
		}

		private static ComboBox Combo<T>()
		{
			var combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
			combo.Items.AddRange(Enum.GetValues(typeof(T)).Cast<object>().ToArray());
			// Selecting index 0 keeps SelectedItem non-null, so the casts in GetHlxPGMInfo work
			// before any info is shown.
			combo.SelectedIndex = 0;
			return combo;
		}

		private static void AddRow(TableLayoutPanel table, string label, Control control)
		{
			// With two columns the table fills left to right, so each label and its control share
			// one row.
			table.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left });
			table.Controls.Add(control);
		}
	}
}
