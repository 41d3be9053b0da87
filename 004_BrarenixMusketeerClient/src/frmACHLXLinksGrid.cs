/*
 * Lists the HLX links for a panel and keeps the server and the main tree in step with them.
 * Inserts, updates and deletes each call the door or reader remote-activation service, chosen by
 * the type of the link's inner entity. Each then stores the grid's array back into the selected
 * tree node's tag. Editing goes through frmACHLXLink, created by CreateNewForm. Operators without
 * Regular network rights get a read-only grid and no form.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.CommonHelpers;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
	public sealed class frmACHLXLinksGrid : frmBaseGrid
	{
		private IContainer components = null;

		/// <summary>
		/// True only for Regular operators when the server reports HLX panels; SetRow uses it to
		/// allow inserting.
		/// </summary>
		private readonly bool _hasHLX;

		public frmACHLXLinksGrid(BaseEntityInfo[] baseEntityInfos, BaseEntityInfo baseEntityInfo, int nodeIndex)
			: base(baseEntityInfos, baseEntityInfo, nodeIndex)
		{
			// Non-Regular operators never query for HLX panels, so _hasHLX stays false for them.
			if (Program.curOperator.Networks != eOperatorAuthorized.Regular)
			{
				grdBase.ReadOnly = true;
			}
			else
			{
				_hasHLX = frmServerRequest.HlxPanel_GetIfHLXPanels();
			}
		}

		public override void RefreshGrid()
		{
			base.RefreshGrid();
			// For example, with a panel named Panel A the title is "HLX ", then the links string,
			// then " Panel A".
			Text = ((baseEntityInfo != null) ? ("HLX " + Strings.strLinks + " " + baseEntityInfo.tDesc) : ("HLX " + Strings.strLinks));
		}

		public override frmBaseForm CreateNewForm()
		{
			try
			{
				// Returning null here skips both building the form and the base call.
				if (Program.curOperator.Networks != eOperatorAuthorized.Regular)
				{
					return null;
				}
				// The form is handed over through the inherited frm field. If its constructor
				// throws, the error is logged and the base call still runs.
				frm = new frmACHLXLink(baseEntityInfos, this, tagIndex, isUpdateOperation);
			}
			catch (Exception err)
			{
				RILCommonDebug.ErrorLog(err, true, "CreateNewForm");
			}
			return base.CreateNewForm();
		}

		public override void InsertEntity(int rowIndex)
		{
			try
			{
				// A new row is added only when the requested row lies past the end of the grid.
				if (grdBase.RowCount <= rowIndex)
				{
					grdBase.Rows.Add();
				}
				// The tag is the array length at this point, for example 3 when three links exist,
				// the index the new link takes once appended below.
				// Delete and update later cast it back to an index into baseEntityInfos.
				grdBase.Rows[rowIndex].Tag = baseEntityInfos.Length;
				// The array is passed by ref, so baseEntityInfos may point to a new array
				// afterwards, which is why the tree node tag is set again below.
				MainHelper.AddNewEntityToArray(newEntity, ref baseEntityInfos);
				entityLocation.AddInitLocation(baseEntityInfos.Length - 1, newEntity, baseEntityInfos);
				entityLocation.SetCurrentLocation(baseEntityInfos);
				// The server returns the stored record. Its ID is copied onto the inner entity so
				// later updates and deletes address that record.
				if (((ACHLXLinkInfo)(object)newEntity).baseEntity is HLXDoorRemoteActivationInfo)
				{
					((ACHLXLinkInfo)(object)newEntity).baseEntity.ID = frmServerRequest.HLXDoorRemoteActivation_InsertHLXDoorRemoteActivationInfo((HLXDoorRemoteActivationInfo)(object)((ACHLXLinkInfo)(object)newEntity).baseEntity).ID;
				}
				else if (((ACHLXLinkInfo)(object)newEntity).baseEntity is HLXReaderRemoteActivationInfo)
				{
					((ACHLXLinkInfo)(object)newEntity).baseEntity.ID = frmServerRequest.HLXReaderRemoteActivation_InsertHLXReaderRemoteActivationInfo((HLXReaderRemoteActivationInfo)(object)((ACHLXLinkInfo)(object)newEntity).baseEntity).ID;
				}
				((CompositeObject)Program.frmMainObj.tvwMain.SelectedNode.Tag).Object = baseEntityInfos;
				((CompositeObject)Program.frmMainObj.tvwMain.SelectedNode.Tag).ObjectType = typeof(ACHLXLinkInfo[]).Name;
			}
			catch (Exception err)
			{
				RILCommonDebug.ErrorLog(err, true, "InsertEntity");
			}
		}

		public override void DeleteEntity(int rowIndex, object rowTag)
		{
			try
			{
				// The row tag is the link's index in baseEntityInfos, as set on insert.
				BaseEntityInfo baseEntity = ((ACHLXLinkInfo)(object)baseEntityInfos[(int)rowTag]).baseEntity;
				if (baseEntity is HLXDoorRemoteActivationInfo)
				{
					frmServerRequest.HLXDoorRemoteActivation_DeleteHLXDoorRemoteActivationInfoById(baseEntity.ID);
				}
				else if (baseEntity is HLXReaderRemoteActivationInfo)
				{
					frmServerRequest.HLXReaderRemoteActivation_DeleteHLXReaderRemoteActivationInfoById(baseEntity.ID);
				}
				// The server record is removed before the base delete runs.
				base.DeleteEntity(rowIndex, rowTag);
				((CompositeObject)Program.frmMainObj.tvwMain.SelectedNode.Tag).Object = baseEntityInfos;
				((CompositeObject)Program.frmMainObj.tvwMain.SelectedNode.Tag).ObjectType = typeof(ACHLXLinkInfo[]).Name;
			}
			catch (Exception err)
			{
				RILCommonDebug.ErrorLog(err, true, "DeleteEntity");
			}
		}

		public override void UpdateEntity(int rowIndex, object rowTag)
		{
			try
			{
				// Non-Regular operators and an empty list skip the update entirely.
				if (Program.curOperator.Networks != eOperatorAuthorized.Regular || baseEntityInfos.Length == 0)
				{
					return;
				}
				// Row values are copied into the entity first, so the server receives the edited
				// values.
				RowToEntity(rowIndex, baseEntityInfos[(int)rowTag]);
				if (((ACHLXLinkInfo)(object)baseEntityInfos[(int)rowTag]).baseEntity is HLXDoorRemoteActivationInfo)
				{
					frmServerRequest.HLXDoorRemoteActivation_UpdateHLXDoorRemoteActivationInfo((HLXDoorRemoteActivationInfo)(object)((ACHLXLinkInfo)(object)baseEntityInfos[(int)rowTag]).baseEntity);
				}
				else if (((ACHLXLinkInfo)(object)baseEntityInfos[(int)rowTag]).baseEntity is HLXReaderRemoteActivationInfo)
				{
					frmServerRequest.HLXReaderRemoteActivation_UpdateHLXReaderRemoteActivationInfo((HLXReaderRemoteActivationInfo)(object)((ACHLXLinkInfo)(object)baseEntityInfos[(int)rowTag]).baseEntity);
				}
				((CompositeObject)Program.frmMainObj.tvwMain.SelectedNode.Tag).Object = baseEntityInfos;
				((CompositeObject)Program.frmMainObj.tvwMain.SelectedNode.Tag).ObjectType = typeof(ACHLXLinkInfo[]).Name;
			}
			catch (Exception err)
			{
				RILCommonDebug.ErrorLog(err, true, "UpdateEntity");
			}
		}

		public override void SetRow()
		{
			base.SetRow();
			try
			{
				if (Program.curOperator.Networks != eOperatorAuthorized.Regular)
				{
					ReadOnlyStatus();
					return;
				}
				// Insert is offered only when at least one HLX panel exists, since the link form
				// needs one as its destination.
				toolBarMain.Items["InsertRow"].Enabled = _hasHLX;
			}
			catch (Exception err)
			{
				RILCommonDebug.ErrorLog(err, true, "SetRow");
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

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmACHLXLinksGrid));
            this.SuspendLayout();
            // 
            // frmACHLXLinksGrid
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "frmACHLXLinksGrid";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);

		}
	}
}
