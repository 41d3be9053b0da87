/*
 * A grid of access-control links for the selected tree node that keeps server records, the local
 * entity array and the main tree node's tag in step. Each insert, update and delete goes to
 * frmServerRequest first. The array is then stored back on the selected node's CompositeObject
 * with the HLXACLinkInfo[] type name. Creating links needs Write rights on Networks and at least
 * one access-control panel or camera, which the constructor checks once. Without Write, the grid
 * is read-only.
 */
using System;
using System.Linq;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.CommonHelpers;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
	public sealed class frmHLXACLinksGrid : frmBaseGrid
	{
        /// <summary>
        /// Both flags are set only for operators with Write rights. Otherwise they stay false,
        /// which keeps new links from being created.
        /// </summary>
        private readonly bool _hasPanelsAC;
		private readonly bool _hasCamera;
     	
	    #region constructor

		public frmHLXACLinksGrid(BaseEntityInfo[] baseEntityInfos, BaseEntityInfo baseEntityInfo, int nodeIndex)
			: base(baseEntityInfos, baseEntityInfo, nodeIndex)
		{
			if(Program.curOperator.Networks != eOperatorAuthorized.Write)
			{
				grdBase.ReadOnly = true;
			}
			else
			{
				_hasPanelsAC = frmServerRequest.Panels_HasPanels();
                _hasCamera = frmServerRequest.CameraViTraxs_HasCamerasVallafen() || frmServerRequest.HikVisionCamera_HasHikVisionCameras();
			}
			InitializeComponent();
		}

		#endregion

        

		#region methods internal

		public override void RefreshGrid()
		{
			base.RefreshGrid();
			this.Text = baseEntityInfo != null ? "AC " + Strings.strLinks + " " + baseEntityInfo.tDesc : "AC " + Strings.strLinks;
		}

		public override int FreeId
		{
			get { return frmServerRequest.HLXACLink_GetFreeID(); }
		}

		/// <summary>
		/// Asks the server on every read and recasts the timezones as BaseEntityInfo.
		/// </summary>
		public BaseEntityInfo[] TimezoneInfosProperty
		{
			get { return frmServerRequest.TimeZone_GetTimezones().Cast<BaseEntityInfo>().ToArray(); }
		}

		public override frmBaseForm CreateNewForm()
		{
			try
			{
				// Returning null here skips base.CreateNewForm, so no editor opens. An exception
				// from the editor constructor is logged, and base.CreateNewForm still runs.
				if (Program.curOperator.Networks != eOperatorAuthorized.Write || (!_hasCamera && !_hasPanelsAC))
				{
					return null;
				}
				this.frm = new frmHLXACLink(this.baseEntityInfos, this, this.tagIndex, this.isUpdateOperation, _hasPanelsAC, _hasCamera);
			}
			catch (Exception ex)
			{
				RILCommonDebug.ErrorLog(ex);
			}
			return base.CreateNewForm();
		}

		public override void InsertEntity(int rowIndex)
		{
			try
			{
				if (!(this.grdBase.RowCount > rowIndex))
				{
					this.grdBase.Rows.Add();
				}

				// The tag is the array length before appending, which is the index the new link
				// will take; for example, 3 for an array of 3.
				this.grdBase.Rows[rowIndex].Tag = this.baseEntityInfos.Length;
				this.newEntity.ID = this.FreeId;

				// A link addressed by ID carries no network or panel, so both are cleared before
				// saving.
				if(((HLXACLinkInfo) newEntity).eHLXACLinkDestinType == eHLXACLinkDestinationType.ID)
				{
					((HLXACLinkInfo) newEntity).NetworkId = 0;
					((HLXACLinkInfo) newEntity).PanelId = 0;
				}

				this.entityLocation.AddInitLocation(this.baseEntityInfos.Length - 1, this.newEntity, this.baseEntityInfos);
				this.entityLocation.SetCurrentLocation(this.baseEntityInfos);
				// The server's returned object replaces newEntity, so the array and the row hold
				// what was stored.
				this.newEntity = frmServerRequest.HLXACLink_InsertHLXACLinkInfo((HLXACLinkInfo)(this.newEntity));
				// The stored link takes the slot the row's tag names, and the row shows it.
				this.baseEntityInfos = this.baseEntityInfos.Concat(new[] { this.newEntity }).ToArray();
				this.EntityToRow(this.baseEntityInfos, 0, this.baseEntityInfos.Length - 1);
				this.SetNewLineDefaults();
				((CompositeObject)Program.frmMainObj.tvwMain.SelectedNode.Tag).Object = this.baseEntityInfos;
                ((CompositeObject)Program.frmMainObj.tvwMain.SelectedNode.Tag).ObjectType = typeof(HLXACLinkInfo[]).Name;
	
			}
			catch (Exception ex)
			{
				RILCommonDebug.ErrorLog(ex);
			}
		}
        
		public override void DeleteEntity(int rowIndex, Object rowTag)
		{
			try
			{
				// The row tag is an index into baseEntityInfos. The server record is deleted
				// before base.DeleteEntity runs, and the tree tag is refreshed afterwards with the
				// resulting array.
				frmServerRequest.HLXACLink_DeleteHLXACLinkInfo(this.baseEntityInfos[(int)rowTag].ID);
				base.DeleteEntity(rowIndex, rowTag);
				((CompositeObject)Program.frmMainObj.tvwMain.SelectedNode.Tag).Object = this.baseEntityInfos;
                ((CompositeObject)Program.frmMainObj.tvwMain.SelectedNode.Tag).ObjectType = typeof(HLXACLinkInfo[]).Name;
			}
			catch (Exception ex)
			{
				RILCommonDebug.ErrorLog(ex);
			}
		}

		public override void UpdateEntity(int rowIndex, Object rowTag)
		{
			try
			{
				  if(Program.curOperator.Networks != eOperatorAuthorized.Write)
				  {
					return;
				  }
				  // With an empty array no row tag can index an entity, so nothing is sent.
				  if (this.baseEntityInfos.Length > 0)
				  {
					if (((HLXACLinkInfo)this.baseEntityInfos[(int)rowTag]).eHLXACLinkDestinType == eHLXACLinkDestinationType.ID)
					{
						((HLXACLinkInfo)this.baseEntityInfos[(int) rowTag]).NetworkId = 0;
						((HLXACLinkInfo)this.baseEntityInfos[(int)rowTag]).PanelId = 0;
					}
                    // RowToEntity copies the edited cells into the entity before it is sent to the
                    // server.
                    this.RowToEntity(rowIndex, this.baseEntityInfos[(int)rowTag]);
                    frmServerRequest.HLXACLink_UpdateHLXACLinkInfo((HLXACLinkInfo)(this.baseEntityInfos[(int)rowTag]));
					((CompositeObject)Program.frmMainObj.tvwMain.SelectedNode.Tag).Object = this.baseEntityInfos;
                    ((CompositeObject)Program.frmMainObj.tvwMain.SelectedNode.Tag).ObjectType = typeof(HLXACLinkInfo[]).Name;
				  }
			}
			catch (Exception ex)
			{
				RILCommonDebug.ErrorLog(ex);
			}
		}
		
		public override void SetRow()
		{
			base.SetRow();
			try
			{
				if (Program.curOperator.Networks != eOperatorAuthorized.Write)
				{
					ReadOnlyStatus();
				}
				else
				{
					// Insert is enabled only when there is a panel or camera to link to, matching
					// the check in CreateNewForm.
					this.toolBarMain.Items["InsertRow"].Enabled = _hasPanelsAC || _hasCamera;

				}
			}
			catch (Exception ex)
			{
				RILCommonDebug.ErrorLog(ex);
			}
		}
		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Text = "frmHLXACLinksGrid";
		}

		#endregion
	}
}
