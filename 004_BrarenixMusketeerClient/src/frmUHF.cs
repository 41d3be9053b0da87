/*
 * Runs a dialog that reads and writes cards through a device on a serial port. It lists the serial
 * ports and connects to the chosen one. On the first tab it decodes each card the device reports
 * into card and facility codes, which it collects in a checked list. On the second tab it encodes
 * typed numbers into bytes and writes them to a card. Reader events arrive through ReadCard and
 * are moved onto the UI thread before ParseCard runs, and both decoding and encoding take bit
 * positions from Rule objects built from the selected format. OK sends the checked cards through a
 * server lookup and exposes the ones it does not find in Cards.
 */
using Brarenix.Musketeer.Shared.ACEntities;
namespace Brarenix.Musketeer.Client
{
    using Brarenix.Musketeer.Shared;
    using Brarenix.Musketeer.Shared.CommonHelpers;
    using Brarenix.Musketeer.Shared.RILShared;
    using Brarenix.Musketeer.Shared.SharedResources.Resources;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.IO.Ports;
    using System.Linq;
    using System.Windows.Forms;

    public class frmUHF : LocalizableForm
    {
        /// <summary>
        /// Holds only the two formats kept by the constructor's filter, in the same order as the
        /// items of cmbCardType. ParseCard, btnSave_Click and cmbCardType_SelectedIndexChanged all
        /// index it by the combo's SelectedIndex, so the two must stay aligned.
        /// </summary>
        private readonly ReaderFormatInfo[] _readerFormatInfos;
        private UhfWraper uhfReader;
        /// <summary>
        /// Holds the cards decoded so far. Entry i matches item i of chlCards, and btnOK_Click
        /// relies on this when it maps CheckedIndices back to a CardInfo.
        /// </summary>
        private readonly List<CardInfo> lstCards = new List<CardInfo>();
        private ComboBox cmbComPort;
        private Label lblComPort;
        private Button btnOK;
        private Button btnCancel;
        private TabControl tbcLayout;
        private TabPage tabRead;
        private Button btnSelectNone;
        private Button btnSelectAll;
        private CheckedListBox chlCards;
        private TabPage tabWrite;
        private Label lblPortStatus;
        private ComboBox cmbCardType;
        private Label lblCardType;
        private Button btnSave;
        private Label lblCardNumber;
        private Label lblFacility;
        private NumericUpDown nudCardNumber;
        private NumericUpDown nudFacility;
        private IContainer components = null;

        public frmUHF()
        {
            
            this.InitializeComponent();
            var formatInfosList = Program.frmMainObj.ReaderFormatInfosList;
            _readerFormatInfos =
                formatInfosList.Values.Where(p => p.ID == (int)FormatInfoEnum.Internal34Bit || p.ID == (int)FormatInfoEnum.Weigand35Bit)
                    .ToArray();
            // Turns the filtered formats into combo entries, using tDesc as the text and ID as the
            // value.
            var strings = MainHelper.BindToEntity(_readerFormatInfos.Cast<BaseEntityInfo>().ToArray(), "tDesc", "ID");

            MainGuiHelper.CompositeStringsToCombo(cmbCardType, strings);
            // Selecting the first type raises cmbCardType_SelectedIndexChanged, which sets the
            // facility field's visibility and both maxima.
            cmbCardType.SelectedIndex = 0;

            string[] arrayPort = SerialPort.GetPortNames();

            // Index 0 is the no-port choice; cmbComPort_SelectedIndexChanged tests SelectedIndex
            // == 0 so that it stays disconnected.
            cmbComPort.Items.Add(new CompositeString(Resources.Strings.strNone, 0));
            int selectedIndex = 0;
            foreach (string s in arrayPort)
            {
                if (s == Properties.Settings.Default.UhfComPort)
                {
                    // The Count taken before the Add below is the position this port will occupy.
                    selectedIndex = cmbComPort.Items.Count;
                }

                // The digits that end the name ("COM3", "/dev/ttyS0") become the item's index.
                cmbComPort.Items.Add(new CompositeString(s, int.Parse(s.Substring(s.TrimEnd("0123456789".ToCharArray()).Length))));
            }
            cmbComPort.DisplayMember = "StringValue";
            cmbComPort.ValueMember = "Index";
            // This raises cmbComPort_SelectedIndexChanged while uhfReader is still null, so the
            // handler only saves the setting; the port is opened later from OnShown.
            cmbComPort.SelectedIndex = selectedIndex;

            uhfReader = new UhfWraper();
            uhfReader.ReadCard += this.uhfReader_ReadCard;
        }

