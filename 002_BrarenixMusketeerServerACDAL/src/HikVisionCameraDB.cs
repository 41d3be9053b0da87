/*
 * Stores HikVision cameras in tblHikVisionCameras and reads them back with their server attached.
 * FillHikVisionCameraWithDataReader turns rows into HikVisionCameraInfo but leaves Server unset;
 * each query method then resolves the server from the IdHikVisionServer column through
 * HikVisionServerDB. Writes go through FillHikVisionCameraToHashTable, which needs Server set, and
 * insert, update and delete report the change through RaiseEntityChanged. The delete methods
 * remove camera events from tblEvents in the same batch as the camera rows, reading the affected
 * cameras first so the notification can carry them. Connections are released in finally blocks or
 * using statements.
 */
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;

namespace Brarenix.Musketeer.Server.ACDAL
{
	public sealed class HikVisionCameraDB : BaseDB<HikVisionCameraDB> , IHikVisionCamera, IGeneralCComm, IACComm
	{
		
		/// <summary>
		/// Relative folder used as the directory part of recording file names.
		/// </summary>
		const string sVideoFolder = "Video";
		public HikVisionCameraDB()
		{
		}

		/// <summary>
		/// Builds a camera from the current row without its server; missing columns fall back to
		/// defaults such as channel 1 and a record time of DEFAULT_DATE plus 20 seconds. The casts
		/// assume the columns hold int, string, bool and DateTime values.
		/// </summary>
		private static HikVisionCameraInfo FillHikVisionCameraWithDataReader(IDataReader dr)
		{
			HikVisionCameraInfo cam = new HikVisionCameraInfo()
			{
				ID = (int)GetDataReaderItem(dr, "IdHikVisionCamera", 0),
				iChanel = (int)GetDataReaderItem(dr, "iChanel", 1),
				tDesc = (string)GetDataReaderItem(dr, "tHikVisionCameraDesc", ""),
				bMotionSnapshot = (bool)GetDataReaderItem(dr, "bMotionSnapshot", false),
				bMotionDetector = (bool)GetDataReaderItem(dr, "bMotionDetector", false),
				bRecordMotion = (bool)GetDataReaderItem(dr, "bRecordMotion", false),
				dtRecordMotionTime = (DateTime)GetDataReaderItem(dr, "dtRecordMotionTime", BaseEntityInfo.DEFAULT_DATE.AddSeconds(20)),
				SiteId = GetDataReaderItemGeneric(dr, "SiteId", 1),
			};
			return cam;
		}
		
		/// <summary>
		/// Keys match the table's column names; cam.Server must be non-null because only its ID is
		/// stored, as IdHikVisionServer.
		/// </summary>
		private static Hashtable FillHikVisionCameraToHashTable(HikVisionCameraInfo cam)
		{
			Hashtable hash = new Hashtable();
			AddObj2Hash(hash, "IdHikVisionCamera", cam.ID);
			AddObj2Hash(hash, "iChanel", cam.iChanel);
			AddObj2Hash(hash, "tHikVisionCameraDesc", cam.tDesc);
			AddObj2Hash(hash, "IdHikVisionServer", cam.Server.ID);
			AddObj2Hash(hash, "bMotionDetector", cam.bMotionDetector);
			AddObj2Hash(hash, "bRecordMotion", cam.bRecordMotion);
			AddObj2Hash(hash, "dtRecordMotionTime", cam.dtRecordMotionTime);
			AddObj2Hash(hash, "bMotionSnapshot", cam.bMotionSnapshot);
			AddObj2Hash(hash, "SiteId", cam.SiteId);
			return hash;
		}
		
		/// <summary>
		/// The lastInterface argument is ignored; both overloads ask the base GetID helper for an
		/// unused IdHikVisionCamera value in tblHikVisionCameras.
		/// </summary>
		public int GetFreeID(LastInterfaces lastInterface)
		{
			return GetFreeID();
		}

		public int GetFreeID()
		{
			return GetID("tblHikVisionCameras", "IdHikVisionCamera", int.MaxValue, "", false);
		}

