/*
 * Maps a panel's general security settings between the database and HlxGeneralSecurityInfo, keyed
 * by PanelId. On the reader side, the eHlxPanelType column picks the concrete class: HLX20 rows
 * become HlxGeneralSecurity20Info with four extra fields, and HLX40 rows become the base class. On
 * the hashtable side, those extra columns are written only for the HLX20 subclass. Reads come from
 * ViewHlxPanel, writes go to tblHlxGeneralSecurity, and every operation opens and frees its own
 * connection. Insert takes a fresh ID from GetFreeID, and only update raises an entity-changed
 * event.
 */
using System.Collections;

using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;

using System.Data;


namespace Brarenix.Musketeer.Server.ACDAL
{
  public sealed class HlxGeneralSecurityDB : BaseDB<HlxGeneralSecurityDB>, IHlxGeneralSecurity, IACComm
  {
    #region IDataReader

    #region Fill Structure

    /// <summary>
    /// Expects the reader to be positioned on a row. The panel type decides which class is built
    /// and which type-specific columns are read; the shared columns are then filled on whichever
    /// instance was created.
    /// </summary>
    internal static HlxGeneralSecurityInfo FillHlxGeneralSecurityWithDataReader(IDataReader dr)
    {
      HlxGeneralSecurityInfo info = null;

      // A missing panel type falls back to HLX20. Any value that matches neither case leaves info
      // null, so the first shared assignment below throws NullReferenceException.
      switch ((eHLXPanelType)(byte)GetDataReaderItem(dr, "eHlxPanelType", (byte)eHLXPanelType.HLX20))
      {
        // HLX20 rows carry the partition number and the medical, fire and wire sounder flags,
        // which only the subclass has fields for.
        case eHLXPanelType.HLX20:
          info = new HlxGeneralSecurity20Info();
          (info as HlxGeneralSecurity20Info).iPartitionNumber = (int)GetDataReaderItem(dr, "iPartitionNumber", 0);
          (info as HlxGeneralSecurity20Info).bMedicalAlert = (bool)GetDataReaderItem(dr, "bMedicalAlert", false);
          (info as HlxGeneralSecurity20Info).bFireAlert = (bool)GetDataReaderItem(dr, "bFireAlert", false);
          (info as HlxGeneralSecurity20Info).bWireSounder = (bool)GetDataReaderItem(dr, "bWireSounder", false);
          break;

        // HLX40 rows use the base class, which has no extra fields.
        case eHLXPanelType.HLX40:
          info = new HlxGeneralSecurityInfo();
          info.bRestartExit = (bool)GetDataReaderItem(dr, "bRestartExit", true);
          info.bUnvacatedPremises = (bool)GetDataReaderItem(dr, "bUnvacatedPremises", false);

          break;
      }

      info.ID = (int)GetDataReaderItem(dr, "PanelId", 0);
      // Enum columns are stored as bytes. The value is unboxed to byte, widened to int, then cast
      // to the enum. The byte unbox needs a boxed byte, so a column of another integer type throws
      // InvalidCastException; for the same reason the fallback is also given as a byte.
      info.eSupervisionTime = (eSupervisionTime)(int)(byte)GetDataReaderItem(dr, "eSupervisionTime", (byte)eSupervisionTime.H24);
      info.eJammingDetection = (eJammingDetection)(int)(byte)GetDataReaderItem(dr, "eJammingDetection", (byte)eJammingDetection.Disabled);
      info.eNoActivityTimer = (eNoActivityTimer)(int)(byte)GetDataReaderItem(dr, "eNoActivityTimer", (byte)eNoActivityTimer.Disabled);
      info.eTroubleBeeps = (eTroubleBeeps)(int)(byte)GetDataReaderItem(dr, "eTroubleBeeps", (byte)eTroubleBeeps.Disabled);
      // Column bCPO1Enabled feeds property bStandardCPO1. The hashtable side uses the same
      // pairing, so the value round-trips.
      info.bStandardCPO1 = (bool)GetDataReaderItem(dr, "bCPO1Enabled", false);
      info.eBypassOption = (eBypassOption)(int)(byte)GetDataReaderItem(dr, "eBypassOption", (byte)eBypassOption.Off);
      info.bQuickArm = (bool)GetDataReaderItem(dr, "bQuickArm", false);
      info.bPanelTamper = (bool)GetDataReaderItem(dr, "bPanelTamper", false);
      info.ePanicButton = (ePanicButton)(int)(byte)GetDataReaderItem(dr, "ePanicButton", (byte)ePanicButton.Audible);
      // Falls back to an empty string when the column has no value.
      info.tDuressCode = (string)GetDataReaderItem(dr, "tDuressCode", string.Empty);
      info.iAlarmCancelMinutes = (byte)GetDataReaderItem(dr, "iAlarmCancelMinutes", (byte)0);
      info.iAlarmAbortSeconds = (byte)GetDataReaderItem(dr, "iAlarmAbortSeconds", (byte)0);
      info.eBacklightTime = (eBacklightTime)(int)(byte)GetDataReaderItem(dr, "eBacklightTime", (byte)eBacklightTime.S15);
      info.bHideDisplay = (bool)GetDataReaderItem(dr, "bHideDisplay", false);
      info.bKeyBeeps = (bool)GetDataReaderItem(dr, "bKeyBeeps", true);
      info.bInstantArm = (bool)GetDataReaderItem(dr, "bInstantArm", false);
      info.eLanguage = (eHlxLanguage)(int)(byte)GetDataReaderItem(dr, "eLanguage", (byte)eHlxLanguage.English);
      info.wRecentCloseTime = (byte)GetDataReaderItem(dr, "wRecentCloseTime", (byte)2);
      info.wSwingerShutdownTime = (byte)GetDataReaderItem(dr, "wSwingerShutdownTime", (byte)8);
      info.bAbortAnnunciation = (bool)GetDataReaderItem(dr, "bAbortAnnunciation", false);
      info.bCancelAnnunciation = (bool)GetDataReaderItem(dr, "bCancelAnnunciation", false);
      info.bFireVerification = (bool)GetDataReaderItem(dr, "bFireVerification", false);
      info.bSilentExitEntry = (bool)GetDataReaderItem(dr, "bSilentExitEntry", false);
      // These two values were already read in the HLX40 case. The values read here replace them
      // for every panel type, with false as the fallback.
      info.bRestartExit = (bool)GetDataReaderItem(dr, "bRestartExit", false);
      info.bUnvacatedPremises = (bool)GetDataReaderItem(dr, "bUnvacatedPremises", false);
      info.bSQUAWKbuzzer = (bool)GetDataReaderItem(dr, "bSQUAWKbuzzer", false);
      info.bSQUAWKsiren = (bool)GetDataReaderItem(dr, "bSQUAWKsiren", false);

      return info;
    }

