using System;
using System.Drawing;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// Base of the forms that edit one entity of a grid: pnlMain holds the form's own controls,
    /// pnlButtons the OK, New and Cancel buttons. Made for the row whose Tag is rowTag
    /// (isUpdateOperation) it edits that entity, else a new one; OK takes the controls into the
    /// entity and hands it to the grid (UpdateEntity or InsertEntity), New saves and starts the
    /// next new entity.
    /// </summary>
    public class frmBaseForm : frmBase
    {
        protected Panel pnlMain;
        protected Panel pnlButtons;
        protected Button btnOk;
        protected Button btnNew;
        protected Button btnCancel;

        /// <summary>
        /// The grid the entity belongs to; null for a form made for one entity alone.
        /// </summary>
        public frmBaseGrid frmGrid;

        /// <summary>
        /// The Tag (entity index) of the grid row being edited, or the index a new entity gets.
        /// </summary>
        public object rowTag;

        /// <summary>
        /// Set by an OkClick that saved by itself; the OK button then closes the form.
        /// </summary>
        protected bool isValidated;

        /// <summary>Runs the Validating of the controls under parent (null: the whole form); false when one fails.</summary>
        protected bool Validate(ContainerControl parent) { return (parent ?? this).ValidateChildren(); }

        public frmBaseForm()
        {
            InitializeBaseForm();
        }

        /// <summary>
        /// A form for no entity of a grid (its designer lays its controls in pnlMain and
        /// pnlButtons): with bEmpty there is no next entity, so no New button.
        /// </summary>
        public frmBaseForm(bool bEmpty)
            : this()
        {
            btnNew.Visible = !bEmpty;
        }

        /// <summary>
        /// A form for one entity alone.
        /// </summary>
        public frmBaseForm(BaseEntityInfo baseEntityInfo)
            : this()
        {
            this.baseEntityInfo = baseEntityInfo;
            isUpdateOperation = baseEntityInfo != null;
        }

        public frmBaseForm(BaseEntityInfo[] baseEntityInfos, frmBaseGrid frmGrid, object rowTag, bool isUpdateOperation)
            : this()
        {
            this.baseEntityInfos = baseEntityInfos;
            this.frmGrid = frmGrid;
            this.rowTag = rowTag;
            this.isUpdateOperation = isUpdateOperation;
            baseEntityInfo = GetBaseEntityInfo();
        }

        public frmBaseForm(BaseEntityInfo baseEntityInfo, frmBaseGrid frmGrid, object rowTag, bool isUpdateOperation)
            : this()
        {
            this.frmGrid = frmGrid;
            this.rowTag = rowTag;
            this.isUpdateOperation = isUpdateOperation;
            this.baseEntityInfos = frmGrid != null ? frmGrid.baseEntityInfos : new[] { baseEntityInfo };
            this.baseEntityInfo = baseEntityInfo;
        }

        public frmBaseForm(BaseEntityInfo[][] baseEntityInfoss, BaseEntityInfo[] baseEntityInfos, frmBaseGrid frmGrid, object rowTag, bool isUpdateOperation)
            : this(baseEntityInfos, frmGrid, rowTag, isUpdateOperation)
        {
            this.baseEntityInfoss = baseEntityInfoss;
        }

        private void InitializeBaseForm()
        {
            pnlMain = new Panel();
            pnlMain.Name = "pnlMain";
            pnlMain.Dock = DockStyle.Fill;
            pnlButtons = new Panel();
            pnlButtons.Name = "pnlButtons";
            pnlButtons.Dock = DockStyle.Bottom;
            pnlButtons.Height = 42;
            btnOk = NewButton("btnOk", Strings.strOK, 0);
            btnNew = NewButton("btnNew", Strings.strNew, 1);
            btnCancel = NewButton("btnCancel", Strings.strCancel, 2);
            btnCancel.DialogResult = DialogResult.Cancel;
            // Forms whose OkClick saves by itself set isValidated when it succeeded; the form then closes with OK.
            btnOk.Click += delegate { RunSafe(OkClick); if (isValidated) { DialogResult = DialogResult.OK; Close(); } };
            btnNew.Click += delegate { RunSafe(() => NewClick(EventArgs.Empty)); };
            btnCancel.Click += delegate { RunSafe(CancelClick); };
            pnlButtons.Controls.AddRange(new Control[] { btnOk, btnNew, btnCancel });
            Controls.Add(pnlMain);
            Controls.Add(pnlButtons);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
        }

        private Button NewButton(string name, string text, int position)
        {
            Button b = new Button();
            b.Name = name;
            b.Text = text;
            b.Size = new Size(80, 26);
            b.Location = new Point(8 + position * 88, 8);
            return b;
        }

        private static void RunSafe(Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        /// <summary>
        /// The entity the form edits: the grid's entity at rowTag, or a new one (SetNewEntity).
        /// </summary>
        protected virtual BaseEntityInfo GetBaseEntityInfo()
        {
            if (isUpdateOperation && baseEntityInfos != null && rowTag is int && (int)rowTag >= 0 && (int)rowTag < baseEntityInfos.Length)
                return baseEntityInfos[(int)rowTag];
            return NewEntity();
        }

        private BaseEntityInfo NewEntity()
        {
            Type type = null;
            if (baseEntityInfos != null && baseEntityInfos.Length > 0 && baseEntityInfos[0] != null)
                type = baseEntityInfos[0].GetType();
            else if (frmGrid != null && frmGrid.entityType != null)
                type = typeof(BaseEntityInfo).Assembly.GetType(typeof(BaseEntityInfo).Namespace + "." + frmGrid.entityType);
            return type != null ? (BaseEntityInfo)Activator.CreateInstance(type) : null;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            try
            {
                FillCombos();
                if (!isUpdateOperation)
                    SetNewEntity();
                EntityToControls();
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Fills the form's lists before the entity is shown.
        /// </summary>
        protected virtual void FillCombos()
        {
        }

        /// <summary>
        /// Gives a new entity its first values (the grid's free ID).
        /// </summary>
        protected virtual void SetNewEntity()
        {
            if (baseEntityInfo != null && baseEntityInfo.ID == 0 && frmGrid != null)
                baseEntityInfo.ID = frmGrid.FreeId;
        }

        /// <summary>
        /// Shows the entity in the form's controls.
        /// </summary>
        protected virtual void EntityToControls()
        {
        }

        /// <summary>
        /// Takes the form's controls into the entity.
        /// </summary>
        protected virtual void ControlsToEntity()
        {
        }

        /// <summary>
        /// Hands the entity to the grid and closes with OK.
        /// </summary>
        protected virtual void OkClick()
        {
            ControlsToEntity();
            Save();
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Saves the entity and starts a new one in the same form.
        /// </summary>
        protected virtual void NewClick(EventArgs e)
        {
            ControlsToEntity();
            Save();
            StartNewEntity();
        }

        /// <summary>
        /// Starts the next new entity in the same form.
        /// </summary>
        protected void StartNewEntity()
        {
            isUpdateOperation = false;
            rowTag = frmGrid != null ? frmGrid.baseEntityInfos.Length : 0;
            baseEntityInfo = GetBaseEntityInfo();
            SetNewEntity();
            EntityToControls();
        }

        protected virtual void CancelClick()
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// The grid shows the entity in its row and saves it: an edited one through UpdateEntity,
        /// a new one through InsertEntity.
        /// </summary>
        protected void Save()
        {
            if (frmGrid == null || baseEntityInfo == null)
                return;
            if (isUpdateOperation)
            {
                int index = (int)rowTag;
                frmGrid.baseEntityInfos[index] = baseEntityInfo;
                frmGrid.EntityToRow(frmGrid.baseEntityInfos, 0, index);
                frmGrid.UpdateEntity(RowIndexOf(index), rowTag);
            }
            else
            {
                frmGrid.newEntity = baseEntityInfo;
                int index = frmGrid.baseEntityInfos.Length;
                int rowIndex = frmGrid.grdBase.Rows.Add();
                frmGrid.grdBase.Rows[rowIndex].Tag = index;
                frmGrid.InsertEntity(rowIndex);
                frmGrid.newEntity = null;
                baseEntityInfos = frmGrid.baseEntityInfos;
                if (index < baseEntityInfos.Length)
                    frmGrid.EntityToRow(baseEntityInfos, 0, index);
            }
        }

        private int RowIndexOf(int tag)
        {
            foreach (DataGridViewRow row in frmGrid.grdBase.Rows)
            {
                if (row.Tag is int && (int)row.Tag == tag)
                    return row.Index;
            }
            return -1;
        }

        internal virtual void CreateForm(BaseEntityInfo info)
        {
            baseEntityInfo = info;
        }
    }
}