		public string GetHikVisionCameraVideoFileName(int id)
		{
			// Combines the folder with a name built from the camera id and the current local time,
			// giving a relative path under Video.
			return Path.Combine(sVideoFolder, String.Format("rec_{0}_{1}.MP4", id, DateTime.Now.ToString("yyyyMMddMM_HHmmssff")));
		}

		public HikVisionCameraInfo[] GetHikVisionCameras()
		{
			IDbConnection cn = base.CreateConnection("GetHikVisionCameras");
			string qry = CreateSELECTExpr("tblHikVisionCameras");
			IDbCommand cmd = base.CreateCommand(qry, cn);
			List<HikVisionCameraInfo> list = new List<HikVisionCameraInfo>();
			IDataReader dr = null;
			try
			{
				dr = cmd.ExecuteReader();
				while (dr.Read())
				{
					HikVisionCameraInfo cam = FillHikVisionCameraWithDataReader(dr);
					// Each row makes its own server lookup; a missing IdHikVisionServer column
					// gives id 0.
					cam.Server = BaseDB<HikVisionServerDB>.Instance.GetHikVisionServerById((int)GetDataReaderItem(dr, "IdHikVisionServer", 0));
					list.Add(cam);
				}
			}
			finally
			{
				if (dr != null)
					dr.Close();
				base.FreeConnection(cn);
			}
			return list.ToArray();
		}

		public int GetHikVisionCamerasCount()
		{
			IDbConnection cn = CreateConnection("GetHikVisionCamerasCount");
			IDbCommand cmd = CreateCommand("SELECT COUNT(*) FROM tblHikVisionCameras", cn);
			try
			{
				// A null scalar is treated as zero cameras.
				return (int)(cmd.ExecuteScalar() ?? 0);
			}
			finally
			{
				FreeConnection(cn);
			}
		}

		public HikVisionCameraInfo[] GetHikVisionCameraByIdHikVisionServer(int IdHikVisionServer)
		{
			IDbConnection cn = CreateConnection("GetHikVisionCameraByIdHikVisionServer");
			string expr = FilterBuilder("IdHikVisionServer", IdHikVisionServer, OperatorsEnum.Equal);
			string qry = CreateSELECTExpr("tblHikVisionCameras", expr);
			IDbCommand cmd = base.CreateCommand(qry, cn);
			IDataReader dr = null;
			List<HikVisionCameraInfo> list = new List<HikVisionCameraInfo>();
			try
			{
				dr = cmd.ExecuteReader();
				HikVisionServerInfo server = null;
				// The server is looked up once, on the first row, and that one instance is shared
				// by every camera returned; with no rows, no lookup is made and an empty array
				// results.
				if (dr.Read())
				{
					server = BaseDB<HikVisionServerDB>.Instance.GetHikVisionServerById(IdHikVisionServer);
					var hviCam = FillHikVisionCameraWithDataReader(dr);
					hviCam.Server = server;
					list.Add(hviCam);
				}
				while (dr.Read())
				{
					var hviCam = FillHikVisionCameraWithDataReader(dr);
					hviCam.Server = server;
					list.Add(hviCam);
				}
			}
			finally
			{
				if (dr != null)
					dr.Close();
				FreeConnection(cn);
			}
			return list.ToArray();
		}

		public HikVisionCameraInfo GetHikVisionCameraById(int IdHikVisionCamera)
		{
			IDbConnection cn = CreateConnection("GetHikVisionCameraById");
			string expr = FilterBuilder("IdHikVisionCamera", IdHikVisionCamera, OperatorsEnum.Equal);
			string qry = CreateSELECTExpr("tblHikVisionCameras", expr);
			IDbCommand cmd = base.CreateCommand(qry, cn);
			IDataReader dr = null;
			try
			{
				dr = cmd.ExecuteReader();
				// Only the first matching row is used; null is returned when no row matches.
				if (dr.Read())
				{
					HikVisionCameraInfo cam = FillHikVisionCameraWithDataReader(dr);
					cam.Server = BaseDB<HikVisionServerDB>.Instance.GetHikVisionServerById((int)GetDataReaderItem(dr, "IdHikVisionServer", 0));
					return cam;
				}
			}
			finally
			{
				if (dr != null)
					dr.Close();
				FreeConnection(cn);
			}
			return null;
		}

