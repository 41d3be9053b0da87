namespace Brarenix.Musketeer.Client
{
    using System;
    using System.Globalization;
    using System.Windows.Forms;

    /// <summary>
    /// A box for a card number: it takes only digits (hex digits too when IsHexValue), and Value
    /// is the number it shows, written in hex or decimal as IsHexValue says.
    /// </summary>
    public class NumericTextBox : TextBox
    {
        private bool isHexValue;

        public bool IsHexValue
        {
            get { return isHexValue; }
            set
            {
                ulong current = Value;
                isHexValue = value;
                Value = current;
            }
        }

        /// <summary>The number shown; 0 for an empty box or text that does not read as a number.</summary>
        public ulong Value
        {
            get
            {
                ulong value;
                return ulong.TryParse(Text, isHexValue ? NumberStyles.HexNumber : NumberStyles.None, CultureInfo.InvariantCulture, out value)
                    ? value : 0;
            }
            set { Text = isHexValue ? value.ToString("X", CultureInfo.InvariantCulture) : value.ToString(CultureInfo.InvariantCulture); }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !(isHexValue ? Uri.IsHexDigit(e.KeyChar) : char.IsDigit(e.KeyChar)))
                e.Handled = true;
            base.OnKeyPress(e);
        }
    }
}
