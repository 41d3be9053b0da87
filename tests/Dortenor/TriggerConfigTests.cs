using System.Collections.Generic;
using System.Linq;
using DORTENOR.DVRLPR;
using Xunit;

namespace Brarenix.Tests.Dortenor
{
	public class TriggerConfigTests
	{
		[Fact]
		public void AClonesRulesAreItsOwnSoEditingThemLeavesTheCurrentOnesAlone()
		{
			var folder = Dortenor.Folder;
			var conf = new TriggerConfig { TriggerActionRules = new List<TriggerActionRule> { new TriggerActionRule { Id = 1, Name = "Staff", PlateTag = "staff", ArgbColor = 0x00FF00 } } };

			var copy = conf.Clone();
			copy.TriggerActionRules[0].Name = "Visitors";
			copy.TriggerActionRules.Add(new TriggerActionRule { Id = 2, Name = "Blocked" });

			Assert.Equal("Staff", conf.TriggerActionRules.Single().Name);
			Assert.Equal(2, copy.TriggerActionRules.Count);
		}

		[Fact]
		public void SavedTriggerSettingsBecomeCurrentAndAreInTheSettingsFile()
		{
			var folder = Dortenor.Folder;
			var conf = TriggerConfig.Current.Clone();
			conf.TriggerActionRules = new List<TriggerActionRule> { new TriggerActionRule { Id = 7, Name = "Staff", PlateTag = "staff", Sound = "SystemSounds.Beep" } };
			conf.DbConnectionString = "Provider=SQLOLEDB;Data Source=127.0.0.1";
			conf.SqlSelectCommand = "SELECT plate, tag FROM plates";
			conf.RefreshPeriodSeconds = 60;

			TriggerConfig.SetCurrentAndSave(conf);
			AppSettings.Default.Reload();

			Assert.Same(conf, TriggerConfig.Current);
			var rules = MiscFuncs.DeserializeXml<List<TriggerActionRule>>(AppSettings.Default.TriggerActionRules);
			Assert.Equal("Staff", rules.Single().Name);
			Assert.Equal("SystemSounds.Beep", rules.Single().Sound);
			Assert.Equal(60, AppSettings.Default.TriggerRefreshPeriod);
			Assert.Equal("SELECT plate, tag FROM plates", AppSettings.Default.TriggerSelect);
		}
	}
}
