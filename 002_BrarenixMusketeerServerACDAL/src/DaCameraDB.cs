/*
 * Maps Dahua camera entities between database rows and DahuaCameraInfo objects, and passes camera
 * activity on to subscribers. The constructor registers the class with the DahuaCameraNames
 * singleton as the data layer for DahuaCameraInfo. FillWithDataReader and FillToHashTable
 * translate in both directions using the same column names, and each camera's server is resolved
 * through DaServerDB. DoDahuaCommand and InsertEventDahuaRecording raise the DahuaCommand and
 * DahuaRecording events, logging handler exceptions instead of passing them to the caller.
 * DahuaCommandEventArgs carries the camera, command and recording duration to DahuaCommand
 * handlers.
 */
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;
using System;
using System.Collections;
using System.Data;

namespace Brarenix.Musketeer.Server.ACDAL
{
	public sealed class DaCameraDB : BaseDB<DaCameraDB>, IDahuaCamera, IGenOperation, IACComm
	{
		/// <summary>
		/// Instance lock that serializes the date check and event insertion in
		/// InsertEventDahuaRecording.
		/// </summary>
		private object SyncObj = new object();
		
		public DaCameraDB()
		{
			// Sets the base class's names to the shared camera names, then registers this instance
			// with it as the data layer for DahuaCameraInfo.
			names = DahuaCameraNames.Instance;
			names.AddDal(typeof(DahuaCameraInfo), this);
		}
		
		public event EventHandler<DahuaCommandEventArgs> DahuaCommand;
		
		public void DoDahuaCommand(DahuaCameraInfo info, eDahuaCommand cmd, TimeSpan dur)
		{
			try
			{
				// Does nothing when there are no subscribers; a handler exception is logged and
				// swallowed so it never reaches the caller.
				DahuaCommand?.Invoke(this, new DahuaCommandEventArgs(info, cmd, dur));
			}
			catch (Exception ex)
			{
				RILCommonDebug.ErrorLog(ex);
			}
		}
		
		public event EventHandler<EntityEventArgs> DahuaRecording;
		
		public EventPanelInfo InsertEventDahuaRecording(EventPanelInfo info)
		{
			AddFunctionality();
			EventPanelInfo ei;
			lock (SyncObj)
			{
				// A year below 1000, for example DateTime.MinValue with year 1, is rejected: the
				// error is logged, null is returned, and nothing is stored or raised.
				if (info.dtEventUpload.Year < 1000)
				{
					RILCommonDebug.ErrorLog(new Exception($"Wrong Date of Dahua Server  - {info.dtEventUpload.ToString()} "));
					return null;
				}
				ei = EventDB.Instance.InsertEvent(info);
			}
			// The event is raised after the lock is released, so handlers run without holding
			// SyncObj; their exceptions are logged, not thrown.
			try
			{
				DahuaRecording?.Invoke(this, new EntityEventArgs(ei, ei.ID));
			}
			catch (Exception ex)
			{
				RILCommonDebug.ErrorLog(ex);
			}
			return ei;
		}
		
		public override BaseEntityInfo FillWithDataReader(IDataReader dr)
		{
			var cameraInfo = new DahuaCameraInfo
			{
				ID = GetDataReaderItemGeneric(dr, DahuaCameraNames.Instance.GetIdName(), 0),
				tDesc = GetDataReaderItemGeneric(dr, "tCameraDesc", ""),
				Channel = GetDataReaderItemGeneric(dr, "iChannel", 1),
				SaveSnapshot = GetDataReaderItemGeneric(dr, "bMotionSnapshot", false),
				IsMotionDetection = GetDataReaderItemGeneric(dr, "bMotionDetector", false),
				Server = new DahuaServerInfo()
			};
			cameraInfo.Server.ID = GetDataReaderItemGeneric(dr, "dahuaServerid", 1);
			cameraInfo.MotionRecordTime = GetDataReaderItemGeneric(dr, "dtRecordMotionTime", 120);
			cameraInfo.IsRecordingMotion = GetDataReaderItemGeneric(dr, "bMotionRecording", false);
			// The server is replaced by the entity DaServerDB returns for the id in the column
			// named by DahuaServerNames, which falls back to id 0 when absent.
			cameraInfo.Server = BaseDB<DaServerDB>.Instance.GetEntityById<DahuaServerInfo>(GetDataReaderItemGeneric(dr, DahuaServerNames.Instance.GetIdName(), 0));
			return cameraInfo;
		}
		
		public override Hashtable FillToHashTable(BaseEntityInfo info)
		{
			var cam = (DahuaCameraInfo)info;
			var ht = new Hashtable();
			AddObj2Hash(ht, DahuaCameraNames.Instance.GetIdName(), cam.ID);
			AddObj2Hash(ht, "iChannel", cam.Channel);
			AddObj2Hash(ht, "tCameraDesc", cam.tDesc);
			// cam.Server must be non-null; only the server's id is stored.
			AddObj2Hash(ht, DahuaServerNames.Instance.GetIdName(), cam.Server.ID);
			AddObj2Hash(ht, "bMotionDetector", cam.IsMotionDetection);
			AddObj2Hash(ht, "bMotionRecording", cam.IsRecordingMotion);
			AddObj2Hash(ht, "dtRecordMotionTime", cam.MotionRecordTime);
			AddObj2Hash(ht, "bMotionSnapshot", cam.SaveSnapshot);
			return ht;
		}
		
		public void DeleteCameraEvents(int dahuaCameraid)
		{
			// Removes only this camera's event rows with event source 229 and event type below 6;
			// the camera row itself is left in place.
			const string query = "DELETE FROM tblEvents WHERE iEventType < 6 AND iEventSource = 229 AND CameraId = @dahuaCameraid";
			using (var cn = CreateConnection("DeleteCameraEvents"))
				using (var cmd = cn.CreateCommand())
				{
					cmd.CommandText = query;
					cmd.Parameters.Add(CreateParameter("@dahuaCameraid", dahuaCameraid));
					cmd.ExecuteNonQuery();
				}
		}
	}
	
	
	public sealed class DahuaCommandEventArgs : EventArgs
	{
		public DahuaCommandEventArgs(DahuaCameraInfo info, eDahuaCommand cmd, TimeSpan dur)
		{
			Info = info;
			Command = cmd;
			RecordingDuration = dur;
		}
		
		public DahuaCameraInfo Info { get; private set; }
		public eDahuaCommand Command { get; private set; }
		public TimeSpan RecordingDuration { get; private set; }
	}
}