		public bool HasHikVisionCameras()
		{
			IDbConnection cn = base.CreateConnection("HasHikVisionCameras");
			string qry = CreateSELECTCOUNTExpr("tblHikVisionCameras", "");
			IDbCommand cmd = base.CreateCommand(qry, cn);
			try
			{
				return ((int)cmd.ExecuteScalar()) > 0;
			}
			finally
			{
				base.FreeConnection(cn);
			}
		}

		public int InsertHikVisionCamera(HikVisionCameraInfo HikVisionCamera)
		{
			IDbConnection cn = base.CreateConnection("InsertHikVisionCamera");
			// The free id is written into the passed object before the insert, so it stays changed
			// even when no row is inserted and 0 is returned.
			HikVisionCamera.ID = GetFreeID();
			string qry = CreateINSERTExpr("tblHikVisionCameras", FillHikVisionCameraToHashTable(HikVisionCamera), false);
			try
			{
				if (base.CreateCommand(qry, cn).ExecuteNonQuery() > 0)
				{
					RaiseEntityChanged(HikVisionCamera, EntityAction.Insert);
					return HikVisionCamera.ID;
				}
				return 0;
			}
			finally
			{
				base.FreeConnection(cn);
			}
		}

		public void UpdateHikVisionCamera(HikVisionCameraInfo HikVisionCamera)
		{
			IDbConnection cn = base.CreateConnection("UpdateHikVisionCamera");
			string expr = FilterBuilder("IdHikVisionCamera", HikVisionCamera.ID, OperatorsEnum.Equal);
			string qry = CreateUPDATEExpr("tblHikVisionCameras", expr, FillHikVisionCameraToHashTable(HikVisionCamera));
			try
			{
				base.CreateCommand(qry, cn).ExecuteNonQuery();
				// The Update notification is raised whatever number of rows the statement changed,
				// including none.
				RaiseEntityChanged(HikVisionCamera, EntityAction.Update);
			}
			finally
			{
				base.FreeConnection(cn);
			}
		}

		public void DeleteHikVisionCamera(int IdHikVisionCamera)
		{
			// Read before deleting so the Delete notification can carry the camera; if no camera
			// is found, the statements still run but no notification is raised.
			var deletedCam = GetHikVisionCameraById(IdHikVisionCamera);
			using (IDbConnection cn = CreateConnection("DeleteHikVisionCamera"))
				using (var cmd = cn.CreateCommand())
				{
					// Both statements run in one batch and share the parameter; this camera's
					// event rows with source 228 and type below 6 are deleted first.
					cmd.CommandText = @"DELETE FROM tblEvents WHERE iEventType < 6 AND iEventSource = 228 AND CameraId=@IdHikVisionCamera;
                                    DELETE FROM tblHikVisionCameras WHERE IdHikVisionCamera=@IdHikVisionCamera;";
					cmd.Parameters.Add(CreateParameter("@IdHikVisionCamera", IdHikVisionCamera));
					cmd.ExecuteNonQuery();
				}
			if (deletedCam != null)
				RaiseEntityChanged(deletedCam, EntityAction.Delete);
		}

		internal void DeleteHikVisionCameraByServerID(int IdHikVisionServer)
		{
			var deletedCam = GetHikVisionCameraByIdHikVisionServer(IdHikVisionServer);
			using (IDbConnection cn = CreateConnection("DeleteHikVisionCameraByServerID"))
				using (var cmd = cn.CreateCommand())
				{
					// The subquery finds the server's cameras, so the events must be deleted
					// before the second statement removes those camera rows.
					cmd.CommandText = @"DELETE FROM tblEvents WHERE iEventType < 6 AND iEventSource = 228 AND CameraId IN (SELECT IdHikVisionCamera FROM tblHikVisionCameras WHERE IdHikVisionServer=@IdHikVisionServer);
                                    DELETE FROM tblHikVisionCameras WHERE IdHikVisionServer=@IdHikVisionServer;";
					cmd.Parameters.Add(CreateParameter("@IdHikVisionServer", IdHikVisionServer));
					cmd.ExecuteNonQuery();
				}
			if (deletedCam != null)
				RaiseEntityChanged(deletedCam, EntityAction.Delete);
		}
	}
}
