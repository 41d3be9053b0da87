/*
 * Maps one row of extended panel options between the database and HlxExtendedOptionInfo, keyed by
 * PanelId. Reads come from ViewHlxPanel through a data reader, which
 * FillHlxExtendedOptionWithDataReader turns into an object. Writes go to tblHlxExtendedOptions,
 * where FillHlxExtendedOptionToHashTable supplies the column-to-value pairs for the INSERT or
 * UPDATE builders. Each operation opens its own connection and frees it in a finally block, so
 * calls share no connection state. Insert assigns a fresh ID from GetFreeID before writing, and
 * only the update path raises an entity-changed event.
 */
using System.Collections;

using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;

using System.Data;


namespace Brarenix.Musketeer.Server.ACDAL
{
  public sealed class HlxExtendedOptionDB : BaseDB<HlxExtendedOptionDB>, IHlxExtendedOption, IACComm
  {
    #region IDataReader

    #region Fill Structure

    /// <summary>
    /// Builds the object from the reader's current row, so the caller must already have called Read
    /// and got true. Each column is fetched with a fallback value whose type matches the cast:
    /// iEventFilterCount falls back to the byte 10, and every flag falls back to false.
    /// </summary>
    internal static HlxExtendedOptionInfo FillHlxExtendedOptionWithDataReader(IDataReader dr)
    {
      HlxExtendedOptionInfo info = new HlxExtendedOptionInfo();

      info.ID = (int)GetDataReaderItem(dr, "PanelId", 0);
      info.bStandardCEN = (bool)GetDataReaderItem(dr, "bStandardCEN", false);
      // The fallback is written as (byte)10 because the result is unboxed straight to byte, and a
      // boxed int would fail that cast with InvalidCastException.
      info.iEventFilterCount = (byte)GetDataReaderItem(dr, "iEventFilterCount", (byte)10);
      info.bAccessMemory = (bool)GetDataReaderItem(dr, "bAccessMemory", false);
      info.bAccessSystemStatus = (bool)GetDataReaderItem(dr, "bAccessSystemStatus", false);
      info.bAccessArmInstant = (bool)GetDataReaderItem(dr, "bAccessArmInstant", false);
      info.bLowBattery = (bool)GetDataReaderItem(dr, "bLowBattery", false);
      info.bPowerFail = (bool)GetDataReaderItem(dr, "bPowerFail", false);
      info.bTamper = (bool)GetDataReaderItem(dr, "bTamper", false);
      info.bSupervision = (bool)GetDataReaderItem(dr, "bSupervision", false);
      info.bDialerFail = (bool)GetDataReaderItem(dr, "bDialerFail", false);
      info.bLineFail = (bool)GetDataReaderItem(dr, "bLineFail", false);
      info.bPanic = (bool)GetDataReaderItem(dr, "bPanic", false);

      return info;
    }

    /// <summary>
    /// The keys are the same column names the reader side uses, so a row written here reads back
    /// into the same fields. PanelId is included as a value, and the update also uses it in its
    /// filter.
    /// </summary>
    private static Hashtable FillHlxExtendedOptionToHashTable(HlxExtendedOptionInfo info)
    {
      Hashtable hashtable = new Hashtable();

      AddObj2Hash(hashtable, "PanelId", info.ID);
      AddObj2Hash(hashtable, "bStandardCEN", info.bStandardCEN);
      AddObj2Hash(hashtable, "iEventFilterCount", info.iEventFilterCount);
      AddObj2Hash(hashtable, "bAccessMemory", info.bAccessMemory);
      AddObj2Hash(hashtable, "bAccessSystemStatus", info.bAccessSystemStatus);
      AddObj2Hash(hashtable, "bAccessArmInstant", info.bAccessArmInstant);
      AddObj2Hash(hashtable, "bLowBattery", info.bLowBattery);
      AddObj2Hash(hashtable, "bPowerFail", info.bPowerFail);
      AddObj2Hash(hashtable, "bTamper", info.bTamper);
      AddObj2Hash(hashtable, "bSupervision", info.bSupervision);
      AddObj2Hash(hashtable, "bDialerFail", info.bDialerFail);
      AddObj2Hash(hashtable, "bLineFail", info.bLineFail);
      AddObj2Hash(hashtable, "bPanic", info.bPanic);

      return hashtable;
    }

