/*
 * Holds one database command parameter: name, DbType, size and value. For name, size and value it
 * also records whether each was ever assigned, so a deliberate size 0 or null value can be told
 * apart from one never set.
 */
using System.Data;
using System.Data.SQLite;

using CoreLogger = DORTENOR.DVRLPR.Core.Log;
using DORTENOR.DVRLPR.Core;
using DORTENOR.DVRLPR.Core.Helpers.Extensions;

namespace DORTENOR.DVRLPR
{
	public class DBParam
	{
		private string _name;
		public DbType type;
		private int _size;
		private object _value;

		/// <summary>
		/// Only the property setters set these flags, and nothing resets them to false.
		/// </summary>
		private bool _name_set = false;
		private bool _size_set = false;
		private bool _value_set = false;

		public DBParam()
		{
		}//DBParam()

		public string name
		{
			get { return _name; }
			set { _name_set = true; _name = value; }
		}//name{}

		public int size
		{
			get { return _size; }
			set { _size_set = true; _size = value; }
		}//size{}

		public object value
		{
			get { return _value; }
			set { _value_set = true; _value = value; }
		}//value{}

		public bool name_set { get { return _name_set; } }
		public bool size_set { get { return _size_set; } }
		public bool value_set { get { return _value_set; } }

	}


} //namespace DORTENOR.DVRLPR
