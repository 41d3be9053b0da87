using System;
using System.Collections.Generic;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Client
{
	/// <summary>
	/// Static shared state: two async call results and an integer-keyed entity dictionary; no
	/// methods act on them here.
	/// </summary>
	public static class EventHelper
	{
		#region Fields

		public static IAsyncResult ChangePanelStatusResult;
		public static IAsyncResult ChangeNetworkStatusResult;
		public static Dictionary<Int32, BaseEntityInfo> UpdateItems = new Dictionary<int, BaseEntityInfo>();
		#endregion
	}
}
