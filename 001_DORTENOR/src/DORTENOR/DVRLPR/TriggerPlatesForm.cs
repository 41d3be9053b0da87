namespace DORTENOR.DVRLPR
{
  using System;
  using System.Collections.Generic;
  using System.Data;
  using System.Linq;
  using System.Windows.Forms;

  public class TriggerPlatesForm : Form
  {
    private DataGridView dataGridView;
    private Button buttonCancel;
    private Button buttonOK;
    private DataGridViewTextBoxColumn Plate;
    private DataGridViewTextBoxColumn PlateTag;
    private readonly DataTable plateTable = LocalHelpers.Static<DBAdapter>.Value.ReadTriggerTable();

    #region Designer stuff

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TriggerPlatesForm));
      this.dataGridView = new System.Windows.Forms.DataGridView();
      this.Plate = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.PlateTag = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.buttonCancel = new System.Windows.Forms.Button();
      this.buttonOK = new System.Windows.Forms.Button();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
      this.SuspendLayout();
      // 
      // dataGridView
      // 
      resources.ApplyResources(this.dataGridView, "dataGridView");
      this.dataGridView.CausesValidation = false;
      this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Plate,
            this.PlateTag});
      this.dataGridView.Name = "dataGridView";
      this.dataGridView.RowValidating += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dataGridView_RowValidating);
      this.dataGridView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridView_DataError);
      this.dataGridView.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dataGridView_KeyPress);
      // 
      // Plate
      // 
      resources.ApplyResources(this.Plate, "Plate");
      this.Plate.Name = "Plate";
      // 
      // PlateTag
      // 
      resources.ApplyResources(this.PlateTag, "PlateTag");
      this.PlateTag.Name = "PlateTag";
      // 
      // buttonCancel
      // 
      resources.ApplyResources(this.buttonCancel, "buttonCancel");
      this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.UseVisualStyleBackColor = true;
      this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
      // 
      // buttonOK
      // 
      resources.ApplyResources(this.buttonOK, "buttonOK");
      this.buttonOK.Name = "buttonOK";
      this.buttonOK.UseVisualStyleBackColor = true;
      this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
      // 
      // TriggerPlatesForm
      // 
      this.AcceptButton = this.buttonOK;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.buttonCancel;
      this.Controls.Add(this.buttonOK);
      this.Controls.Add(this.buttonCancel);
      this.Controls.Add(this.dataGridView);
      this.Name = "TriggerPlatesForm";
      ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    public TriggerPlatesForm() {
      this.InitializeComponent();
      // The two designer columns stand by name for plate_num and plate_tag.
      dataGridView.AutoGenerateColumns = false;
      dataGridView.Columns[0].DataPropertyName = "plate_num";
      dataGridView.Columns[1].DataPropertyName = "plate_tag";
      // The grid holds the table's values, each grid row its table row in Tag: under Mono a grid
      // bound to the table loses the row typed into its new row once the table holds two rows.
      foreach (DataRow row in plateTable.Rows)
        dataGridView.Rows[dataGridView.Rows.Add(row["plate_num"], row["plate_tag"])].Tag = row;
    }

    private void buttonOK_Click(object sender, EventArgs e) {
      // A value typed into the grid reaches its cell only when the grid's current edit ends. The
      // grid's rows are written back: new ones added, changed values set, removed ones deleted. A
      // row without a plate is left out, as the grid's rule keeps it out (a stored one stays as is).
      dataGridView.EndEdit();
      var removed = plateTable.Rows.Cast<DataRow>().ToList();
      foreach (DataGridViewRow gridRow in dataGridView.Rows) {
        if (gridRow.IsNewRow) continue;
        removed.Remove(gridRow.Tag as DataRow);
        if ((String)gridRow.Cells[0].FormattedValue == "") continue;
        var row = (DataRow)gridRow.Tag ?? plateTable.Rows.Add();
        foreach (DataGridViewCell cell in gridRow.Cells)
          if (!row[cell.OwningColumn.DataPropertyName].Equals(cell.Value ?? DBNull.Value))
            row[cell.OwningColumn.DataPropertyName] = cell.Value ?? DBNull.Value;
      }
      removed.ForEach(row => row.Delete());
      LocalHelpers.Static<DBAdapter>.Value.UpdateTriggerTable(plateTable);
      this.Close();
    }

    private void dataGridView_RowValidating(object sender, DataGridViewCellCancelEventArgs e) {
      // The placeholder new row is skipped, so an untouched blank row never blocks leaving the
      // grid.
      if (e.RowIndex == dataGridView.NewRowIndex) return;
      var value = (String)dataGridView.Rows[e.RowIndex].Cells[0].FormattedValue;
      // An empty plate keeps focus in the row until one is typed; the tag may stay empty.
      if (value == "") {
        e.Cancel = true;
        dataGridView.Rows[e.RowIndex].ErrorText = "Plate missing";
      }
      else
        dataGridView.Rows[e.RowIndex].ErrorText = "";
    }

    private void dataGridView_KeyPress(object sender, KeyPressEventArgs e) {
      if (dataGridView.CurrentRow == null) return;
      var value = (string)dataGridView.CurrentRow.Cells[0].FormattedValue;
      // Clears the row error once the plate cell is non-empty, without waiting for validation.
      if (value != "") dataGridView.CurrentRow.ErrorText = "";
    }

    private void buttonCancel_Click(object sender, EventArgs e) {
      this.Close();
    }

    private void dataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e) {
      Log.Warning(this, String.Format("DataError: Row={0}, column={1}, context={2}, exception={3}",
                                e.RowIndex, e.ColumnIndex, e.Context, e.Exception));
      // Bad cell values are only logged, so the grid shows no exception dialog.
      e.ThrowException = false;
    }
  }
}
