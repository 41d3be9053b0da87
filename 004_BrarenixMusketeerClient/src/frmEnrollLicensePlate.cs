/*
 * Dialog that turns a typed license plate into a Wiegand ID through a conversion table read from
 * the server. The constructor fills both combo boxes. Picking a table sets LPConversionTable, and
 * OK converts through LicensePlateToWiegandConvertor. OK also stores the text, ID and table ID in
 * the public properties for the caller before closing with DialogResult.OK.
 */
using System;
using System.CodeDom.Compiler;
using System.Linq;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.ACEntities.Entities;
using Brarenix.Musketeer.Shared.RILShared;

namespace Brarenix.Musketeer.Client
{
	public partial class frmEnrollLicensePlate : LocalizableForm
	{
		LPConversionTableInfo LPConversionTable { get; set; }
		public string LicensePlateText { get; private set; }
		public ulong LicensePlateWiegandId { get; private set; }
		public Int32 ConversionTableId { get; private set; }

		/// <summary>
		/// The conversion uses this field, not the cmbWiegandFormat selection, which offers only
		/// the 64-bit entry.
		/// </summary>
		private int wiegandBitLength = 64;

		public frmEnrollLicensePlate()
		{
			InitializeComponent();

			LoadConversionTables();
			LoadWiegandFormat();
		}

		void LoadWiegandFormat()
		{
			this.cmbWiegandFormat.Items.Add("Wiegand 64 Bits");

			this.cmbWiegandFormat.SelectedIndex = 0;
		}

		void LoadConversionTables()
		{
			LPConversionTableInfo[] conversionTables_lcl = frmServerRequest.LPConversionTables_GetConversionTables();

			// With no tables the combo box stays empty and LPConversionTable stays null, so OK
			// only shows the invalid table warning.
			if (!conversionTables_lcl.Any())
				return;

			foreach (LPConversionTableInfo entry_lcl in conversionTables_lcl)
			{
				this.cmbConversionTable.Items.Add(entry_lcl);
			}
			this.cmbConversionTable.DisplayMember = "tDesc";
			// Setting SelectedIndex raises SelectedIndexChanged, wired in InitializeComponent,
			// which sets LPConversionTable to the first table.
			this.cmbConversionTable.SelectedIndex = 0;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (LPConversionTable == null)
			{
				MessageBox.Show(this, "Invalid conversion table!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			try
			{
				// If the converter throws, its message is shown and the dialog stays open with the
				// earlier property values kept.
				LicensePlateWiegandId = LicensePlateToWiegandConvertor.Instance.Convert(txtLicensePlate.Text, LPConversionTable, wiegandBitLength);
			}
			catch (Exception exception_lcl)
			{
				MessageBox.Show(this, exception_lcl.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			LicensePlateText = txtLicensePlate.Text;
			LPConversionTableInfo lpConversionTableInfo_lcl = this.cmbConversionTable.SelectedItem as LPConversionTableInfo;
			// If the selected item is not an LPConversionTableInfo, ConversionTableId keeps its
			// previous value.
			if (lpConversionTableInfo_lcl != null) ConversionTableId = lpConversionTableInfo_lcl.ID;

			this.DialogResult = DialogResult.OK;
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			// ConversionTableId is not reset here, so callers should check DialogResult before
			// reading it.
			LicensePlateText = string.Empty;
			LicensePlateWiegandId = 0;
			this.DialogResult = DialogResult.Cancel;
		}

		private void cmbConversionTable_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				LPConversionTable = cmbConversionTable.SelectedItem as LPConversionTableInfo;
			}
			catch (Exception exception_lcl)
			{
				RILCommonDebug.ErrorLog(exception_lcl);
			}
		}
	}
}
