/*
 * Wizard pages for database setup, plus the finish, welcome and property steps used by the server,
 * camera, activation and trigger wizards. In the database wizard the form holds the working
 * values: each interior page loads them in OnSetActive and writes them back in OnKillActive. Pages
 * choose the next or previous page by its Name. The provider page routes forward to either the
 * SQLite page or the connection string page, and the quota page routes back to the same one, so
 * both must test the provider the same way.
 */
using System.Drawing;
using System.Windows.Forms;
using RALBETO.Windows.Forms;

namespace DORTENOR.DVRLPR
{
	/// <summary>
	/// Wizard for database setup: provider, then the SQLite folder or a connection string, then
	/// the quotas. It starts from the settings in use and hands back what was chosen.
	/// </summary>
	public class WzrdDBSetup : WizardForm
	{
		/// <summary>
		/// These are public fields rather than properties because the constructor fills them
		/// through out arguments.
		/// </summary>
		public DBProvider DBProvider;
		public string DbConnectionString;
		public int DBDaysQuota;
		public int DBMbytesQuota;

		/// <summary>
		/// These Name strings are what OnWizardNext and OnWizardBack return, so they must match
		/// exactly.
		/// </summary>
		public readonly WzrdDBSetupSelectProvider SelectProviderPage = new WzrdDBSetupSelectProvider { Name = "SelectProviderPage" };
		public readonly WzrdDBSetupSQLiteProp SQLitePage = new WzrdDBSetupSQLiteProp { Name = "SQLitePage" };
		public readonly WzrdDBSetupConString ConStringPage = new WzrdDBSetupConString { Name = "ConStringPage" };
		public readonly WzrdDBSetupQuota QuotaPage = new WzrdDBSetupQuota { Name = "QuotaPage" };

		public WzrdDBSetup()
		{
			Text = "Database setup";
			LocalHelpers.Static<DBAdapter>.Value.GetConnectionParameters(out DBProvider, out DbConnectionString, out DBDaysQuota, out DBMbytesQuota);
			// When no provider is stored, the wizard starts on SQLite, and a null connection
			// string becomes empty.
			if (DBProvider == DBProvider.None)
				DBProvider = DBProvider.SQLite;
			if (DbConnectionString == null)
				DbConnectionString = "";
			Controls.Add(SelectProviderPage);
			Controls.Add(SQLitePage);
			Controls.Add(ConStringPage);
			Controls.Add(QuotaPage);
			Controls.Add(new WzrdDBSetupFinish());
		}
	}

	/// <summary>Choice of the database: a SQLite file or any OLE DB source.</summary>
	public class WzrdDBSetupSelectProvider : InteriorWizardPage
	{
		readonly RadioButton _sqlite = new RadioButton { Text = "SQLite database file (recommended)", Location = new Point(40, 80), AutoSize = true };
		readonly RadioButton _oledb = new RadioButton { Text = "Other database through an OLE DB connection string", Location = new Point(40, 110), AutoSize = true };

		public WzrdDBSetupSelectProvider()
		{
			m_titleLabel.Text = "Database";
			m_subtitleLabel.Text = "Choose where the recognized plates are stored.";
			Controls.Add(_sqlite);
			Controls.Add(_oledb);
		}

		WzrdDBSetup Setup { get { return (WzrdDBSetup)Wizard; } }

		protected internal override bool OnSetActive()
		{
			if (!base.OnSetActive()) return false;
			// Only Next is enabled because this is the first step.
			Wizard.SetWizardButtons(WizardButton.Next);
			// Any provider other than Oledb, including None, is shown as SQLite.
			_sqlite.Checked = Setup.DBProvider != DBProvider.Oledb;
			_oledb.Checked = Setup.DBProvider == DBProvider.Oledb;
			return true;
		}

