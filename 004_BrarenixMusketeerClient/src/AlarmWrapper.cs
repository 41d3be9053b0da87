/*
 * Listens for alarm events, adds each alarm to the events grid and carries out the alarm's handler
 * settings for this computer. For alarms no older than client start, every handler entry matching
 * this PC can play a sound and open a live or snapshot camera window. Afterwards the alarm goes to
 * an open status map, or, if that fails, to a message popup, and a manual output group may raise a
 * close dialog. Operator rights and the limited-operator filter gate these popups.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Media;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;

namespace Brarenix.Musketeer.Client
{
	public class AlarmWrapper : AddRowAndPopupFormWrapper
	{
		#region Fields
		private static AlarmWrapper inst;
		public static AlarmWrapper Instance
		{
			// Created on first read; the constructor subscribes it to the alarm stream at that
			// point.
			get { return inst ?? (inst = new AlarmWrapper()); }
		}
		private readonly ImageConverter conv = new ImageConverter();
		#endregion

		#region Constructors

		private AlarmWrapper()
		{
			MessageHandler.Instance.AlarmsEventReceived += Handler;
		}
		#endregion

		#region Public methods

		public override void Dispose()
		{
			base.Dispose();
			MessageHandler.Instance.AlarmsEventReceived -= Handler;
		}
		#region IHandlerable Members

		public override void Handler(object sndr, EventArgs e)
		{
			base.Handler(sndr, e);
			if (Active)
			{
				try
				{
					// The whole AlarmInfo becomes the grid row, not just its EventInfo; exceptions
					// from either step are logged.
					AddRow(((DeviceEventArgs)e).EntityArr[0]);
					AlarmHandler(e);
				}
				catch (System.Exception er)
				{
					RILCommonDebug.ErrorLog(er);
				}
			}
		}

		#endregion

		/// <summary>
		/// Shows the message popup only when at least one handler entry for this computer has
		/// bMessge set.
		/// </summary>
		public void PopupMessage(AlarmInfo ev)
		{
			if (ev.HandlersArray.Any(la => la.bMessge && la.tPCName == Program._computerName))
			{
				AlarmPopup(ev);
			}
		}

		/// <summary>
		/// Requires write rights on events and, for limited operators, CheckAlarm to pass;
		/// PopupForm shows the form from a new thread.
		/// </summary>
		public void AlarmPopup(AlarmInfo ev)
		{
			if (Program.curOperator.Events == eOperatorAuthorized.Write)
				if (!Program.curOperator.Limited || MainGuiHelper.CheckAlarm(ev))
				{
					frmPopupObj = new frmAlarmMessage();
					((frmAlarmMessage)frmPopupObj).InitializeForm(ev);
					PopupForm(ev);
					frmPopupObj = null;
				}
		}

		/// <summary>
		/// Same marshalling as the access wrapper: Invoke re-enters this method on the grid's
		/// thread, which then calls base.AddRow.
		/// </summary>
		protected override void AddRow(object entity)
		{
			if (Program.frmMainObj.fEvents.grdStatus.InvokeRequired)
				Program.frmMainObj.fEvents.grdStatus.Invoke(new ObjectDelegate(AddRow), entity);
			else
				base.AddRow(entity);
		}

		/// <summary>
		/// Only operators with write rights on networks get the output group close dialog.
		/// </summary>
		public void OutputGroupClosePopup(AlarmInfo ev)
		{
			if (Program.curOperator.Networks == eOperatorAuthorized.Write)
			{
				frmOutputGroupClose.Show(frmMain.myDockingManager, ev);
			}
		}

		#endregion

		#region Private methods

		/// <summary>
		/// False when no status map is open or its ReceiveAlarm returns false; the &amp;&amp; stops
		/// the lookup when the form is missing.
		/// </summary>
		private static bool SendAlarmToStatusMap(AlarmInfo alarm)
		{
			return frmMain.childForms.ContainsKey("frmStatusMap") &&((frmStatusMap)frmMain.childForms["frmStatusMap"][0]).ReceiveAlarm(alarm);
		}

		private void AlarmHandler(EventArgs e)
		{
			DeviceEventArgs args = (DeviceEventArgs)e;
			AlarmInfo alarm = (AlarmInfo)args.EntityArr[0];
			alarm.PopupHandler = this;

			if (!Program.curOperator.Limited || MainGuiHelper.CheckEvent(alarm.EventInfo))
			{
				// Unlike access events, which allow 24 hours, sounds and cameras here need an
				// event time at or after client start. Older alarms skip them but still reach the
				// status map and the output group steps below.
				if (alarm.EventInfo.dtEventReal >= Program.dtClientStart)
				{
                    // Each matching handler entry acts separately, so two entries for this PC give
                    // two sounds and two camera windows.
                    foreach (var la in alarm.HandlersArray.Where(la => la.tPCName == Program._computerName))
					{
						// Sound failures, such as a bad path, are logged and do not stop the
						// camera step.
						if (la.bSound && !String.IsNullOrEmpty(alarm.EventInfo.LinksInfo.tPath))
						{
							try
							{
								var player = new SoundPlayer(alarm.EventInfo.LinksInfo.tPath);
								player.Play();
							}
							catch (System.Exception er)
							{
								RILCommonDebug.ErrorLog(er);
							}
						}

						if (la.bCamera && alarm.EventInfo.LinksInfo.iCamera != 0)
						{
							EventPanelInfo info = alarm.EventInfo;
							// Only minute and second count; for example a close time of 00:00:45
							// gives a 45 second window, and a non-closable window gets a zero
							// span.
							TimeSpan ts =
								alarm.EventInfo.LinksInfo.eCameraCloseWindow == eCameraCloseWindow.Closable
									? new TimeSpan(0, alarm.EventInfo.LinksInfo.dtCameraTimeClose.Minute,
									               alarm.EventInfo.LinksInfo.dtCameraTimeClose.Second)
									: new TimeSpan();

							switch (alarm.EventInfo.LinksInfo.eCameraPopupOption)
							{
								case eCameraPopupOption.LiveView:
								case eCameraPopupOption.LiveViewAndSaveToArchive:
                                    // ShowCameraPopup picks the window by the camera's runtime
                                    // type.
                                    BaseEntityInfo camera = frmServerRequest.mProtocol_GetCameraByTypeAndID(
                                        alarm.EventInfo.LinksInfo.eCameraType,
										alarm.EventInfo.LinksInfo.iCamera);
									ShowCameraPopup(info, camera, ts, false);
									break;
								case eCameraPopupOption.SnapshotAndSaveToArchive:
									// A missing or empty snapshot is logged and skipped instead of
									// being converted.
									if (alarm.EventInfo.CameraSnapshot == null 
										|| alarm.EventInfo.CameraSnapshot.Snapshot == null 
										|| alarm.EventInfo.CameraSnapshot.Snapshot.Length==0)
									{
										RILCommonDebug.DBG("No Snapshot "+alarm.EventInfo.dtEventReal.ToString());
										break;
									}
									var image = (Image)conv.ConvertFrom(alarm.EventInfo.CameraSnapshot.Snapshot);
                                    EmployeeInfo employee = null;
									// An employee number of zero means no employee lookup, and a
									// null employee is passed on.
									if (alarm.EventInfo.IdEmpNum != 0)
									{
										employee = frmServerRequest.Employees_GetEmployeeByNumber(alarm.EventInfo.IdEmpNum, false);
									}
									ShowSnapshotPopup(alarm.EventInfo, employee, image, ts);
									break;
							}
						}
					}
				}
				if (!SendAlarmToStatusMap(alarm))
				{
					PopupMessage(alarm);
				}
				if (alarm.EventInfo.LinksInfo.bGlobalOutputManual)
				{
					OutputGroupClosePopup(alarm);
				}
			}
		}

		#endregion
	}
}
