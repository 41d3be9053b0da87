using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// Stand-in for the desktop card reader window: the reader types a card's code and site code
    /// as keys (or the operator does); Card holds that card after OK.
    /// </summary>
    public class frmCPR25 : LocalizableForm
    {
        private readonly NumericUpDown nudCode = new NumericUpDown { Maximum = decimal.MaxValue, Width = 160 };
        private readonly NumericUpDown nudSite = new NumericUpDown { Maximum = 65535, Width = 80 };

        public CardInfo Card { get; private set; }

        public frmCPR25()
        {
            Text = Strings.strAdd_cards_from_a_desktop_reader;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            var btnOk = new Button { Text = Strings.strOK };
            btnOk.Click += delegate
            {
                Card = new CardInfo { iCardCode = (ulong)nudCode.Value, iSiteCode = (int)nudSite.Value };
                DialogResult = DialogResult.OK;
            };
            var flow = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoSize = true };
            flow.Controls.AddRange(new Control[] { nudCode, nudSite, btnOk });
            Controls.Add(flow);
            AcceptButton = btnOk;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
        }
    }
}
