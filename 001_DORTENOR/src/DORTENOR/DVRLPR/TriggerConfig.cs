/*
 * Holds the trigger settings: the action rules, an external database connection string and select
 * command, a refresh period and a no-tags flag. Current loads them from AppSettings on first read,
 * with the rules deserialized from XML. SetCurrentAndSave makes the given instance current and
 * writes each field back, serializing the rules. Clone gives an editable copy with its own rule
 * list, so editing it leaves Current alone until it is saved.
 */
namespace DORTENOR.DVRLPR
{
  using System;
  using System.Collections.Generic;
  using System.Linq;

  public class TriggerConfig
  {
    static TriggerConfig _current;

    public static TriggerConfig Current
    {
      get
      {
        if (_current == null) LoadConfig();
        return _current;
      }
    }

    public List<TriggerActionRule> TriggerActionRules;
    public string DbConnectionString;
    public string SqlSelectCommand;
    public int RefreshPeriodSeconds;
    public bool NoTags;

    public TriggerConfig Clone() {
      var t = (TriggerConfig)this.MemberwiseClone();
      // The list is rebuilt from cloned rules, because MemberwiseClone alone would leave both
      // configs sharing one list.
      t.TriggerActionRules = new List<TriggerActionRule>(TriggerActionRules.Count);
      foreach (var tar in TriggerActionRules)
        t.TriggerActionRules.Add(tar.Clone());
      return t;
    }

    public static void SetCurrentAndSave(TriggerConfig conf) {
      // From here on Current returns conf itself, not a copy.
      _current = conf;
      AppSettings.Default.TriggerActionRules = MiscFuncs.SerializeXml(conf.TriggerActionRules);
      AppSettings.Default.TriggerConnectionString = conf.DbConnectionString;
      AppSettings.Default.TriggerSelect = conf.SqlSelectCommand;
      AppSettings.Default.TriggerRefreshPeriod = conf.RefreshPeriodSeconds;
      AppSettings.Default.TriggerNoTags = conf.NoTags;
      AppSettings.Default.Save();
    }

    private static void LoadConfig() {
      _current = new TriggerConfig() {
        TriggerActionRules = MiscFuncs.DeserializeXml<List<TriggerActionRule>>(AppSettings.Default.TriggerActionRules),
        DbConnectionString = AppSettings.Default.TriggerConnectionString,
        SqlSelectCommand = AppSettings.Default.TriggerSelect,
        RefreshPeriodSeconds = AppSettings.Default.TriggerRefreshPeriod,
        NoTags = AppSettings.Default.TriggerNoTags,
      };
    }
  }

  public class TriggerActionRule
  {
    public int Id;
    public string Name;
    public string PlateTag;
    public int ? ArgbColor;
    public string Sound;
    public string StartProgram;
    public string ProgramArgs;

    /// <summary>
    /// Every field is a value type or a string, so a member-wise copy can be changed without
    /// touching the original.
    /// </summary>
    public TriggerActionRule Clone() {
      return (TriggerActionRule)this.MemberwiseClone();
    }

  }
}
