/*
 * Dialog that collects cards read from a reader on a serial port. The constructor fills the
 * card-type combo from the main form's format list, leaving out three IDs, and fills the port
 * combo with the available ports, preselecting the default type and the saved port. Choosing a
 * port saves it to settings, closes the previous port and opens the new one at 9600 8N1. Received
 * chunks are marshalled to the UI thread and appended to a 512-byte buffer, where ParseCard looks
 * for a header and checksum. A valid frame yields a 64-bit code, from which the selected type's
 * Rule extracts card and facility numbers. On OK, checked cards are looked up via frmServerRequest
 * and those not found are exposed through Cards.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.CommonHelpers;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources;

namespace Brarenix.Musketeer.Client
{
    public sealed class frmMd08 : LocalizableForm
    {
        /// <summary>
        /// Header bytes marking the start of a reply frame in bytIn.
        /// </summary>
        private static readonly byte[] ANSWER_ARRAY = { 0x55, 2, 0xFF, 2, 0xFF, 0, 14, 41 };

        /// <summary>
        /// ParseCard indexes this with cmbCardType.SelectedIndex, so it must stay in the combo's
        /// order.
        /// </summary>
        private readonly ReaderFormatInfo[] _readerFormatInfos;

        /// <summary>
        /// Parallel to chlCards.Items: list-box item i is lstCards[i], which btnOK_Click relies on.
        /// </summary>
        private readonly List<CardInfo> lstCards = new List<CardInfo>();

        /// <summary>
        /// Accumulates serial bytes across reads; iInPtr counts the valid bytes at its start.
        /// </summary>
        private readonly byte[] bytIn = new byte[512];
        private ComPort prtComPort;
        private int iInPtr;

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblCardType;
        private System.Windows.Forms.Label lblComPort;
        private System.Windows.Forms.ComboBox cmbCardType;
        private System.Windows.Forms.ComboBox cmbComPort;
        private System.Windows.Forms.Label lblPortStatus;
        private System.Windows.Forms.CheckedListBox chlCards;
        private System.Windows.Forms.Button btnSelectAll;
        private System.Windows.Forms.Button btnSelectNone;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public frmMd08()
        {
            InitializeComponent();

            // read formats
            var cardTypes = Program.frmMainObj.ReaderFormatInfosList;
            cardTypes.Remove(2);
            cardTypes.Remove(12);
            cardTypes.Remove(103);

            _readerFormatInfos = cardTypes.Values.ToArray();

            var cardTypesTranslated = MainHelper.BindToEntity(_readerFormatInfos.Cast<BaseEntityInfo>().ToArray(), "tDesc", "ID");
            MainGuiHelper.CompositeStringsToCombo(cmbCardType, cardTypesTranslated, null);

            // default
            var defCard = Program.frmMainObj.ReaderFormatInfosList.Values.FirstOrDefault(x => x.bDefault);
            var defName = defCard == null ? null : defCard.tDesc;
            cmbCardType.SelectedIndex = cardTypesTranslated.FindIndex(x => x.StringValue == defName);

            // programming ports
            var names = new string[0]; // get port names
            try
            {
                // On failure the empty array stays, leaving only the none entry.
                names = SerialPort.GetPortNames();
            }
            catch
            {
            }

            // The none entry, with port number 0, is always first and stays selected unless the
            // saved port is found.
            cmbComPort.Items.Add(new CompositeString(Resources.Strings.strNone, 0));
            var selIndex = 0;
            if (names != null)
            {
                foreach (var name in names)
                {
                    try
                    {
                        // Read before the Add, so it equals the index the new item will get.
                        if (name == Properties.Settings.Default.MD08ComPort)
                            selIndex = cmbComPort.Items.Count;
                        // The port number comes from the text after the first three characters,
                        // e.g. COM7 gives 7; names that fail to parse are skipped by the catch.
                        cmbComPort.Items.Add(new CompositeString(name, int.Parse(name.Substring(3))));
                    }
                    catch
                    {
                    }
                }
            }
            cmbComPort.DisplayMember = "StringValue";
            cmbComPort.ValueMember = "Index";
            // The handler is already wired, so this fires SelectedIndexChanged and opens the saved
            // port during construction.
            cmbComPort.SelectedIndex = selIndex;
            
        }

        /// <summary>
        /// Stays null until OK is clicked.
        /// </summary>
        public CardInfo[] Cards { get; private set; }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            if (prtComPort != null && prtComPort.Connected)
            {
                prtComPort.Disconnect();
            }
            prtComPort = null;
        }

        void cmbComPort_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            var number = (CompositeString)cmbComPort.SelectedItem;
            // Saved even for the none entry and even when opening fails.
            Properties.Settings.Default.MD08ComPort = number.StringValue;
            Properties.Settings.Default.Save();

            if (prtComPort != null && prtComPort.Connected)
            {
                prtComPort.Disconnect();
            }

            if (number.Index == 0)
            {
                prtComPort = null;
                lblPortStatus.Text = "";
            }
            else
            {
                // The item's Index holds the port number parsed in the constructor.
                prtComPort = new ComPort(number.Index, 9600, Parity.None, 8, StopBits.One);
                if (prtComPort.Connect())
                {
                    lblPortStatus.Text = Resources.Strings.strPortOpened;
                    prtComPort.SockRead += prtComPort_SockRead;
                }
                else
                {
                    lblPortStatus.Text = Resources.Strings.strCantOpenPort;
                    MessageBox.Show(Resources.Strings.strCantOpenPort);
                }
            }
        }

        void prtComPort_SockRead(object sender, DataReadEventArgs e)
        {
            // Invoke blocks the port's reading thread until ParseCard finishes on the UI thread.
            Invoke(new SocketDataDelegate(ParseCard), e.Data);
        }

        void ParseCard(byte[] data)
        {
            // Returns the header's position in bytIn, or -1 if no complete, valid frame is present
            // yet.
            var answer = CheckAnswer(data);
            if (answer == -1)
                return;

            // parse answer
            var code = 0UL;
            // Bytes pos+13 to pos+20 are combined big-endian, e.g. trailing bytes 01 02 after six
            // zeros give 258.
            for (var i = 0; i < 8; i++)
                code = (code << 8) + bytIn[answer + 13 + i];

            // now we will have invalid data in buffer. We don't care - correct data will be not eaten
            ShiftInBuffer(answer + 21);

            // The frame has already been consumed here, so a card arriving with no type selected
            // is lost.
            if (cmbCardType.SelectedIndex < 0)
                return;

            var cardtype = _readerFormatInfos[cmbCardType.SelectedIndex];

            // build rule
            var ruleCard = new Rule(cardtype, Rule.DATA_CHARS);
            var ruleSite = new Rule(cardtype, Rule.FACILITY_CHARS);
            // The BCD flag comes from the card rule alone and is applied to the facility value
            // too.
            var bcd = ruleCard.CharType == 'B';
            var card = GetValue(code, ruleCard, bcd);
            var facility = ruleSite.UnshiftedMask == 0 ? -1 : (int)GetValue(code, ruleSite, bcd);

            // already added
            if (lstCards.Any(obj => obj.eCardType == (byte)cardtype.ID && obj.iCardCode == card && obj.iSiteCode == facility))
            {
                MessageBox.Show(Resources.Strings.strCardAlreadyPurchased);
                return;
            }

            var newCard = new CardInfo
            {
                eCardType = (byte)cardtype.ID

                ,
                iCardCode = card

                ,
                iSiteCode = facility

                ,
                wStatus = 0
            };
            lstCards.Add(newCard);
            // Facility appears as a prefix only when the type has bFasility; new items start
            // checked.
            chlCards.Items.Add(
                (cardtype.bFasility ? newCard.TranslateSiteCode() + "," : "") + newCard.TranslateCardCode(), true);
        }

        /// <summary>
        /// Masks, then shifts; in BCD mode each nibble is a decimal digit, e.g. 0x1234 becomes
        /// 1234.
        /// </summary>
        static ulong GetValue(ulong val, Rule rule, bool bcd)
        {
            var ret = (val & rule.UnshiftedMask) >> rule.Shift;
            if (bcd)
            {
                var result = 0UL;
                var mult = 1UL;
                while (ret != 0)
                {
                    result += mult * (ret & 0xF);
                    mult *= 10;
                    ret >>= 4;
                }
                ret = result;
            }
            return ret;
        }

        /// <summary>
        /// A frame runs from the header at pos to a checksum byte at pos+21, so 22 bytes must be
        /// buffered.
        /// </summary>
        int CheckAnswer(byte[] data)
        {
            // If the chunk would fill the buffer, all buffered bytes and this chunk are dropped.
            if (iInPtr + data.Length >= bytIn.Length)
            {
                iInPtr = 0; // full of garbage
                return -1;
            }
            Array.Copy(data, 0, bytIn, iInPtr, data.Length);
            iInPtr += data.Length;

            var pos = FindSubArray(ANSWER_ARRAY, 0, iInPtr - 1);
            if (pos == -1 || pos + 21 >= iInPtr)
                return -1;
            // The checksum is the low byte of the sum of the 20 bytes after the first header byte,
            // e.g. a sum of 0x1A3 requires 0xA3.
            if (ComputeChecksum(pos + 1, 20) == bytIn[pos + 21])
                return pos;

            // wrong checksum - remove answer        
            ShiftInBuffer(pos + 21);
            return -1;
        }

        /// <summary>
        /// Moves the bytes from pos onward to the front; a negative pos is ignored, and a pos past
        /// iInPtr empties the buffer.
        /// </summary>
        void ShiftInBuffer(int pos)
        {
            if (pos < 0)
                return;
            for (var i = 0; i < iInPtr - pos; i++)
                bytIn[i] = bytIn[i + pos];
            iInPtr -= pos;
            if (iInPtr < 0)
                iInPtr = 0;
        }

        byte ComputeChecksum(int start, int length)
        {
            uint cs = 0;
            for (var i = length - 1; i >= 0; i--)
                cs += bytIn[i + start];
            return (byte)(cs & 0xFF);
        }

        /// <summary>
        /// Returns the first index in bytIn where sub matches, scanning only starts below length
        /// minus sub.Count.
        /// </summary>
        int FindSubArray(IList<byte> sub, int start, int length)
        {
            for (var i = start; i < length - sub.Count; i++)
            {
                int j;
                for (j = 0; j < sub.Count; j++)
                    if (bytIn[i + j] != sub[j])
                        break;
                if (j == sub.Count)
                    return i;
            }
            return -1;
        }

        void btnSelectAll_Click(object sender, System.EventArgs e)
        {
            for (var i = 0; i < chlCards.Items.Count; i++)
                chlCards.SetItemChecked(i, true);
        }

        void btnSelectNone_Click(object sender, System.EventArgs e)
        {
            for (var i = 0; i < chlCards.Items.Count; i++)
                chlCards.SetItemChecked(i, false);
        }

        void btnOK_Click(object sender, System.EventArgs e)
        {
            // Set first; on a modal form the dialog closes once this handler returns.
            DialogResult = System.Windows.Forms.DialogResult.OK;
            var any = new List<CardInfo>();
            for (var i = 0; i < chlCards.CheckedIndices.Count; i++)
            {
                // ParseCard never sets iFacilityCodeSecond or iIssueNumber, so they pass
                // CardInfo's defaults.
                var card = frmServerRequest.Cards_GetCardByCodes(
                    lstCards[chlCards.CheckedIndices[i]].iCardCode, 
                    lstCards[chlCards.CheckedIndices[i]].iSiteCode, 
                    lstCards[chlCards.CheckedIndices[i]].eCardType, 
                    lstCards[chlCards.CheckedIndices[i]].iFacilityCodeSecond,
                    lstCards[chlCards.CheckedIndices[i]].iIssueNumber);
                // A positive ID means the lookup found the card; it is reported and left out of
                // Cards.
                if (card.ID > 0)
                {
                    MessageBox.Show(card.tDesc + " - " + Resources.Strings.strCardAlreadyPurchased);
                    continue;
                }
                any.Add(lstCards[chlCards.CheckedIndices[i]]);
            }
            Cards = any.ToArray();
        }

        void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Cards remains null on cancel.
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMd08));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblCardType = new System.Windows.Forms.Label();
            this.lblComPort = new System.Windows.Forms.Label();
            this.cmbCardType = new System.Windows.Forms.ComboBox();
            this.cmbComPort = new System.Windows.Forms.ComboBox();
            this.lblPortStatus = new System.Windows.Forms.Label();
            this.chlCards = new System.Windows.Forms.CheckedListBox();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.btnSelectNone = new System.Windows.Forms.Button();
            this.SuspendLayout();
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
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblCardType
            // 
            resources.ApplyResources(this.lblCardType, "lblCardType");
            this.lblCardType.Name = "lblCardType";
            // 
            // lblComPort
            // 
            resources.ApplyResources(this.lblComPort, "lblComPort");
            this.lblComPort.Name = "lblComPort";
            // 
            // cmbCardType
            // 
            this.cmbCardType.FormattingEnabled = true;
            resources.ApplyResources(this.cmbCardType, "cmbCardType");
            this.cmbCardType.Name = "cmbCardType";
            // 
            // cmbComPort
            // 
            this.cmbComPort.FormattingEnabled = true;
            resources.ApplyResources(this.cmbComPort, "cmbComPort");
            this.cmbComPort.Name = "cmbComPort";
            this.cmbComPort.SelectedIndexChanged += new System.EventHandler(this.cmbComPort_SelectedIndexChanged);
            // 
            // lblPortStatus
            // 
            resources.ApplyResources(this.lblPortStatus, "lblPortStatus");
            this.lblPortStatus.Name = "lblPortStatus";
            // 
            // chlCards
            // 
            this.chlCards.FormattingEnabled = true;
            resources.ApplyResources(this.chlCards, "chlCards");
            this.chlCards.Name = "chlCards";
            // 
            // btnSelectAll
            // 
            resources.ApplyResources(this.btnSelectAll, "btnSelectAll");
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // btnSelectNone
            // 
            resources.ApplyResources(this.btnSelectNone, "btnSelectNone");
            this.btnSelectNone.Name = "btnSelectNone";
            this.btnSelectNone.UseVisualStyleBackColor = true;
            this.btnSelectNone.Click += new System.EventHandler(this.btnSelectNone_Click);
            // 
            // frmMd08
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnSelectNone);
            this.Controls.Add(this.btnSelectAll);
            this.Controls.Add(this.chlCards);
            this.Controls.Add(this.lblPortStatus);
            this.Controls.Add(this.cmbComPort);
            this.Controls.Add(this.cmbCardType);
            this.Controls.Add(this.lblComPort);
            this.Controls.Add(this.lblCardType);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmMd08";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion Windows Form Designer generated code
    }
}
