// Stand-in for ISEAGE.May610.Diagrammer's matb: a box for a MAC address, six pairs of hex digits
// split by dashes; Text is the address as typed with its dashes.
using System.Windows.Forms;

namespace ISEAGE.May610.Diagrammer
{
    public class matb : MaskedTextBox
    {
        public matb()
        {
            Mask = @">AA\-AA\-AA\-AA\-AA\-AA";
            PromptChar = '_';
            TextMaskFormat = MaskFormat.IncludeLiterals;
        }

        /// <summary>Only hex digits are taken.</summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !System.Uri.IsHexDigit(e.KeyChar))
                e.Handled = true;
            base.OnKeyPress(e);
        }
    }
}