    /// <summary>
    /// Builds the column-to-value pairs for INSERT and UPDATE, using the same column names the
    /// reader side reads.
    /// </summary>
    private static Hashtable FillHlxGeneralSecurityToHashTable(HlxGeneralSecurityInfo info)
    {
      Hashtable hashtable = new Hashtable();

      AddObj2Hash(hashtable, "PanelId", info.ID);
      // The four HLX20 columns are added only for HlxGeneralSecurity20Info. For a base-class
      // object, an update leaves those columns as they are and an insert omits them.
      if (info is HlxGeneralSecurity20Info)
      {
        AddObj2Hash(hashtable, "iPartitionNumber", (info as HlxGeneralSecurity20Info).iPartitionNumber);
        AddObj2Hash(hashtable, "bMedicalAlert", (info as HlxGeneralSecurity20Info).bMedicalAlert);
        AddObj2Hash(hashtable, "bFireAlert", (info as HlxGeneralSecurity20Info).bFireAlert);
        AddObj2Hash(hashtable, "bWireSounder", (info as HlxGeneralSecurity20Info).bWireSounder);
      }

      // Enum values go into the table as the enum objects themselves; turning them into column
      // values is left to AddObj2Hash and the query builders.
      AddObj2Hash(hashtable, "eSupervisionTime", info.eSupervisionTime);
      AddObj2Hash(hashtable, "eJammingDetection", info.eJammingDetection);
      AddObj2Hash(hashtable, "eNoActivityTimer", info.eNoActivityTimer);
      AddObj2Hash(hashtable, "eTroubleBeeps", info.eTroubleBeeps);
      AddObj2Hash(hashtable, "bCPO1Enabled", info.bStandardCPO1);
      AddObj2Hash(hashtable, "eBypassOption", info.eBypassOption);
      AddObj2Hash(hashtable, "bQuickArm", info.bQuickArm);
      AddObj2Hash(hashtable, "bPanelTamper", info.bPanelTamper);
      AddObj2Hash(hashtable, "ePanicButton", info.ePanicButton);
      AddObj2Hash(hashtable, "tDuressCode", info.tDuressCode);
      AddObj2Hash(hashtable, "iAlarmCancelMinutes", info.iAlarmCancelMinutes);
      AddObj2Hash(hashtable, "iAlarmAbortSeconds", info.iAlarmAbortSeconds);
      AddObj2Hash(hashtable, "eBacklightTime", info.eBacklightTime);
      AddObj2Hash(hashtable, "bHideDisplay", info.bHideDisplay);
      AddObj2Hash(hashtable, "bKeyBeeps", info.bKeyBeeps);
      AddObj2Hash(hashtable, "bInstantArm", info.bInstantArm);
      AddObj2Hash(hashtable, "eLanguage", info.eLanguage);
      AddObj2Hash(hashtable, "wRecentCloseTime", info.wRecentCloseTime);
      AddObj2Hash(hashtable, "wSwingerShutdownTime", info.wSwingerShutdownTime);
      AddObj2Hash(hashtable, "bAbortAnnunciation", info.bAbortAnnunciation);
      AddObj2Hash(hashtable, "bCancelAnnunciation", info.bCancelAnnunciation);
      AddObj2Hash(hashtable, "bFireVerification", info.bFireVerification);
      AddObj2Hash(hashtable, "bSilentExitEntry", info.bSilentExitEntry);
      AddObj2Hash(hashtable, "bRestartExit", info.bRestartExit);
      AddObj2Hash(hashtable, "bUnvacatedPremises", info.bUnvacatedPremises);
      AddObj2Hash(hashtable, "bSQUAWKbuzzer", info.bSQUAWKbuzzer);
      AddObj2Hash(hashtable, "bSQUAWKsiren", info.bSQUAWKsiren);

      return hashtable;
    }

