/*
 * Listens for access-control events, shows the accepted ones in the main events grid and decides
 * which popups they raise. Handler filters each event by command type, operator limits and age,
 * then calls AddRow and PopupUserForm in that order. PopupUserForm looks up the reader's access
 * settings and, by event category, may open a user popup, forward antipassback denials to the
 * status map, or open a camera window (a snapshot, or live view per camera type). If a camera
 * window was wanted but never shown, the finally block records a failure message on the server.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;
using Brarenix.Musketeer.Shared.HikVisionLib;
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;
using Brarenix.Musketeer.Shared.DahuaCamera;

namespace Brarenix.Musketeer.Client
{
	public class AccessWrapper : AddRowAndPopupFormWrapper
	{
		#region Fields
		/// <summary>
		/// Created lazily on first read of Instance; the constructor subscribes at that moment, so
		/// events arrive from then on.
		/// </summary>
		private static AccessWrapper inst;
		public static AccessWrapper Instance
		{
			get { return inst ?? (inst = new AccessWrapper()); }
		}

		private readonly ImageConverter conv = new ImageConverter();
		#endregion

		#region Constructors

		/// <summary>
		/// Private so that only Instance creates the object; it subscribes Handler to the access
		/// event stream.
		/// </summary>
		private AccessWrapper()
		{
			MessageHandler.Instance.AccessEventReceived += Handler;
		}
		#endregion

		#region Public methods

		/// <summary>
		/// Unsubscribes after base disposal; otherwise MessageHandler keeps this instance alive and
		/// keeps calling Handler.
		/// </summary>
		public override void Dispose()
		{
			base.Dispose();
			MessageHandler.Instance.AccessEventReceived -= Handler;
		}

		#region IHandlerable Members

		/// <summary>
		/// base.Handler first sets the thread culture and stores sender and args. Active is set by
		/// EventManager, and inactive instances ignore events. Any failure, such as args that are
		/// not DeviceEventArgs or an empty EntityArr, is logged and swallowed.
		/// </summary>
		public override void Handler(object sndr, EventArgs e)
		{
			base.Handler(sndr, e);
			if (Active)
			{
				try
				{
					DeviceEventArgs args = (DeviceEventArgs)e;
					EventPanelInfo info = (EventPanelInfo)args.EntityArr[0];
					// Only AC215Commands.Event commands are shown. Limited operators also need the
					// event to pass CheckEvent.
					if (args.ACCommand == AC215Commands.Event)
						if (!Program.curOperator.Limited || MainGuiHelper.CheckEvent(info))
						{
							// Events whose real time is more than 24 hours before client start are
							// dropped. Example: a client started at 08:00 accepts events from
							// 08:00 the previous day. Later events give a negative value and always
							// pass.
							double lastHours = (Program.dtClientStart - info.dtEventReal).TotalHours;
							if (lastHours <= 24)
							{
								// The row is added before any popup work, so a failed popup never
								// hides the event from the grid.
								AddRow(info);
								PopupUserForm(e);
							}
						}
				}
				catch (System.Exception er)
				{
					RILCommonDebug.ErrorLog(er);
				}
			}
		}

		#endregion

		#endregion

		#region Protected methods

		/// <summary>
		/// When called off the UI thread, Invoke runs this same method on the grid's thread, where
		/// InvokeRequired is false and base.AddRow runs; the caller waits for it to finish.
		/// </summary>
		protected override void AddRow(object entity)
		{
			if (Program.frmMainObj.fEvents.grdStatus.InvokeRequired)
				Program.frmMainObj.fEvents.grdStatus.Invoke(new ObjectDelegate(AddRow), entity);
			else
				base.AddRow(entity);
		}

		#endregion

		#region Private methods

		private void PopupUserForm(EventArgs e)
		{
			// ToShowCamera and isShowed drive the finally block, which reports a failure only when
			// a camera window was wanted and not shown; caption names the attempted popup and text
			// holds any exception message.
			bool ToShowCamera = false;
			bool isShowed = false;
			string caption = "";
			string text = "";
			// Starts as an empty object so the finally block can still read info.tDesc and
			// info.IdPanel if the cast below fails.
			EventPanelInfo info = new EventPanelInfo();
			try
			{
				info = (EventPanelInfo)((DeviceEventArgs)e).EntityArr[0];
				// The operator check repeats Handler's check, because this method is written to
				// stand on its own.
				if (!Program.curOperator.Limited || MainGuiHelper.CheckEvent(info))
				{

					// When the reader has no entry in ReaderAccess, ac is null and no category
					// below opens a user popup or camera window; antipassback forwarding still
					// happens.
					ReaderAccessInfo ac = Program.frmMainObj.ReaderAccess.ContainsKey(info.IdReader) ?
									   Program.frmMainObj.ReaderAccess[info.IdReader] : null;

					// Only the minute and second of the configured close time are used and the
					// hour is ignored; for example 01:02:30 gives a 2 minute 30 second span. When
					// the timer is off the span is zero.
					TimeSpan tsAccess = (ac != null && ac.bCloseAccessByTimer)
											? new TimeSpan(0, ac.dtAccessTimeClose.Minute, ac.dtAccessTimeClose.Second)
											: new TimeSpan();
					TimeSpan tsPopup = (ac != null && ac.bClosePopupByTimer)
											? new TimeSpan(0, ac.dtPopupTimeClose.Minute, ac.dtPopupTimeClose.Second)
											: new TimeSpan();
					ToShowCamera = false;
					// Each category has the same shape: a user popup needs that category's flag on
					// ac plus a positive employee number, and a camera window needs bPopupEnabled,
					// a nonzero camera on the reader and that category's camera flag.
					switch ((eEventCategory)info.iEventType)
					{
						case eEventCategory.AccessGranted:
						case eEventCategory.LiveCheckGranted:
						case eEventCategory.EscortingGranted:

							if (ac != null)
							{
								if (ac.bGranted && info.IdEmpNum > 0
									)
									UserPopup(e, tsAccess);

								if (ac.bPopupEnabled)
								{
									if (info.ReaderInfo != null && info.ReaderInfo.iCamera != 0 &&
										info.ReaderInfo.bCameraGranted)
										ToShowCamera = true;
								}

							}
							break;
						case eEventCategory.AccessDenied:

							// Antipassback denials go to the status map whatever the reader's
							// access settings are.
							switch ((eEventDetailsAccessDenied)info.iEventSubType)
							{
								case eEventDetailsAccessDenied.ApbDenied:
								case eEventDetailsAccessDenied.HardwareAntipassback:
								case eEventDetailsAccessDenied.SoftwareAntipassback:
									SendAntipassToStatusMap(info);
									break;
								default:
									break;
							}

							if (ac != null)
							{
								if (ac.bDenied && info.IdEmpNum > 0
									)
									UserPopup(e, tsAccess);

								if (ac.bPopupEnabled)
								{
									if (info.ReaderInfo != null && info.ReaderInfo.iCamera != 0 &&
										info.ReaderInfo.bCameraDenied)
										ToShowCamera = true;
								}

							}
							break;

						// Live-check denials open nothing.
						case eEventCategory.LiveCheckDenied:
							break;

						case eEventCategory.AccessLogged:
						case eEventCategory.LiveCheckLogged:
						case eEventCategory.EscortingLogged:

							if (ac != null)
							{
								if (ac.bLogged && info.IdEmpNum > 0
									)
									UserPopup(e, tsAccess);

								if (ac.bPopupEnabled)
								{
									if (info.ReaderInfo != null &&
										info.ReaderInfo.iCamera != 0 &&
										info.ReaderInfo.bCameraLogged)
										ToShowCamera = true;
								}
							}
							break;
						case eEventCategory.RegularAccessRequest:

							if (ac != null)
							{
								if (ac.bRecorded && info.IdEmpNum > 0)
									UserPopup(e, tsAccess);

								if (ac.bPopupEnabled)
								{
									if (info.ReaderInfo != null &&
										info.ReaderInfo.iCamera != 0 &&
										info.ReaderInfo.bCameraRecorded)
										ToShowCamera = true;
								}
							}
							break;

						default:
							break;
					}

					// ToShowCamera is only set after info.ReaderInfo has been checked for null, so
					// the dereference below is covered.
					if (ToShowCamera)
					{
						switch ((eCameraPopupOption)info.ReaderInfo.iCameraOption)
						{
							// Without snapshot data isShowed stays false, so the finally block
							// records a failure for this caption.
							case eCameraPopupOption.SnapshotAndSaveToArchive:
								caption = Resources.Strings.strShowSnapshotAndSaveToArchive;
								if (info.CameraSnapshot != null && info.CameraSnapshot.Snapshot != null)
								{
									var image = (Image)conv.ConvertFrom(info.CameraSnapshot.Snapshot);
									// The second argument passed here is false.
									var employeeInfo = frmServerRequest.Employees_GetEmployeeByNumber(info.IdEmpNum, false);
									ShowSnapshotPopup(info, employeeInfo, image, tsPopup);
									isShowed = true;
								}
								break;
							case eCameraPopupOption.LiveView:
							case eCameraPopupOption.LiveViewAndSaveToArchive:
								caption = Resources.Strings.strPopupLiveVideoWindow;

                                // Camera types not listed here leave isShowed false and end up
                                // reported as failures.
                                switch (info.ReaderInfo.eCameraType)
                                {
                                    case eCameraType.CameraVallaFen:
                                        {
                                            var camera = frmServerRequest.CameraViTraxs_GetCameraVallaFenById(info.ReaderInfo.iCamera);
                                            if (camera != null && !Program.frmMainObj.VallafenFailed)
                                            {
                                                ShowCameraPopup(info, camera, tsPopup, false);
                                                isShowed = true;
                                            }
                                            break;
                                        }
                                    case eCameraType.HikVisionCamera:
                                        {
                                            // A return inside try still runs the finally block;
                                            // ToShowCamera is already true, so a missing license
                                            // or camera is recorded as a failed popup.
                                            if (!Program._LicenseInfo.bHikvision){ return; }

                                            var camera = frmServerRequest.HikVisionCameras_GetHikVisionCameraById(info.ReaderInfo.iCamera);
                                            if (camera == null || camera.Server == null) return;

                                            var hikVisionCameraObject = new HikVisionCameraObject(camera);
                                            // DoEvents runs queued window messages before
                                            // IsConnected is read; a camera that is not connected
                                            // at that point counts as a failure.
                                            Application.DoEvents();
                                            if (hikVisionCameraObject.IsConnected)
                                            {
                                                ShowCameraPopup(info, camera, tsPopup, false);
                                                isShowed = true;
                                            }
                                            break;
                                        }
                                    case eCameraType.DahuaCamera:
                                        {

                                            if (!Program._LicenseInfo.bDahua) { return; }

                                            var camera = frmServerRequest.Common_GetEntityById<DahuaCameraInfo>(info.ReaderInfo.iCamera);
                                            if (camera == null || camera.Server == null) return;

                                            // When the Dahua client is not initialised the case
                                            // ends with isShowed false, which is reported as a
                                            // failure.
                                            if (DahuaNetClient.Instance.IsInit)
                                            {
                                                var hikVisionCameraObject = new Brarenix.Musketeer.Shared.DahuaCamera.DahuaCameraObject(camera);
                                                Application.DoEvents();
                                                Thread.Sleep(50);
                                                if (hikVisionCameraObject.IsConnected)
                                                {
                                                    ShowCameraPopup(info, camera, tsPopup, false);
                                                    isShowed = true;
                                                }
                                            }
                                            break;
                                        }

                                }
								break;
						}
					}
				}
			}
			catch (System.Exception er)
			{
				// Keeping the exception message lets the failure record carry it instead of the
				// generic camera error string.
				RILCommonDebug.ErrorLog(er);
				text = er.Message;
			}
			finally
			{
				if (ToShowCamera)
				{
					if (!isShowed)
					{
						// An empty text means there was no exception, so the generic camera error
						// is used and a DeviceException naming the caption and the event
						// description is logged.
						if (String.IsNullOrEmpty(text))
						{
							text = Resources.Strings.strCamera_error;
							DeviceException errorException = new DeviceException(caption + " " + Resources.Strings.strFailed + " " + info.tDesc);
							RILCommonDebug.ErrorLog(errorException);
						}
						// The record carries the panel id, the current operator's name and id, and
						// this computer's name.
						frmServerRequest.Message_InsertMessageForm(caption, Resources.Strings.GetEngByName(caption), Resources.Strings.strFailed,
								"", " - " + text, "", info.IdPanel, Program.curOperator.tDesc,
								Program.curOperator.ID, Program._computerName, info.tDesc, "");
					}
				}

			}

		}

		/// <summary>
		/// A user popup needs write rights on events as well as the limited-operator check. Each
		/// call replaces frmPopupObj, and PopupForm shows it from a new thread.
		/// </summary>
		private void UserPopup(EventArgs e, TimeSpan ts)
		{
			EventPanelInfo info = (EventPanelInfo)((DeviceEventArgs)e).EntityArr[0];
			if (Program.curOperator.Events == eOperatorAuthorized.Write)
				if (!Program.curOperator.Limited || MainGuiHelper.CheckEvent(info))
				{
					frmPopupObj = new frmUserPopup(info, ts);
					PopupForm(e);
				}
		}

		/// <summary>
		/// Forwarded only while a status map child form is open; the first form registered under
		/// that key receives it.
		/// </summary>
		private static void SendAntipassToStatusMap(EventPanelInfo info)
		{
			if (frmMain.childForms.ContainsKey("frmStatusMap"))
				if (!Program.curOperator.Limited || MainGuiHelper.CheckEvent(info))
				{
					var fo = (frmStatusMap)frmMain.childForms["frmStatusMap"][0];
					fo.ReceiveAntipass(info);
				}
		}

		#endregion
	}
}
