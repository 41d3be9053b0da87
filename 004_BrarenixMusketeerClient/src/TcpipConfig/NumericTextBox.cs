/*
 * Restricts a WinForms text box to digits forming a number no larger than MaxNumber, 65534 by
 * default, by reverting an invalid edit to the last accepted text.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Text.RegularExpressions;

namespace Brarenix.Musketeer.Client.TcpipConfig
{
    public class NumericTextBox : System.Windows.Forms.TextBox
	{
        protected string lastString = "";
        protected int maxNumber = 65534;

        public NumericTextBox()
            : base()
        {
            InitializeComponent();
        }

        public int MaxNumber
        {
            get { return maxNumber; }
            set { maxNumber = value; }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);

            // Texts of zero or one character are neither checked nor recorded in lastString;
            // checking starts with the second character.
            if (Text.Length > 1)
            {
                int number;
                // A leading zero, as in "07", clears the box instead of reverting; the empty text
                // re-enters OnTextChanged and is left alone.
                if (Text[0] == '0')
                    Text = "";
                else if (!Regex.IsMatch(Text, "^[0-9]*$", RegexOptions.None) || !int.TryParse(Text, out number) || number > maxNumber)
                {
                    // Reverting raises OnTextChanged again and stops there, since lastString is
                    // either accepted or short. With MaxNumber 65534, typing 65535 restores 6553,
                    // and an int overflow fails TryParse and is reverted too.
                    Text = lastString;
                    SelectionStart = Text.Length;
                }
                else
                    lastString = Text;
            }
        }

        #region DoNotTouch
        // component designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                if (components != null)
                    components.Dispose();
            base.Dispose(disposing);
            
        }
        private IContainer components = null;


        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