		protected internal override bool OnKillActive(bool next)
		{
			if (!base.OnKillActive(next)) return false;
			var provider = _oledb.Checked ? DBProvider.Oledb : DBProvider.SQLite;
			// Another provider does not take the other's connection string.
			if (provider != Setup.DBProvider)
				Setup.DbConnectionString = "";
			Setup.DBProvider = provider;
			return true;
		}

		protected internal override string OnWizardNext()
		{
			return Setup.DBProvider == DBProvider.Oledb ? Setup.ConStringPage.Name : Setup.SQLitePage.Name;
		}
	}

	/// <summary>How long and how much history is kept; zero means no limit.</summary>
	public class WzrdDBSetupQuota : InteriorWizardPage
	{
		/// <summary>
		/// NumericUpDown throws when Value is set outside 0 to Maximum. Stored quotas must
		/// therefore lie within 0 to 100000 days and 0 to 10000000 MB when this page opens.
		/// </summary>
		readonly NumericUpDown _days = new NumericUpDown { Location = new Point(250, 80), Width = 90, Maximum = 100000 };
		readonly NumericUpDown _mbytes = new NumericUpDown { Location = new Point(250, 110), Width = 90, Maximum = 10000000 };

		public WzrdDBSetupQuota()
		{
			m_titleLabel.Text = "Quotas";
			m_subtitleLabel.Text = "Older records are deleted past these limits (0 = no limit).";
			Controls.Add(new Label { Text = "Keep records for, days:", Location = new Point(40, 82), AutoSize = true });
			Controls.Add(_days);
			Controls.Add(new Label { Text = "Database size at most, MB:", Location = new Point(40, 112), AutoSize = true });
			Controls.Add(_mbytes);
		}

		WzrdDBSetup Setup { get { return (WzrdDBSetup)Wizard; } }

		protected internal override bool OnSetActive()
		{
			if (!base.OnSetActive()) return false;
			_days.Value = Setup.DBDaysQuota;
			_mbytes.Value = Setup.DBMbytesQuota;
			return true;
		}

		protected internal override bool OnKillActive(bool next)
		{
			if (!base.OnKillActive(next)) return false;
			// Both maximums lie within int range, so the cast from decimal keeps the value.
			Setup.DBDaysQuota = (int)_days.Value;
			Setup.DBMbytesQuota = (int)_mbytes.Value;
			return true;
		}

		protected internal override string OnWizardBack()
		{
			// This mirrors OnWizardNext of the provider page, so Back returns to the page the user
			// came through.
			return Setup.DBProvider == DBProvider.Oledb ? Setup.ConStringPage.Name : Setup.SQLitePage.Name;
		}
	}

	public class WzrdDBSetupFinish : WizardFinish
	{
		public WzrdDBSetupFinish()
		{
			m_titleLabel.Text = "The database is set up. Press Finish to use it.";
		}
	}

	public class WzrdServerFinish : WizardFinish
	{
		public WzrdServerFinish()
		{
			m_titleLabel.Text = "The server is set up. Press Finish to add it.";
		}
	}

	public class WzrdCameraFinish : WizardFinish
	{
		public WzrdCameraFinish()
		{
			m_titleLabel.Text = "The camera is set up. Press Finish to add it.";
		}
	}

	public class WizardActivationFirstStep : WizardFirstPage
	{
		public WizardActivationFirstStep()
		{
			m_titleLabel.Text = "Welcome to the recognition engine activation wizard";
			m_watermarkPicture.Image = Properties.Resources.WizardWatermark01;
		}
	}

	/// <summary>Tells whether the activation went through.</summary>
	public class WizardActivationFinish : WizardFinish
	{
		protected internal override bool OnSetActive()
		{
			// The title is set each time the page shows, rather than in a constructor, so that it
			// reflects ActivationSucceded at that moment.
			if (!base.OnSetActive()) return false;
			m_titleLabel.Text = ((WizardActivation)Wizard).ActivationSucceded
				? "The recognition engine is activated."
				: "The recognition engine is not activated: recognition will not work.";
			return true;
		}
	}

