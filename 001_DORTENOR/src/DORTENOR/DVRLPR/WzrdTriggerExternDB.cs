/*
 * Wizard page for an external plate database: a connection string, a select command, a refresh
 * interval and a no-tags flag. OnSetActive fills the controls from the owning WzrdTrigger's Conf,
 * and OnKillActive copies them back when moving forward. The combo index maps to seconds through
 * _periodSeconds. Two buttons run a test query or a one-off synchronization through DBAdapter with
 * the typed text and report the result in a message box.
 */
namespace DORTENOR.DVRLPR
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Text;
  using System.Windows.Forms;
  using RALBETO.Windows.Forms;

  // Wizard page
  public class WzrdTriggerExternDB : WizardPage
  {
    private Label label_OledbConnString;
    private TextBox tbConnectionString;
    private Label label_SqlSelect;
    private TextBox tbSelect;
    private Label label_RefreshInterval;
    private ComboBox comboBox_RefreshInterval;
    private Button button_TestConnection;
    private Button button_Synchronize;
    private CheckBox cbNoTags;
    private Label label1;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WzrdTriggerExternDB));
      this.label_OledbConnString = new System.Windows.Forms.Label();
      this.tbConnectionString = new System.Windows.Forms.TextBox();
      this.label_SqlSelect = new System.Windows.Forms.Label();
      this.tbSelect = new System.Windows.Forms.TextBox();
      this.label_RefreshInterval = new System.Windows.Forms.Label();
      this.comboBox_RefreshInterval = new System.Windows.Forms.ComboBox();
      this.button_TestConnection = new System.Windows.Forms.Button();
      this.button_Synchronize = new System.Windows.Forms.Button();
      this.cbNoTags = new System.Windows.Forms.CheckBox();
      this.label1 = new System.Windows.Forms.Label();
      ((System.ComponentModel.ISupportInitialize)(this.m_headerPicture)).BeginInit();
      this.SuspendLayout();
      // 
      // m_titleLabel
      // 
      resources.ApplyResources(this.m_titleLabel, "m_titleLabel");
      // 
      // m_subtitleLabel
      // 
      resources.ApplyResources(this.m_subtitleLabel, "m_subtitleLabel");
      // 
      // label_OledbConnString
      // 
      resources.ApplyResources(this.label_OledbConnString, "label_OledbConnString");
      this.label_OledbConnString.Name = "label_OledbConnString";
      // 
      // tbConnectionString
      // 
      resources.ApplyResources(this.tbConnectionString, "tbConnectionString");
      this.tbConnectionString.Name = "tbConnectionString";
      // 
      // label_SqlSelect
      // 
      resources.ApplyResources(this.label_SqlSelect, "label_SqlSelect");
      this.label_SqlSelect.Name = "label_SqlSelect";
      // 
      // tbSelect
      // 
      resources.ApplyResources(this.tbSelect, "tbSelect");
      this.tbSelect.Name = "tbSelect";
      // 
      // label_RefreshInterval
      // 
      resources.ApplyResources(this.label_RefreshInterval, "label_RefreshInterval");
      this.label_RefreshInterval.Name = "label_RefreshInterval";
      // 
      // comboBox_RefreshInterval
      // 
      resources.ApplyResources(this.comboBox_RefreshInterval, "comboBox_RefreshInterval");
      this.comboBox_RefreshInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBox_RefreshInterval.FormattingEnabled = true;
      this.comboBox_RefreshInterval.Items.AddRange(new object[] {
            resources.GetString("comboBox_RefreshInterval.Items"),
            resources.GetString("comboBox_RefreshInterval.Items1"),
            resources.GetString("comboBox_RefreshInterval.Items2"),
            resources.GetString("comboBox_RefreshInterval.Items3"),
            resources.GetString("comboBox_RefreshInterval.Items4"),
            resources.GetString("comboBox_RefreshInterval.Items5")});
      this.comboBox_RefreshInterval.Name = "comboBox_RefreshInterval";
      // 
      // button_TestConnection
      // 
      resources.ApplyResources(this.button_TestConnection, "button_TestConnection");
      this.button_TestConnection.Name = "button_TestConnection";
      this.button_TestConnection.UseVisualStyleBackColor = true;
      this.button_TestConnection.Click += new System.EventHandler(this.btnTest_Click);
      // 
      // button_Synchronize
      // 
      resources.ApplyResources(this.button_Synchronize, "button_Synchronize");
      this.button_Synchronize.Name = "button_Synchronize";
      this.button_Synchronize.UseVisualStyleBackColor = true;
      this.button_Synchronize.Click += new System.EventHandler(this.btnSynchronize_Click);
      // 
      // cbNoTags
      // 
      resources.ApplyResources(this.cbNoTags, "cbNoTags");
      this.cbNoTags.Name = "cbNoTags";
      this.cbNoTags.UseVisualStyleBackColor = true;
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // WzrdTriggerExternDB
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.label1);
      this.Controls.Add(this.tbSelect);
      this.Controls.Add(this.comboBox_RefreshInterval);
      this.Controls.Add(this.label_RefreshInterval);
      this.Controls.Add(this.label_OledbConnString);
      this.Controls.Add(this.tbConnectionString);
      this.Controls.Add(this.cbNoTags);
      this.Controls.Add(this.label_SqlSelect);
      this.Controls.Add(this.button_TestConnection);
      this.Controls.Add(this.button_Synchronize);
      this.Name = "WzrdTriggerExternDB";
      this.Controls.SetChildIndex(this.button_Synchronize, 0);
      this.Controls.SetChildIndex(this.button_TestConnection, 0);
      this.Controls.SetChildIndex(this.label_SqlSelect, 0);
      this.Controls.SetChildIndex(this.cbNoTags, 0);
      this.Controls.SetChildIndex(this.tbConnectionString, 0);
      this.Controls.SetChildIndex(this.label_OledbConnString, 0);
      this.Controls.SetChildIndex(this.label_RefreshInterval, 0);
      this.Controls.SetChildIndex(this.comboBox_RefreshInterval, 0);
      this.Controls.SetChildIndex(this.tbSelect, 0);
      this.Controls.SetChildIndex(this.m_headerPanel, 0);
      this.Controls.SetChildIndex(this.m_headerSeparator, 0);
      this.Controls.SetChildIndex(this.m_titleLabel, 0);
      this.Controls.SetChildIndex(this.m_subtitleLabel, 0);
      this.Controls.SetChildIndex(this.m_headerPicture, 0);
      this.Controls.SetChildIndex(this.label1, 0);
      ((System.ComponentModel.ISupportInitialize)(this.m_headerPicture)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #region Designer stuff

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    #endregion

    /// <summary>
    /// Each row pairs a combo index with seconds: 1 → 15, 2 → 60, 3 → 300, 4 → 1200, 5 → 3600.
    /// Index 0 has no row, so it stands for 0 seconds.
    /// </summary>
    private readonly int[,] _periodSeconds = { { 1, 15 }, { 2, 60 }, { 3, 5 * 60 }, { 4, 20 * 60 }, { 5, 60 * 60 } };

    public WzrdTriggerExternDB() {
      this.InitializeComponent();
    }

    /// <summary>
    /// Linear search over the rows. For example, index 3 gives 300. Index 0, -1 or any other index
    /// without a row gives 0.
    /// </summary>
    private int Period2Seconds(int period) {
      for (int i = 0; i < _periodSeconds.GetLength(0); i++) {
        if (_periodSeconds[i, 0] == period) return _periodSeconds[i, 1];
      }
      return 0;
    }

    /// <summary>
    /// Reverse lookup. For example, 1200 gives index 4. A value not in the table, such as 30, gives
    /// 0, so it shows as the first item.
    /// </summary>
    private int Seconds2Period(int seconds) {
      for (int i = 0; i < _periodSeconds.GetLength(0); i++) {
        if (_periodSeconds[i, 1] == seconds) return _periodSeconds[i, 0];
      }
      return 0;
    }

    #region WizardPageInterface

    /// <summary>
    /// Returns false to stay on the page when the base refuses or validation fails. Moving back
    /// saves nothing.
    /// </summary>
    protected internal override bool OnKillActive(bool next) {
      if (!base.OnKillActive(next)) return false;
      if (next) {
        // At index 0 there is no refresh, so empty text fields may be saved.
        if (comboBox_RefreshInterval.SelectedIndex > 0) {
          if (!InputValidate()) return false;
        }
        ((WzrdTrigger)Wizard).Conf.DbConnectionString = this.tbConnectionString.Text;
        ((WzrdTrigger)Wizard).Conf.SqlSelectCommand = tbSelect.Text;
        ((WzrdTrigger)Wizard).Conf.NoTags = this.cbNoTags.Checked;
        ((WzrdTrigger)Wizard).Conf.RefreshPeriodSeconds = Period2Seconds(comboBox_RefreshInterval.SelectedIndex);
      }
      return true;
    }

    protected internal override bool OnSetActive() {
      if (!base.OnSetActive()) return false;
      tbConnectionString.Text = ((WzrdTrigger)Wizard).Conf.DbConnectionString;
      tbSelect.Text = ((WzrdTrigger)Wizard).Conf.SqlSelectCommand;
      cbNoTags.Checked = ((WzrdTrigger)Wizard).Conf.NoTags;
      // Example: a stored 60 seconds selects index 2.
      comboBox_RefreshInterval.SelectedIndex = Seconds2Period(((WzrdTrigger)Wizard).Conf.RefreshPeriodSeconds);
      return true;
    }

    #endregion WizardPageInterface

    /// <summary>
    /// Checks only that the fields are non-empty, connection string first. It focuses the first
    /// empty field after showing its message.
    /// </summary>
    private bool InputValidate() {
      if (tbConnectionString.Text == "") {
        MessageBox.Show(Properties.Resources.TriggerRefreshNeedConStr);
        tbConnectionString.Focus();
        return false;
      }
      if (tbSelect.Text == "") {
        MessageBox.Show(Properties.Resources.TriggerRefreshNeedSelect);
        tbSelect.Focus();
        return false;
      }
      return true;
    }

    private void btnTest_Click(object sender, EventArgs e) {
      if (!this.InputValidate()) return;
      try {
        // Uses the typed text rather than Conf, so it works before the page is left.
        List<string> plates = LocalHelpers.Static<DBAdapter>.Value.TestTriggerNumbers(tbConnectionString.Text, tbSelect.Text);
        StringBuilder s = new StringBuilder();
        foreach (string plate in plates) {
          // The newline goes before every plate but the first, so the list has no trailing line
          // break.
          if (s.Length > 0) s.Append(Environment.NewLine);
          s.Append(plate);
        }
        MessageBox.Show(s.ToString(), Properties.Resources.TriggerRefreshTestFound);
      }
      catch (Exception x) {
        // The full exception is logged, and the user sees only its message.
        Log.Warning(this, x.ToString());
        MessageBox.Show(x.Message, AppController.AppName);
      }
    }

    private void btnSynchronize_Click(object sender, EventArgs e) {
      if (!this.InputValidate()) return;
      try {
        LocalHelpers.Static<DBAdapter>.Value.RefreshTriggerNumbers(tbConnectionString.Text, tbSelect.Text);
        MessageBox.Show("Refresh completed", AppController.AppName);
      }
      catch (Exception x) {
        Log.Error(this, x);
        MessageBox.Show(x.Message, AppController.AppName);
      }
    }
  }
}
