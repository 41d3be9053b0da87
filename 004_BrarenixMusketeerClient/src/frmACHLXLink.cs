/*
 * Edits one link between a panel's door or reader and an HLX panel's remote activation. The
 * constructor loads the doors, readers and HLX panels once. FillCombos fills the source-type,
 * operation and destination lists, and picking a source type refills the source list from the
 * matching array. EntityToControls shows an existing link with its source locked, and OkClick
 * builds or updates an ACHLXLinkInfo from the selections before the base OK handling runs. In the
 * source-type list, index 0 means door and 1 means reader; in the source and destination lists,
 * each index is an entity ID.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.CommonHelpers;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
	public class frmACHLXLink : frmBaseForm
	{
		/// <summary>
		/// Holds the doors of the parent panel, taken from the panel object or fetched from the
		/// server when it holds none, and bound into cmbSource for source type 0.
		/// </summary>
		private readonly DoorInfo[] _infosDoor;

		private readonly ReaderInfo[] _infosReader;

		private readonly AbstractHlxPanelInfo[] _infosHLX;

		public Label lblEvent;

		public ComboBox cmbSource;

		public Label lblSource;

		public ComboBox cmbSourceType;

		public Label lblSourceType;

		public ComboBox cmbOperation;

		public Label lblOperation;

		public ComboBox cmbDestination;

		public Label lblDestination;

		public Label lblEventDescription;

		/// <summary>
		/// Scratch list reused by FillCombos and the source-type handler, each of which replaces it
		/// before binding.
		/// </summary>
		private List<CompositeString> _lstCompositeString = new List<CompositeString>();

		private IContainer components = null;

		public frmACHLXLink(BaseEntityInfo[] baseEntityInfos, frmBaseGrid frmGrid, object rowTag, bool isUpdateOperation)
			: base(baseEntityInfos, frmGrid, rowTag, isUpdateOperation)
		{
			InitializeComponent();
			// The grid's own entity is cast to a panel, so this form must be opened from a grid
			// whose entity is a panel.
			BasePanelInfo basePanelInfo = (BasePanelInfo)(object)frmGrid.baseEntityInfo;
			_infosDoor = basePanelInfo.Doors ?? frmServerRequest.Doors_GetDoorsFirstPersonByPanel(basePanelInfo.ID);
			_infosReader = basePanelInfo.Readers ?? frmServerRequest.Readers_GetReadersByPanel(basePanelInfo.ID);
			_infosHLX = frmServerRequest.HlxPanel_GetHlxPanelInfos();
			btnNew.Visible = false;
			// Operators without Regular network rights can view the form but cannot save it.
			if (Program.curOperator.Networks != eOperatorAuthorized.Regular)
			{
				btnOk.Enabled = false;
				btnNew.Enabled = false;
			}
		}

		protected override void FillCombos()
		{
			try
			{
				base.FillCombos();
				MainGuiHelper.CompositeStringsToCombo(cmbOperation, MainHelper.BindToEnum("xmleHLXRemoteActivation"), null);
				_lstCompositeString = new List<CompositeString>();
				// The Door entry appears only when the panel has doors. With no doors the list
				// holds just Reader at position 0, while its composite index stays 1, so the code
				// matches entries on composite index rather than position.
				if (_infosDoor != null && _infosDoor.Length != 0)
				{
					_lstCompositeString.Add(new CompositeString(Strings.strDoor, 0));
				}
				_lstCompositeString.Add(new CompositeString(Strings.strReader, 1));
				MainGuiHelper.CompositeStringsToCombo(cmbSourceType, _lstCompositeString, null);
				// Each destination entry shows an HLX panel's tDesc and carries its ID as the
				// index, which OkClick stores as HLXId.
				_lstCompositeString = MainHelper.BindToEntity(_infosHLX.Cast<BaseEntityInfo>().ToArray(), "tDesc", "ID");
				MainGuiHelper.CompositeStringsToCombo(cmbDestination, _lstCompositeString, null);
			}
			catch (Exception err)
			{
				RILCommonDebug.ErrorLog(err, true, "FillCombos");
			}
		}

		protected override void EntityToControls()
		{
			try
			{
				base.EntityToControls();
				if (((ACHLXLinkInfo)(object)baseEntityInfo).baseEntity == null)
				{
					return;
				}
				// An existing link cannot switch between door and reader, which keeps OkClick's
				// cast of the stored entity consistent with the selected source type.
				cmbSourceType.Enabled = false;
				lblSourceType.Enabled = false;
				lblSource.Enabled = false;
				cmbSource.Enabled = false;
				if (((ACHLXLinkInfo)(object)baseEntityInfo).baseEntity is HLXDoorRemoteActivationInfo)
				{
					// Source type is set before source because changing it fires
					// cmbSourceType_SelectedIndexChanged, which clears and refills cmbSource.
					// Selecting the source then fires the handler that fills the event
					// description.
					cmbSourceType.SelectedIndex = MainHelper.GetComboIndexbyCompositeStringIndex(cmbSourceType, 0);
					cmbSource.SelectedIndex = MainHelper.GetComboIndexbyCompositeStringIndex(cmbSource, ((HLXDoorRemoteActivationInfo)(object)((ACHLXLinkInfo)(object)baseEntityInfo).baseEntity).DoorID);
					cmbDestination.SelectedIndex = MainHelper.GetComboIndexbyCompositeStringIndex(cmbDestination, ((HLXDoorRemoteActivationInfo)(object)((ACHLXLinkInfo)(object)baseEntityInfo).baseEntity).HLXId);
					cmbOperation.SelectedIndex = MainHelper.GetComboIndexbyCompositeStringIndex(cmbOperation, (int)((HLXDoorRemoteActivationInfo)(object)((ACHLXLinkInfo)(object)baseEntityInfo).baseEntity).eRemoteActivation);
				}
				else if (((ACHLXLinkInfo)(object)baseEntityInfo).baseEntity is HLXReaderRemoteActivationInfo)
				{
					cmbSourceType.SelectedIndex = MainHelper.GetComboIndexbyCompositeStringIndex(cmbSourceType, 1);
					cmbSource.SelectedIndex = MainHelper.GetComboIndexbyCompositeStringIndex(cmbSource, ((HLXReaderRemoteActivationInfo)(object)((ACHLXLinkInfo)(object)baseEntityInfo).baseEntity).ReaderID);
					cmbDestination.SelectedIndex = MainHelper.GetComboIndexbyCompositeStringIndex(cmbDestination, ((HLXReaderRemoteActivationInfo)(object)((ACHLXLinkInfo)(object)baseEntityInfo).baseEntity).HLXId);
					cmbOperation.SelectedIndex = MainHelper.GetComboIndexbyCompositeStringIndex(cmbOperation, (int)((HLXReaderRemoteActivationInfo)(object)((ACHLXLinkInfo)(object)baseEntityInfo).baseEntity).eRemoteActivation);
				}
			}
			catch (Exception err)
			{
				// Any failure while mapping the stored link onto the lists is shown to the user as
				// a wrong configuration and also logged.
				MessageBox.Show(Strings.strWrongConfiguration);
				RILCommonDebug.ErrorLog(err, true, "EntityToControls");
			}
		}

		protected override void OkClick()
		{
			ACHLXLinkInfo acHlxLinkInfo;
			// A missing entity or an ID of 0 means the link was never stored, so a fresh link of
			// the selected kind is built. Otherwise the existing object is edited in place.
			if (((ACHLXLinkInfo)(object)baseEntityInfo).baseEntity == null || ((ACHLXLinkInfo)(object)baseEntityInfo).baseEntity.ID == 0)
			{
				acHlxLinkInfo = new ACHLXLinkInfo();
				switch (((CompositeString)cmbSourceType.SelectedItem).Index)
				{
				case 0:
					acHlxLinkInfo.eACHLXLinkType = eACHLXLinkType.Door;
					acHlxLinkInfo.baseEntity = new HLXDoorRemoteActivationInfo();
					break;
				case 1:
					acHlxLinkInfo.eACHLXLinkType = eACHLXLinkType.Reader;
					acHlxLinkInfo.baseEntity = new HLXReaderRemoteActivationInfo();
					break;
				}
			}
			else
			{
				acHlxLinkInfo = (ACHLXLinkInfo)(object)baseEntityInfo;
			}
			// The indexes come straight from the lists: the source index is the door or reader ID,
			// the operation index is cast to eRemoteActivationType, and the destination index is
			// the HLX panel ID.
			switch (((CompositeString)cmbSourceType.SelectedItem).Index)
			{
			case 0:
				((HLXDoorRemoteActivationInfo)(object)acHlxLinkInfo.baseEntity).DoorID = ((CompositeString)cmbSource.SelectedItem).Index;
				((HLXDoorRemoteActivationInfo)(object)acHlxLinkInfo.baseEntity).eRemoteActivation = (eRemoteActivationType)((CompositeString)cmbOperation.SelectedItem).Index;
				((HLXDoorRemoteActivationInfo)(object)acHlxLinkInfo.baseEntity).HLXId = ((CompositeString)cmbDestination.SelectedItem).Index;
				break;
			case 1:
				((HLXReaderRemoteActivationInfo)(object)acHlxLinkInfo.baseEntity).ReaderID = ((CompositeString)cmbSource.SelectedItem).Index;
				((HLXReaderRemoteActivationInfo)(object)acHlxLinkInfo.baseEntity).eRemoteActivation = (eRemoteActivationType)((CompositeString)cmbOperation.SelectedItem).Index;
				((HLXReaderRemoteActivationInfo)(object)acHlxLinkInfo.baseEntity).HLXId = ((CompositeString)cmbDestination.SelectedItem).Index;
				break;
			}
			// Display texts for the event, HLX panel and source are stored on the link alongside
			// the IDs.
			acHlxLinkInfo.tACPanelEvent = lblEventDescription.Text;
			acHlxLinkInfo.tHlxPanelDesc = ((CompositeString)cmbDestination.SelectedItem).StringValue;
			acHlxLinkInfo.tSourceDesc = ((CompositeString)cmbSource.SelectedItem).StringValue;
			// For a new link, this swaps the form's entity for the freshly built object before the
			// base OK handling runs.
			baseEntityInfo = acHlxLinkInfo;
			base.OkClick();
		}

		private void cmbSourceType_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Items are cleared first so no entries from the previous type remain. The new list
			// shows tDesc and uses each door's or reader's ID as the index.
			cmbSource.Items.Clear();
			_lstCompositeString = new List<CompositeString>();
			switch (((CompositeString)cmbSourceType.SelectedItem).Index)
			{
			case 0:
				_lstCompositeString = MainHelper.BindToEntity(_infosDoor.Cast<BaseEntityInfo>().ToArray(), "tDesc", "ID");
				break;
			case 1:
				_lstCompositeString = MainHelper.BindToEntity(_infosReader.Cast<BaseEntityInfo>().ToArray(), "tDesc", "ID");
				break;
			}
			MainGuiHelper.CompositeStringsToCombo(cmbSource, _lstCompositeString, null);
		}

		private void cmbSource_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The event description depends only on the source type, not on which door or reader
			// is picked.
			switch (((CompositeString)cmbSourceType.SelectedItem).Index)
			{
			case 0:
				lblEventDescription.Text = EventStrings.str1_07;
				break;
			case 1:
				lblEventDescription.Text = EventStrings.str1;
				break;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Layout and texts come from the form's resources, and only the two source lists get
		/// change handlers.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmACHLXLink));
			this.lblEvent = new System.Windows.Forms.Label();
			this.cmbSource = new System.Windows.Forms.ComboBox();
			this.lblSource = new System.Windows.Forms.Label();
			this.cmbSourceType = new System.Windows.Forms.ComboBox();
			this.lblSourceType = new System.Windows.Forms.Label();
			this.cmbOperation = new System.Windows.Forms.ComboBox();
			this.lblOperation = new System.Windows.Forms.Label();
			this.cmbDestination = new System.Windows.Forms.ComboBox();
			this.lblDestination = new System.Windows.Forms.Label();
			this.lblEventDescription = new System.Windows.Forms.Label();
			this.pnlMain.SuspendLayout();
			this.pnlButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.lblEventDescription);
			this.pnlMain.Controls.Add(this.cmbOperation);
			this.pnlMain.Controls.Add(this.lblOperation);
			this.pnlMain.Controls.Add(this.cmbDestination);
			this.pnlMain.Controls.Add(this.lblDestination);
			this.pnlMain.Controls.Add(this.lblEvent);
			this.pnlMain.Controls.Add(this.cmbSource);
			this.pnlMain.Controls.Add(this.lblSource);
			this.pnlMain.Controls.Add(this.cmbSourceType);
			this.pnlMain.Controls.Add(this.lblSourceType);
			resources.ApplyResources(this.pnlMain, "pnlMain");
			// 
			// pnlButtons
			// 
			resources.ApplyResources(this.pnlButtons, "pnlButtons");
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			// 
			// btnOk
			// 
			resources.ApplyResources(this.btnOk, "btnOk");
			// 
			// btnNew
			// 
			resources.ApplyResources(this.btnNew, "btnNew");
			// 
			// lblEvent
			// 
			this.lblEvent.BackColor = System.Drawing.Color.Transparent;
			this.lblEvent.Cursor = System.Windows.Forms.Cursors.Default;
			resources.ApplyResources(this.lblEvent, "lblEvent");
			this.lblEvent.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblEvent.Name = "lblEvent";
			// 
			// cmbSource
			// 
			this.cmbSource.BackColor = System.Drawing.SystemColors.Window;
			this.cmbSource.Cursor = System.Windows.Forms.Cursors.Default;
			this.cmbSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.cmbSource, "cmbSource");
			this.cmbSource.ForeColor = System.Drawing.SystemColors.WindowText;
			this.cmbSource.Name = "cmbSource";
			this.cmbSource.SelectedIndexChanged += new System.EventHandler(this.cmbSource_SelectedIndexChanged);
			// 
			// lblSource
			// 
			this.lblSource.BackColor = System.Drawing.Color.Transparent;
			this.lblSource.Cursor = System.Windows.Forms.Cursors.Default;
			resources.ApplyResources(this.lblSource, "lblSource");
			this.lblSource.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblSource.Name = "lblSource";
			// 
			// cmbSourceType
			// 
			this.cmbSourceType.BackColor = System.Drawing.SystemColors.Window;
			this.cmbSourceType.Cursor = System.Windows.Forms.Cursors.Default;
			this.cmbSourceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.cmbSourceType, "cmbSourceType");
			this.cmbSourceType.ForeColor = System.Drawing.SystemColors.WindowText;
			this.cmbSourceType.Name = "cmbSourceType";
			this.cmbSourceType.SelectedIndexChanged += new System.EventHandler(this.cmbSourceType_SelectedIndexChanged);
			// 
			// lblSourceType
			// 
			this.lblSourceType.BackColor = System.Drawing.Color.Transparent;
			this.lblSourceType.Cursor = System.Windows.Forms.Cursors.Default;
			resources.ApplyResources(this.lblSourceType, "lblSourceType");
			this.lblSourceType.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblSourceType.Name = "lblSourceType";
			// 
			// cmbOperation
			// 
			this.cmbOperation.BackColor = System.Drawing.SystemColors.Window;
			this.cmbOperation.Cursor = System.Windows.Forms.Cursors.Default;
			this.cmbOperation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.cmbOperation, "cmbOperation");
			this.cmbOperation.ForeColor = System.Drawing.SystemColors.WindowText;
			this.cmbOperation.Name = "cmbOperation";
			// 
			// lblOperation
			// 
			this.lblOperation.BackColor = System.Drawing.Color.Transparent;
			this.lblOperation.Cursor = System.Windows.Forms.Cursors.Default;
			resources.ApplyResources(this.lblOperation, "lblOperation");
			this.lblOperation.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblOperation.Name = "lblOperation";
			// 
			// cmbDestination
			// 
			this.cmbDestination.BackColor = System.Drawing.SystemColors.Window;
			this.cmbDestination.Cursor = System.Windows.Forms.Cursors.Default;
			this.cmbDestination.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.cmbDestination, "cmbDestination");
			this.cmbDestination.ForeColor = System.Drawing.SystemColors.WindowText;
			this.cmbDestination.Name = "cmbDestination";
			// 
			// lblDestination
			// 
			this.lblDestination.BackColor = System.Drawing.Color.Transparent;
			this.lblDestination.Cursor = System.Windows.Forms.Cursors.Default;
			resources.ApplyResources(this.lblDestination, "lblDestination");
			this.lblDestination.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblDestination.Name = "lblDestination";
			// 
			// lblEventDescription
			// 
			this.lblEventDescription.BackColor = System.Drawing.SystemColors.Window;
			this.lblEventDescription.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblEventDescription.Cursor = System.Windows.Forms.Cursors.Default;
			resources.ApplyResources(this.lblEventDescription, "lblEventDescription");
			this.lblEventDescription.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblEventDescription.Name = "lblEventDescription";
			// 
			// frmACHLXLink
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "frmACHLXLink";
			this.ShowInTaskbar = false;
			this.pnlMain.ResumeLayout(false);
			this.pnlButtons.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
