/*
 * Base for objects that react to system events. Handler sets the program's culture on the calling
 * thread, then keeps the last sender and args. The popup helpers check the operator's rights and,
 * when called off the UI thread, Invoke themselves on the main form, where the checks run again
 * before a floating window is created. EventManager sets Active; subclasses check it before
 * handling.
 */
using System;
using System.Threading;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
	public abstract class EventWrapper : IHandlerable, IDisposable
	{
		#region Properties

		public bool Active { get; set; }

		#endregion

		#region Fields

		protected EventArgs eventArgs;
		protected object sender;

		#endregion

		#region IHandlerable Members

		/// <summary>
		/// Culture is set before anything else, so subclass code running after base.Handler formats
		/// and localizes with the program's culture.
		/// </summary>
		public virtual void Handler(object sndr, EventArgs e)
		{
			Handler();
			eventArgs = e;
			sender = sndr;
		}

		public virtual void Handler()
		{
			Thread.CurrentThread.CurrentCulture = Program.CurrentCulture;
			Thread.CurrentThread.CurrentUICulture = Program.CurrentUiCulture;
		}

		public virtual void Localize()
		{
		}

		public virtual void Dispose()
		{
		}

		#endregion

		#region ShowCameraPopup method

		/// <summary>
		/// Needs write rights on events and, for limited operators, CheckEvent. The window depends
		/// on the camera's runtime type; Dahua cameras reuse the HikVision popup form, and any
		/// other type opens nothing.
		/// </summary>
		protected void ShowCameraPopup(BaseEntityInfo eventInfo, BaseEntityInfo camera, TimeSpan ts, Boolean autoclose)
		{
			if (Program.curOperator.Events == eOperatorAuthorized.Write)
				if (!Program.curOperator.Limited || MainGuiHelper.CheckEvent(eventInfo))
				{
					if (Program.frmMainObj.InvokeRequired)
						Program.frmMainObj.Invoke(new CameraPopupDelegate(ShowCameraPopup), eventInfo, camera, ts, autoclose);
					else
					{
						if (camera is CameraVallaFenInfo)
						{
							if (!Program.frmMainObj.VallafenFailed)
							{
								var cameraWindow = new frmCameraPopup(eventInfo, (CameraVallaFenInfo) camera, ts, autoclose);
								cameraWindow.ShowFloating(frmMain.myDockingManager);
							}
						}
						else if (camera is HikVisionCameraInfo)
						{
                            // Returns silently without a HikVision license, so callers get no sign
                            // that nothing opened.
                            if (!Program._LicenseInfo.bHikvision){ return; }

							var cameraWindow = new frmHikVisionCameraPopup(eventInfo, (HikVisionCameraInfo) camera, ts, autoclose);
							cameraWindow.ShowFloating(frmMain.myDockingManager);
						}
                        else if (camera is DahuaCameraInfo)
                        {
                            if (!Brarenix.Musketeer.Shared.DahuaCamera.DahuaNetClient.Instance.IsInit) return;

                            var cameraWindow = new frmHikVisionCameraPopup(eventInfo, (DahuaCameraInfo)camera, ts, autoclose);
                            cameraWindow.ShowFloating(frmMain.myDockingManager);
                        }
					}
				}
		}

		/// <summary>
		/// Runs on the main form's thread and closes camera popups by identifier.
		/// </summary>
		protected static void CloseCameraPopup(String ident)
		{
			if (Program.frmMainObj.InvokeRequired)
				Program.frmMainObj.Invoke(new StringDelegate(CloseCameraPopup), ident);
			else
			{
				frmCameraPopup.Close(ident);
			}
		}

		#endregion

		#region ShowSnapshotPopup methods

		/// <summary>
		/// Same rights checks and marshalling as ShowCameraPopup; the employee may be null.
		/// </summary>
		protected void ShowSnapshotPopup(EventPanelInfo eventInfo, EmployeeInfo employeeInfo, System.Drawing.Image snapshot,
			TimeSpan ts)
		{
			if (Program.curOperator.Events == eOperatorAuthorized.Write)
				if (!Program.curOperator.Limited || MainGuiHelper.CheckEvent(eventInfo))
				{
					if (Program.frmMainObj.InvokeRequired)
						Program.frmMainObj.Invoke(new CameraSnapshotDelegate(ShowSnapshotPopup), eventInfo, employeeInfo, snapshot, ts);
					else
					{
						var snapshotPopup = new frmCameraSnapshot(eventInfo, employeeInfo, snapshot, ts);
						snapshotPopup.ShowFloating(frmMain.myDockingManager);
					}
				}
		}

		/// <summary>
		/// HLX variant of the snapshot popup.
		/// </summary>
		protected void ShowSnapshotPopupHLX(HlxEventInfo eventInfo, HLXACLinkInfo hLXACLinkInfo,
			System.Drawing.Image snapshot, TimeSpan ts)
		{
			// Same gating and marshalling as ShowSnapshotPopup, but the form is built from an HLX
			// event and its link settings.
			if (Program.curOperator.Events == eOperatorAuthorized.Write)
				if (!Program.curOperator.Limited || MainGuiHelper.CheckEvent(eventInfo))
				{
					if (Program.frmMainObj.InvokeRequired)
						Program.frmMainObj.Invoke(new CameraSnapshotHLXDelegate(ShowSnapshotPopupHLX), eventInfo, hLXACLinkInfo, snapshot, ts);
					else
					{
						var snapshotPopup = new frmCameraSnapshot(eventInfo, hLXACLinkInfo, snapshot, ts);
						snapshotPopup.ShowFloating(frmMain.myDockingManager);
					}
				}
		}

		#endregion
	}
}