        /// <summary>
        /// Stays null unless OK is clicked; after that it holds the checked cards that the server
        /// lookup did not find.
        /// </summary>
        public CardInfo[] Cards
        {
            get;
            private set;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            // Releases the serial port when the dialog closes.
            if (uhfReader.Connected == true)
            {
                uhfReader.DisconnectFromSerialPort();
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Runs the port handler again now that uhfReader exists, which opens the saved port.
            this.cmbComPort_SelectedIndexChanged(this, new EventArgs());
        }

        void uhfReader_ReadCard(object sender, ReadCardEventArgs e)
        {
            // Invoke runs ParseCard on the form's UI thread and blocks the caller until it
            // finishes, so lstCards and the controls are only touched from that thread.
            this.Invoke(new SocketDataDelegate(ParseCard), new object[] { e.Data });
        }

        private void cmbComPort_SelectedIndexChanged(object sender, EventArgs e)
        {
            var comboItem = (CompositeString)cmbComPort.SelectedItem;
            // The value is saved even for the none entry; on reopening, no port name matches it,
            // so index 0 is selected again.
            Properties.Settings.Default.UhfComPort = comboItem.StringValue;
            Properties.Settings.Default.Save();
            if (this.uhfReader != null)
            {
                if (uhfReader.Connected == true)
                {
                    uhfReader.DisconnectFromSerialPort();
                }
                this.lblPortStatus.Text = "";
                if (cmbComPort.SelectedIndex == 0)
                {
                    return;
                }
                if (uhfReader.ConnectToSerialPort(comboItem.StringValue) == true)
                {
                    this.lblPortStatus.Text = Resources.Strings.strPortOpened;
                    // Passes the current tab's read or write mode to the reader that was just
                    // opened.
                    this.tbcLayout_SelectedIndexChanged(this, new EventArgs());
                }
                else
                {
                    this.lblPortStatus.Text = Resources.Strings.strCantOpenPort;
                }
            }
        }

        /// <summary>
        /// Extracts a field by masking with UnshiftedMask and shifting it down by Shift. In BCD
        /// mode each nibble is then read as one decimal digit, lowest first: a field of 0x1234
        /// builds 4, then 34, 234 and 1234.
        /// </summary>
        private static ulong GetValue(ulong val, Rule rule, bool bcd)
        {
            var code = (val & rule.UnshiftedMask) >> rule.Shift;
            if (bcd)
            {
                ulong res = 0;
                ulong m = 1;
                while (code != 0)
                {
                    res += m * (code & 0xF);
                    m *= 10;
                    code >>= 4;
                }
                code = res;
                
            }
            return code;
        }

        private void ParseCard(byte[] data)
        {
            ReaderFormatInfo cardtype = _readerFormatInfos[cmbCardType.SelectedIndex];
            var dataRule = new Rule(cardtype, Rule.DATA_CHARS);
            var facilityRule = new Rule(cardtype, Rule.FACILITY_CHARS);
            // Gives the total bit length of both fields in whole bytes; for example, 24 + 8 bits
            // gives 4. Bits past a multiple of eight are dropped.
            var dataBytes = (dataRule.Length + facilityRule.Length)>>3;
            
            var isBCD = dataRule.CharType == 'B';

            ulong raw = 0;
            // Bytes are taken most significant first, and at most dataBytes of them, so any extra
            // trailing bytes are ignored.
            for (int i = 0; i < data.Length && i < dataBytes; i++)
            {
                raw = (raw << 8) + data[i];
            }
            raw <<= 1;
            ulong card = GetValue(raw, dataRule, isBCD);
            // A value of -1 marks a format with no facility bits. In that case a card code of zero
            // is not treated as blank by the check below.
            int facility = (facilityRule.UnshiftedMask != 0) ? (int)GetValue(raw, facilityRule, isBCD) : -1;
            // A zero card code with a zero facility counts as an empty read and is dropped.
            if (card == 0 && facility == 0)
            {
                return;
            }
           
            // Duplicates are judged by type, card code and facility together, and only among cards
            // already read in this dialog.
            if (lstCards.Any(obj => obj.eCardType == (byte)cardtype.ID && obj.iCardCode == card && obj.iSiteCode == facility))
            {
                MessageBox.Show(Resources.Strings.strCardAlreadyPurchased);
                return;
            }
            var cardInfo = new CardInfo { eCardType = (byte)cardtype.ID, iCardCode = card, iSiteCode = facility, wStatus = (byte)SiteStatusEnum.UserIssue };
            lstCards.Add(cardInfo);
            // The item is added already checked, which keeps chlCards aligned with lstCards.
            chlCards.Items.Add((cardtype.bFasility ? cardInfo.TranslateSiteCode() + "," : "") + cardInfo.TranslateCardCode(), true);
        }

        /// <summary>
        /// Reverses GetValue. In BCD mode each decimal digit becomes one nibble: 1234 builds 4,
        /// then 0x34, 0x234 and 0x1234. The result is then masked and shifted left into place.
        /// </summary>
        private static  ulong GetDataSegment(ulong code, ulong mask, int shift, bool bcd)
        {
            ulong ret;
            if (bcd)
            {
                ret = 0;
                int m = 0;
                while (code != 0)
                {
                    ret += (code % 10) << m;
                    m += 4;
                    code /= 10;
                }
            }
            else
            {
                ret = code;
            }
            return (ret & mask) << shift;
        }

        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < chlCards.Items.Count; i++)
            {
                chlCards.SetItemChecked(i, true);
            }
        }