	/// <summary>Wizard for the trigger table: its external database, then the actions per tag.</summary>
	public class WzrdTrigger : WizardForm
	{
		/// <summary>The configuration being edited: a copy of the current one until Finish.</summary>
		public readonly TriggerConfig Conf = TriggerConfig.Current.Clone();

		public WzrdTrigger()
		{
			Text = "Trigger setup";
			Controls.Add(new WzrdTriggerExternDB());
			Controls.Add(new WzrdTriggerAction());
			Controls.Add(new WzrdTriggerFinish());
		}
	}

	/// <summary>Step of the server wizard with the server's properties; Next creates the server.</summary>
	public class WzrdServerProp : InteriorWizardPage
	{
		readonly ServerProperties _properties = new ServerProperties { AutoScroll = true };
		/// <summary>
		/// A single config object lives as long as the page, so going Back and returning shows the
		/// values entered before.
		/// </summary>
		readonly DVRServerConfig _config = new DVRServerConfig();

		public WzrdServerProp()
		{
			m_titleLabel.Text = "Server properties";
			m_subtitleLabel.Text = "Address and account of the DVR server.";
			_properties.SetBounds(0, 62, Width, Height - 62);
			_properties.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			Controls.Add(_properties);
		}

		protected internal override bool OnSetActive()
		{
			if (!base.OnSetActive()) return false;
			_properties.ShowConfig(_config);
			return true;
		}

		protected internal override bool OnKillActive(bool next)
		{
			if (!base.OnKillActive(next)) return false;
			// Going back skips the save and does not create a server.
			if (!next) return true;
			// A config that fails to save keeps the wizard on this page.
			if (!_properties.SaveConfig(_config)) return false;
			var wizard = (WzrdServer)Wizard;
			// A server built on an earlier Next is released before it is replaced, so repeated
			// Back and Next leave only one server.
			if (wizard.NewServer != null)
				wizard.NewServer.ReleaseServer();
			wizard.NewServer = new DVRServerWrapper(_config);
			return true;
		}
	}

	/// <summary>The properties of a server that exists, in a dialog; OK applies them.</summary>
	public class ServerPropertiesDlg : Form
	{
		readonly DVRServerWrapper _server;
		readonly ServerProperties _properties = new ServerProperties { Dock = DockStyle.Fill, AutoScroll = true };

		public ServerPropertiesDlg(DVRServerWrapper server)
		{
			_server = server;
			_properties._server = server;
			Text = "Server properties";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(560, 420);
			var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
			var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
			// OK has no DialogResult of its own, so a failed save keeps the dialog open; setting
			// DialogResult below closes it.
			var ok = new Button { Text = "OK" };
			ok.Click += (s, e) =>
			{
				// The server takes the new settings at its next Connect.
				if (!_properties.SaveConfig(_server.Config)) return;
				DialogResult = DialogResult.OK;
			};
			// The right-to-left flow puts Cancel, which is added first, at the right edge, with OK
			// to its left.
			buttons.Controls.Add(cancel);
			buttons.Controls.Add(ok);
			// The fill control is added before the bottom panel. WinForms docks controls starting
			// from the last one added, so the panel takes its strip first and the properties fill
			// the rest.
			Controls.Add(_properties);
			Controls.Add(buttons);
			AcceptButton = ok;
			CancelButton = cancel;
			_properties.ShowConfig(_server.Config);
		}

		/// <summary>With min true only the account can be changed: for a password that could not be read.</summary>
		public void SetMinMode(bool min)
		{
			// Only the direct children of the properties panel are changed. Labels stay enabled in
			// min mode, and with min false every control is enabled again.
			foreach (Control c in _properties.Controls)
				c.Enabled = !min || c == _properties.ServerUserNameTextBox || c == _properties.ServerPasswordTextBox || c is Label;
		}
	}
}
