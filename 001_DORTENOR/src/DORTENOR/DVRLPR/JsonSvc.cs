/*
 * Wraps one JavaScriptSerializer for JSON conversion and defines WebTriggerEntry, a row shape
 * built from a DataRow whose lower-case property names become the JSON keys.
 */
using System;
using System.Data;
using System.Web.Script.Serialization;

namespace DORTENOR.DVRLPR {
	class WebTriggerEntry {
		public int id { get; set; }
		public int rev { get; set; }
		public string plate_num { get; set; }
		public string norm_plate_num { get; set; }
		public string plate_tag { get; set; }

		public static explicit operator WebTriggerEntry(DataRow dr)
		{
			WebTriggerEntry result = new WebTriggerEntry();
			result.id              = (int)   dr["id"];
			result.rev             = (int)   dr["rev"];
			result.plate_num       = (string)dr["plate_num"];
			result.norm_plate_num  = (string)dr["norm_plate_num"];
			// A database null in plate_tag becomes an empty string; the other columns are cast
			// directly.
			result.plate_tag       = dr["plate_tag"] is DBNull ? "" : (string)dr["plate_tag"];
			return result;
		}
	}
	class JsonSvc {
		static JavaScriptSerializer _serializer;
		/// <summary>
		/// The serializer field is static, so each new instance replaces the one all instances use.
		/// </summary>
		public JsonSvc() {
			_serializer = new JavaScriptSerializer();
		}

		public string Serialize(object arg) {
			return _serializer.Serialize(arg);
		}

		public T Deserialize<T>(string arg) {
			return _serializer.Deserialize<T>(arg);
		}
	}

}