        private void btnSelectNone_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < chlCards.Items.Count; i++)
            {
                chlCards.SetItemChecked(i, false);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // This is set before the loop, so the dialog closes with OK even if every checked card
            // is rejected.
            this.DialogResult = DialogResult.OK;
            List<CardInfo> cardList = new List<CardInfo>();
            for (int i = 0; i < chlCards.CheckedIndices.Count; i++)
            {
                // Looks up each checked card on the server by its codes; an ID above zero means
                // the card is already registered there.
                CardInfo cardInfo = frmServerRequest.Cards_GetCardByCodes(lstCards[chlCards.CheckedIndices[i]].iCardCode, lstCards[chlCards.CheckedIndices[i]].iSiteCode, lstCards[chlCards.CheckedIndices[i]].eCardType, lstCards[chlCards.CheckedIndices[i]].iFacilityCodeSecond, lstCards[chlCards.CheckedIndices[i]].iIssueNumber);

                if (cardInfo.ID > 0)
                {
                    MessageBox.Show(cardInfo.tDesc + " - " + Resources.Strings.strCardAlreadyPurchased);
                    continue;
                }

                cardList.Add(lstCards[chlCards.CheckedIndices[i]]);
            }
            Cards = cardList.ToArray();
        }

        private void tbcLayout_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Tab 0 is read mode. OK is enabled only there, because only reading fills the list.
            var IsReadMode = tbcLayout.SelectedIndex == 0;
            uhfReader.IsReadMode = IsReadMode;
            this.btnOK.Enabled = IsReadMode;
        }

        private void cmbCardType_SelectedIndexChanged(object sender, EventArgs e)
        {
            ReaderFormatInfo cardType = _readerFormatInfos[cmbCardType.SelectedIndex];
            nudFacility.Visible = cardType.bFasility;
            lblFacility.Visible = cardType.bFasility;

            // These limits bound what btnSave_Click can encode for the selected format.
            nudFacility.Maximum = cardType.iMaxFasility;
            nudCardNumber.Maximum = cardType.iMaxCardID;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                ReaderFormatInfo cardType = _readerFormatInfos[cmbCardType.SelectedIndex];
                ulong segment = 0;
                var dataRule = new Rule(cardType, Rule.DATA_CHARS);
                var facilityRule = new Rule(cardType, Rule.FACILITY_CHARS);

                // Fields are placed relative to the lower of the two shifts, so the lower field
                // starts at bit 0. For example, a facility Shift of 17 and a data Shift of 1 give
                // shift 1, which puts the facility at bit 16 and the card at bit 0.
                var shift = Math.Min(dataRule.Shift, facilityRule.Shift);
                var isBCD = dataRule.CharType == 'B';
                if (facilityRule.Length > 0)
                {
                    segment = GetDataSegment((ulong)nudFacility.Value, facilityRule.Mask, facilityRule.Shift - shift, isBCD);
                }
                else
                {
                    // With no facility bits, the card field alone starts at bit 0.
                    shift = dataRule.Shift;
                }
                segment += GetDataSegment((ulong)nudCardNumber.Value, dataRule.Mask, dataRule.Shift - shift, isBCD);

                // The bytes are made big-endian and only the low bytesCount are kept, which
                // matches ParseCard reading them most significant first.
                var data = BitConverter.GetBytes(segment);
                if (BitConverter.IsLittleEndian)
                {
                    Array.Reverse(data);
                }
                var bytesCount = (dataRule.Length + facilityRule.Length)>>3;
                data = data.Skip(data.Length - bytesCount).ToArray();
                
                if (uhfReader.WriteCard(data))
                {
                    MessageBox.Show(Resources.Strings.strProgram_Card + " " + Resources.Strings.strSucceed);
                }
                else
                {
                    MessageBox.Show(Resources.Strings.strProgram_Card + " " + Resources.Strings.strFailed);
                }
            }
            catch (System.Exception ex)
            {
                // Any failure while encoding or writing is logged here instead of escaping the
                // click handler.
                RILCommonDebug.ErrorLog(ex, true);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout: cmbComPort, tbcLayout, cmbCardType and the buttons are wired to the
        /// handlers above. btnCancel closes the dialog with Cancel, and nudCardNumber starts at 1
        /// with a minimum of 1.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUHF));
            this.cmbComPort = new System.Windows.Forms.ComboBox();
            this.lblComPort = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tbcLayout = new System.Windows.Forms.TabControl();
            this.tabRead = new System.Windows.Forms.TabPage();
            this.btnSelectNone = new System.Windows.Forms.Button();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.chlCards = new System.Windows.Forms.CheckedListBox();
            this.tabWrite = new System.Windows.Forms.TabPage();
            this.nudCardNumber = new System.Windows.Forms.NumericUpDown();
            this.nudFacility = new System.Windows.Forms.NumericUpDown();
            this.btnSave = new System.Windows.Forms.Button();
            this.lblCardNumber = new System.Windows.Forms.Label();
            this.lblFacility = new System.Windows.Forms.Label();
            this.lblPortStatus = new System.Windows.Forms.Label();
            this.cmbCardType = new System.Windows.Forms.ComboBox();
            this.lblCardType = new System.Windows.Forms.Label();
            this.tbcLayout.SuspendLayout();
            this.tabRead.SuspendLayout();
            this.tabWrite.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudCardNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudFacility)).BeginInit();
            this.SuspendLayout();
            // 
            // cmbComPort
            // 
            resources.ApplyResources(this.cmbComPort, "cmbComPort");
            this.cmbComPort.FormattingEnabled = true;
            this.cmbComPort.Name = "cmbComPort";
            this.cmbComPort.SelectedIndexChanged += new System.EventHandler(this.cmbComPort_SelectedIndexChanged);
            // 
            // lblComPort
            // 
            resources.ApplyResources(this.lblComPort, "lblComPort");
            this.lblComPort.Name = "lblComPort";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // tbcLayout
            // 
            resources.ApplyResources(this.tbcLayout, "tbcLayout");
            this.tbcLayout.Controls.Add(this.tabRead);
            this.tbcLayout.Controls.Add(this.tabWrite);
            this.tbcLayout.Name = "tbcLayout";
            this.tbcLayout.SelectedIndex = 0;
            this.tbcLayout.SelectedIndexChanged += new System.EventHandler(this.tbcLayout_SelectedIndexChanged);
            // 
            // tabRead
            // 
            resources.ApplyResources(this.tabRead, "tabRead");
            this.tabRead.Controls.Add(this.btnSelectNone);
            this.tabRead.Controls.Add(this.btnSelectAll);
            this.tabRead.Controls.Add(this.chlCards);
            this.tabRead.Name = "tabRead";
            this.tabRead.UseVisualStyleBackColor = true;
            // 
            // btnSelectNone
            // 
            resources.ApplyResources(this.btnSelectNone, "btnSelectNone");
            this.btnSelectNone.Name = "btnSelectNone";
            this.btnSelectNone.UseVisualStyleBackColor = true;
            this.btnSelectNone.Click += new System.EventHandler(this.btnSelectNone_Click);
            // 
            // btnSelectAll
            // 
            resources.ApplyResources(this.btnSelectAll, "btnSelectAll");
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // chlCards
            // 
            resources.ApplyResources(this.chlCards, "chlCards");
            this.chlCards.FormattingEnabled = true;
            this.chlCards.Name = "chlCards";
            // 
            // tabWrite
            // 
            resources.ApplyResources(this.tabWrite, "tabWrite");
            this.tabWrite.Controls.Add(this.nudCardNumber);
            this.tabWrite.Controls.Add(this.nudFacility);
            this.tabWrite.Controls.Add(this.btnSave);
            this.tabWrite.Controls.Add(this.lblCardNumber);
            this.tabWrite.Controls.Add(this.lblFacility);
            this.tabWrite.Name = "tabWrite";
            this.tabWrite.UseVisualStyleBackColor = true;
            // 
            // nudCardNumber
            // 
            resources.ApplyResources(this.nudCardNumber, "nudCardNumber");
            this.nudCardNumber.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudCardNumber.Name = "nudCardNumber";
            this.nudCardNumber.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // nudFacility
            // 
            resources.ApplyResources(this.nudFacility, "nudFacility");
            this.nudFacility.Name = "nudFacility";
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // lblCardNumber
            // 
            resources.ApplyResources(this.lblCardNumber, "lblCardNumber");
            this.lblCardNumber.Name = "lblCardNumber";
            // 
            // lblFacility
            // 
            resources.ApplyResources(this.lblFacility, "lblFacility");
            this.lblFacility.Name = "lblFacility";
            // 
            // lblPortStatus
            // 
            resources.ApplyResources(this.lblPortStatus, "lblPortStatus");
            this.lblPortStatus.Name = "lblPortStatus";
            // 
            // cmbCardType
            // 
            resources.ApplyResources(this.cmbCardType, "cmbCardType");
            this.cmbCardType.FormattingEnabled = true;
            this.cmbCardType.Name = "cmbCardType";
            this.cmbCardType.SelectedIndexChanged += new System.EventHandler(this.cmbCardType_SelectedIndexChanged);
            // 
            // lblCardType
            // 
            resources.ApplyResources(this.lblCardType, "lblCardType");
            this.lblCardType.Name = "lblCardType";
            // 
            // frmUHF
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.cmbCardType);
            this.Controls.Add(this.lblCardType);
            this.Controls.Add(this.lblPortStatus);
            this.Controls.Add(this.tbcLayout);
            this.Controls.Add(this.cmbComPort);
            this.Controls.Add(this.lblComPort);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmUHF";
            this.ShowInTaskbar = false;
            this.tbcLayout.ResumeLayout(false);
            this.tabRead.ResumeLayout(false);
            this.tabWrite.ResumeLayout(false);
            this.tabWrite.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudCardNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudFacility)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }

    /// <summary>
    /// Carries the raw bytes the reader reports; uhfReader_ReadCard hands Data to ParseCard.
    /// </summary>
    public sealed class ReadCardEventArgs : EventArgs
    {
        public ReadCardEventArgs(byte [] data)
        {
            Data = data;
        }

        public byte [] Data
        {
            get;
            private set;
        }
    }
}