    #endregion Fill Structure

    #endregion IDataReader

    #region IHlxGeneralSecurity Members

    /// <summary>
    /// Uses the same ID search as the extended-options class, but on tblHlxGeneralSecurity. It
    /// starts from 1000, and if the first result is 32001, a second lookup with the last argument
    /// set to true decides the result.
    /// </summary>
    public int GetFreeID()
    {
      int id = GetID("tblHlxGeneralSecurity", "PanelID", 1000, "", false);
      if (id == 32001)
        id = GetID("tblHlxGeneralSecurity", "PanelID", 1000, "", true);

      return id;
    }

    /// <summary>
    /// Returns null when no row matches. The concrete type of the result depends on the row's panel
    /// type, so callers may need to test for HlxGeneralSecurity20Info.
    /// </summary>
    public HlxGeneralSecurityInfo GetHlxGeneralSecurityInfo(int id)
    {
      IDbConnection con = CreateConnection("GetHlxGeneralSecurityInfo");

      string filter = FilterBuilder("PanelId", id);
      string query = CreateSELECTExpr("ViewHlxPanel", filter);

      IDbCommand com = CreateCommand(query, con);
      HlxGeneralSecurityInfo info = null;

      IDataReader dr = null;
      try
      {
        dr = com.ExecuteReader();

        if (dr.Read())
          info = FillHlxGeneralSecurityWithDataReader(dr);
      }
      finally
      {
        // The reader stays null if ExecuteReader threw; otherwise it is closed before the
        // connection is freed.
        if (dr != null)
          dr.Close();

        FreeConnection(con);
      }

      return info;
    }

    internal void InsertHlxGeneralSecurityInfo(HlxGeneralSecurityInfo info)
    {
      // The ID the caller set is replaced with a fresh one, and the caller's object keeps the new
      // ID after the call.
      info.ID = GetFreeID();

      IDbConnection con = CreateConnection("InsertHlxGeneralSecurityInfo");

      string query = CreateINSERTExpr("tblHlxGeneralSecurity", FillHlxGeneralSecurityToHashTable(info));

      try
      {
        CreateCommand(query, con).ExecuteNonQuery();
      }
      finally
      {
        FreeConnection(con);
      }
    }

    public void UpdateHlxGeneralSecurityInfo(HlxGeneralSecurityInfo info)
    {
      UpdateHlxGeneralSecurityInfo(info, false);
    }

    /// <summary>
    /// The filter uses info.ID and the returned row count is ignored, so an update that matches no
    /// row still raises the event.
    /// </summary>
    public void UpdateHlxGeneralSecurityInfo(HlxGeneralSecurityInfo info, bool hidden)
    {
      IDbConnection con = CreateConnection("UpdateHlxGeneralSecurityInfo");

      string filter = FilterBuilder("PanelId", info.ID);
      string query = CreateUPDATEExpr("tblHlxGeneralSecurity", filter, FillHlxGeneralSecurityToHashTable(info));

      try
      {
        CreateCommand(query, con).ExecuteNonQuery();

        #region Entity Event

        // Reached only when the UPDATE did not throw; hidden is forwarded unchanged.
        RaiseEntityChanged(info, EntityAction.Update, hidden);

        #endregion Entity Event
      }
      finally
      {
        FreeConnection(con);
      }
    }

    /// <summary>
    /// Deletes by PanelId, with no event and no check on how many rows went.
    /// </summary>
    internal void DeleteHlxGeneralSecurityInfo(int id)
    {
      IDbConnection con = CreateConnection("DeleteHlxGeneralSecurityInfo");

      string filter = FilterBuilder("PanelId", id);
      string query = CreateDELETEExpr("tblHlxGeneralSecurity", filter);

      try
      {
        CreateCommand(query, con).ExecuteNonQuery();
      }
      finally
      {
        FreeConnection(con);
      }
    }

    #endregion IHlxGeneralSecurity Members
  }
}