    #endregion Fill Structure

    #endregion IDataReader

    #region IHlxExtendedOption Members

    /// <summary>
    /// Asks for a free PanelID starting from 1000. If that first lookup returns 32001, it runs once
    /// more with the last argument set to true and returns the second result as is.
    /// </summary>
    public int GetFreeID()
    {
      int id = GetID("tblHlxExtendedOptions", "PanelID", 1000, "", false);
      if (id == 32001)
        id = GetID("tblHlxExtendedOptions", "PanelID", 1000, "", true);

      return id;
    }

    /// <summary>
    /// Returns null when no row matches the id; if several rows match, only the first is read. The
    /// read source is ViewHlxPanel, not the table the writes target.
    /// </summary>
    public HlxExtendedOptionInfo GetHlxExtendedOptionInfo(int id)
    {
      IDbConnection con = CreateConnection("GetHlxExtendedOptionInfo");

      string filter = FilterBuilder("PanelId", id);
      string query = CreateSELECTExpr("ViewHlxPanel", filter);

      IDbCommand com = CreateCommand(query, con);
      HlxExtendedOptionInfo info = null;

      IDataReader dr = null;
      try
      {
        dr = com.ExecuteReader();

        if (dr.Read())
          info = FillHlxExtendedOptionWithDataReader(dr);
      }
      finally
      {
        // The reader stays null if ExecuteReader threw, hence the check. Otherwise it is closed
        // before the connection is handed back.
        if (dr != null)
          dr.Close();

        FreeConnection(con);
      }

      return info;
    }

    /// <summary>
    /// Overwrites info.ID with a fresh ID, so any ID the caller set is discarded and the caller's
    /// object carries the new ID afterwards. No event is raised.
    /// </summary>
    internal void InsertHlxExtendedOptionInfo(HlxExtendedOptionInfo info)
    {
      info.ID = GetFreeID();

      IDbConnection con = CreateConnection("InsertHlxExtendedOptionInfo");

      string query = CreateINSERTExpr("tblHlxExtendedOptions", FillHlxExtendedOptionToHashTable(info));

      try
      {
        CreateCommand(query, con).ExecuteNonQuery();
      }
      finally
      {
        FreeConnection(con);
      }
    }

    /// <summary>
    /// Behaves as the two-argument overload with hidden set to false.
    /// </summary>
    public void UpdateHlxExtendedOptionInfo(HlxExtendedOptionInfo info)
    {
      UpdateHlxExtendedOptionInfo(info, false);
    }

    public void UpdateHlxExtendedOptionInfo(HlxExtendedOptionInfo info, bool hidden)
    {
      IDbConnection con = CreateConnection("UpdateHlxExtendedOptionInfo");

      string filter = FilterBuilder("PanelId", info.ID);
      string query = CreateUPDATEExpr("tblHlxExtendedOptions", filter, FillHlxExtendedOptionToHashTable(info));

      try
      {
        CreateCommand(query, con).ExecuteNonQuery();

        #region Entity Event

        // Raised only after ExecuteNonQuery returns without throwing, so listeners never hear of a
        // failed update; hidden is passed through unchanged. The affected row count is ignored, so
        // an ID that matches no row still raises the event.
        RaiseEntityChanged(info, EntityAction.Update, hidden);

        #endregion Entity Event
      }
      finally
      {
        FreeConnection(con);
      }
    }

    /// <summary>
    /// Deletes by PanelId without checking how many rows went, and raises no event.
    /// </summary>
    internal void DeleteHlxExtendedOptionInfo(int id)
    {
      IDbConnection con = CreateConnection("DeleteHlxExtendedOptionInfo");

      string filter = FilterBuilder("PanelId", id);
      string query = CreateDELETEExpr("tblHlxExtendedOptions", filter);

      try
      {
        CreateCommand(query, con).ExecuteNonQuery();
      }
      finally
      {
        FreeConnection(con);
      }
    }

    #endregion IHlxExtendedOption Members
  }
}
