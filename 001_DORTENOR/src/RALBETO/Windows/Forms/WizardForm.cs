using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace RALBETO.Windows.Forms
{
	/// <summary>
	/// A dialog that shows the WizardPage controls added to it one at a time, in the order they
	/// were added, with Back, Next (or Finish) and Cancel buttons below them.
	/// </summary>
	public class WizardForm : Form
	{
		protected Button m_backButton;
		protected Button m_nextButton;
		protected Button m_cancelButton;
		protected GroupBox m_separator;

		readonly List<WizardPage> _pages = new List<WizardPage>();
		WizardPage _current;
		bool _finishMode;

		public WizardForm()
		{
			m_backButton = new Button { Name = "m_backButton", Text = "< &Back", Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Size = new Size(75, 23) };
			m_nextButton = new Button { Name = "m_nextButton", Text = "&Next >", Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Size = new Size(75, 23) };
			m_cancelButton = new Button { Name = "m_cancelButton", Text = "Cancel", Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Size = new Size(75, 23), DialogResult = DialogResult.Cancel };
			m_separator = new GroupBox { Name = "m_separator", Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right, Height = 2 };
			m_backButton.Click += (s, e) => Navigate(false);
			m_nextButton.Click += (s, e) => { if (_finishMode) Finish(); else Navigate(true); };
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(560, 460);
			CancelButton = m_cancelButton;
			Controls.AddRange(new Control[] { m_backButton, m_nextButton, m_cancelButton, m_separator });
			LayoutButtons();
		}

		/// <summary>Area above the buttons where the pages are shown.</summary>
		Rectangle PageArea { get { return new Rectangle(0, 0, ClientSize.Width, Math.Max(0, ClientSize.Height - 48)); } }

		void LayoutButtons()
		{
			int y = ClientSize.Height - 35;
			m_cancelButton.Location = new Point(ClientSize.Width - 86, y);
			m_nextButton.Location = new Point(m_cancelButton.Left - 86, y);
			m_backButton.Location = new Point(m_nextButton.Left - 75, y);
			m_separator.SetBounds(0, y - 12, ClientSize.Width, 2);
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			if (m_cancelButton == null) return;
			LayoutButtons();
			foreach (var page in _pages) page.Bounds = PageArea;
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			var page = e.Control as WizardPage;
			if (page == null) return;
			page.Visible = false;
			page.Bounds = PageArea;
			_pages.Add(page);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (_pages.Count > 0) Activate(_pages[0]);
		}

		/// <summary>Sets which of Back, Next and Finish are enabled for the current page.</summary>
		public void SetWizardButtons(WizardButton buttons)
		{
			m_backButton.Enabled = (buttons & WizardButton.Back) != 0;
			_finishMode = (buttons & (WizardButton.Finish | WizardButton.DisabledFinish)) != 0;
			m_nextButton.Text = _finishMode ? "&Finish" : "&Next >";
			m_nextButton.Enabled = (buttons & (WizardButton.Next | WizardButton.Finish)) != 0;
			AcceptButton = m_nextButton;
		}

		/// <summary>
		/// Shows the page. A page that refuses (OnSetActive false) is not used: the wizard stays
		/// on the page it was on, which is set up again.
		/// </summary>
		void Activate(WizardPage page)
		{
			var old = _current;
			_current = page;
			page.Bounds = PageArea;
			page.Visible = true;
			page.BringToFront();
			if (old != null && old != page) old.Visible = false;
			if (page.OnSetActive()) return;
			page.Visible = false;
			_current = null;
			if (old != null && old != page) Activate(old);
		}

		WizardPage FindPage(string name)
		{
			return _pages.Find(p => p.Name == name);
		}

		void Navigate(bool forward)
		{
			if (_current == null) return;
			if (!_current.OnKillActive(forward)) return;
			string target = forward ? _current.OnWizardNext() : _current.OnWizardBack();
			WizardPage page;
			if (!string.IsNullOrEmpty(target))
				page = FindPage(target);
			else
			{
				int i = _pages.IndexOf(_current) + (forward ? 1 : -1);
				page = i >= 0 && i < _pages.Count ? _pages[i] : null;
			}
			if (page != null) Activate(page);
		}

		void Finish()
		{
			if (_current == null || !_current.OnKillActive(true) || !_current.OnWizardFinish()) return;
			DialogResult = DialogResult.OK;
			Close();
		}
	}

	/// <summary>
	/// One step of a WizardForm: a header (title, subtitle, picture) above the page's own
	/// controls. A page overrides the On* members to take part in navigation.
	/// </summary>
	public class WizardPage : UserControl
	{
		protected Panel m_headerPanel;
		protected Label m_titleLabel;
		protected Label m_subtitleLabel;
		protected PictureBox m_headerPicture;
		protected GroupBox m_headerSeparator;

		public WizardPage()
		{
			Size = new Size(560, 412);
			// All parts of the header are children of the page itself, the panel behind the
			// others, so that a page's designer code can order them.
			m_headerPanel = new Panel { Name = "m_headerPanel", Bounds = new Rectangle(0, 0, 560, 58), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right, BackColor = Color.White };
			m_headerSeparator = new GroupBox { Name = "m_headerSeparator", Bounds = new Rectangle(0, 58, 560, 2), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
			m_titleLabel = new Label { Name = "m_titleLabel", Location = new Point(20, 10), Size = new Size(400, 16), BackColor = Color.White, Font = new Font(Font, FontStyle.Bold) };
			m_subtitleLabel = new Label { Name = "m_subtitleLabel", Location = new Point(40, 28), Size = new Size(380, 28), BackColor = Color.White };
			m_headerPicture = new PictureBox { Name = "m_headerPicture", Location = new Point(503, 5), Size = new Size(48, 48), BackColor = Color.White, SizeMode = PictureBoxSizeMode.CenterImage, Anchor = AnchorStyles.Top | AnchorStyles.Right };
			Controls.Add(m_headerPicture);
			Controls.Add(m_subtitleLabel);
			Controls.Add(m_titleLabel);
			Controls.Add(m_headerSeparator);
			Controls.Add(m_headerPanel);
		}

		/// <summary>The wizard that shows this page.</summary>
		protected WizardForm Wizard { get { return FindForm() as WizardForm; } }

		/// <summary>The page is about to show; false keeps it from being used.</summary>
		protected internal virtual bool OnSetActive()
		{
			return true;
		}

		/// <summary>The page is about to be left; next tells the way. False keeps it shown.</summary>
		protected internal virtual bool OnKillActive(bool next)
		{
			return true;
		}

		/// <summary>Name of the page that Next leads to, or null for the following one.</summary>
		protected internal virtual string OnWizardNext()
		{
			return null;
		}

		/// <summary>Name of the page that Back leads to, or null for the previous one.</summary>
		protected internal virtual string OnWizardBack()
		{
			return null;
		}

		/// <summary>Finish was pressed on this page; false keeps the wizard open.</summary>
		protected internal virtual bool OnWizardFinish()
		{
			return true;
		}
	}

	/// <summary>A page of the middle steps: the header, with Back and Next.</summary>
	public class InteriorWizardPage : WizardPage
	{
		protected internal override bool OnSetActive()
		{
			if (!base.OnSetActive()) return false;
			Wizard.SetWizardButtons(WizardButton.Back | WizardButton.Next);
			return true;
		}
	}

	/// <summary>A page with a large title and a watermark picture on its left: the first and last steps.</summary>
	public class ExteriorWizardPage : WizardPage
	{
		protected PictureBox m_watermarkPicture;

		public ExteriorWizardPage()
		{
			m_headerPanel.Visible = false;
			m_headerSeparator.Visible = false;
			m_subtitleLabel.Visible = false;
			m_headerPicture.Visible = false;
			m_titleLabel.SetBounds(175, 13, 310, 48);
			m_titleLabel.Font = new Font(Font.FontFamily, 12f, FontStyle.Bold);
			m_watermarkPicture = new PictureBox { Name = "m_watermarkPicture", Dock = DockStyle.Left, Width = 164, SizeMode = PictureBoxSizeMode.StretchImage, BackColor = Color.White };
			BackColor = Color.White;
			Controls.Add(m_watermarkPicture);
		}
	}

	/// <summary>The first page of a wizard: an exterior page that offers only Next.</summary>
	public class WizardFirstPage : ExteriorWizardPage
	{
		protected internal override bool OnSetActive()
		{
			if (!base.OnSetActive()) return false;
			Wizard.SetWizardButtons(WizardButton.Next);
			return true;
		}
	}
}

namespace RALBETO.Windows.WizardComponent
{
}
