/*
 * Maps a panel's GPRS settings between the database and HlxGprsInfo, keyed by PanelId. Rows are
 * read from ViewHlxPanel into an object, with a fallback for each column. Objects are turned into
 * column-to-value pairs for INSERT and UPDATE on tblHlxGprs. Each operation opens and frees its
 * own connection, and only update raises an entity-changed event.
 */
using System.Collections;

using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;

using System.Data;



namespace Brarenix.Musketeer.Server.ACDAL
{
  public sealed class HlxGprsDB : BaseDB<HlxGprsDB>, IHlxGprs, IACComm
  {
    #region IDataReader

    #region Fill Structure

    internal static HlxGprsInfo FillHlxGprsWithDataReader(IDataReader dr)
    {
      HlxGprsInfo info = new HlxGprsInfo();

      info.ID = (int)GetDataReaderItem(dr, "PanelId", 0);
      info.tAPN = (string)GetDataReaderItem(dr, "tAPN", "uinternet");
      info.tUserName = (string)GetDataReaderItem(dr, "tUserName", "");
      info.tPassword = (string)GetDataReaderItem(dr, "tPassword", "");
      info.wIp[0] = (byte)GetDataReaderItem(dr, "wGprsIp1", (byte)192);
      info.wIp[1] = (byte)GetDataReaderItem(dr, "wGprsIp2", (byte)168);
      info.wIp[2] = (byte)GetDataReaderItem(dr, "wGprsIp3", (byte)10);
      info.wIp[3] = (byte)GetDataReaderItem(dr, "wGprsIp4", (byte)10);
      info.iServerPort = (int)GetDataReaderItem(dr, "iServerPort", 1545);
      info.iListenPort = (int)GetDataReaderItem(dr, "iListenPort", 200);

      return info;
    }

    /// <summary>
    /// The loop builds the address column names from the index: for example, i = 2 writes wIp[2]
    /// under wGprsIp3, matching the names the reader uses.
    /// </summary>
    private static Hashtable FillHlxGprsToHashTable(HlxGprsInfo info)
    {
      Hashtable hashtable = new Hashtable();

      AddObj2Hash(hashtable, "PanelId", info.ID);
      AddObj2Hash(hashtable, "tAPN", info.tAPN);
      AddObj2Hash(hashtable, "tUserName", info.tUserName);
      AddObj2Hash(hashtable, "tPassword", info.tPassword);
      for (int i = 0; i < 4; i++)
      {
        AddObj2Hash(hashtable, "wGprsIp" + (i + 1).ToString(), info.wIp[i]);
      }
      AddObj2Hash(hashtable, "iServerPort", info.iServerPort);
      AddObj2Hash(hashtable, "iListenPort", info.iListenPort);

      return hashtable;
    }

    #endregion Fill Structure

    #endregion IDataReader

    #region IHlxGprs Members
    /// <summary>
    /// Returns null when no row matches PanelId, and only the first row is read. The reader is
    /// closed before the connection is freed.
    /// </summary>
    public HlxGprsInfo GetHlxGprsInfo(int id)
    {
      IDbConnection con = CreateConnection("GetHlxGprsInfo");

      string filter = FilterBuilder("PanelId", id);
      string query = CreateSELECTExpr("ViewHlxPanel", filter);

      IDbCommand com = CreateCommand(query, con);
      HlxGprsInfo info = null;

      IDataReader dr = null;
      try
      {
        dr = com.ExecuteReader();

        if (dr.Read())
          info = FillHlxGprsWithDataReader(dr);
      }
      finally
      {
        if (dr != null)
          dr.Close();

        FreeConnection(con);
      }

      return info;
    }

    /// <summary>
    /// Unlike the other two classes, no fresh ID is taken here; the row is written under whatever
    /// info.ID already holds.
    /// </summary>
    internal void InsertHlxGprsInfo(HlxGprsInfo info)
    {
      IDbConnection con = CreateConnection("InsertHlxGprsInfo");

      string query = CreateINSERTExpr("tblHlxGprs", FillHlxGprsToHashTable(info));

      try
      {
        CreateCommand(query, con).ExecuteNonQuery();
      }
      finally
      {
        FreeConnection(con);
      }
    }

    public void UpdateHlxGprsInfo(HlxGprsInfo info)
    {
      UpdateHlxGprsInfo(info, false);
    }

    /// <summary>
    /// The update filter uses info.ID. The event is raised only if ExecuteNonQuery does not throw,
    /// even when no row matched.
    /// </summary>
    public void UpdateHlxGprsInfo(HlxGprsInfo info, bool hidden)
    {
      IDbConnection con = CreateConnection("UpdateHlxGprsInfo");

      string filter = FilterBuilder("PanelId", info.ID);
      string query = CreateUPDATEExpr("tblHlxGprs", filter, FillHlxGprsToHashTable(info));

      try
      {
        CreateCommand(query, con).ExecuteNonQuery();

        #region Entity Event

        RaiseEntityChanged(info, EntityAction.Update, hidden);

        #endregion Entity Event
      }
      finally
      {
        FreeConnection(con);
      }
    }

    /// <summary>
    /// Deletes by PanelId and raises no event.
    /// </summary>
    internal void DeleteHlxGprsInfo(int id)
    {
      IDbConnection con = CreateConnection("DeleteHlxGprsInfo");

      string filter = FilterBuilder("PanelId", id);
      string query = CreateDELETEExpr("tblHlxGprs", filter);

      try
      {
        CreateCommand(query, con).ExecuteNonQuery();
      }
      finally
      {
        FreeConnection(con);
      }
    }

    #endregion IHlxGprs Members
  }
}
