// Stand-in for IPAddressControlLib's IPAddressControl (not served by any registry here): an IPv4
// address box of four numeric fields split by dots, with the members the watchdog and the client use.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IPAddressControlLib
{
    public class IPAddressControl : UserControl
    {
        private const int FieldCount = 4;

        private readonly TextBox[] _fields = new TextBox[FieldCount];
        private readonly Label[] _dots = new Label[FieldCount - 1];
        private bool _readOnly;
        private bool _autoHeight = true;

        public IPAddressControl()
        {
            for (int i = 0; i < FieldCount; i++)
            {
                var field = new TextBox { BorderStyle = BorderStyle.None, MaxLength = 3, TextAlign = HorizontalAlignment.Center };
                int index = i;
                field.KeyPress += (s, e) => OnFieldKeyPress(index, e);
                field.TextChanged += (s, e) => OnFieldTextChanged(index);
                _fields[i] = field;
                Controls.Add(field);
                if (i < FieldCount - 1)
                {
                    _dots[i] = new Label { Text = ".", AutoSize = false, TextAlign = ContentAlignment.MiddleCenter, BackColor = Color.Transparent };
                    Controls.Add(_dots[i]);
                }
            }
            BackColor = SystemColors.Window;
            BorderStyle = BorderStyle.Fixed3D;
            Size = new Size(130, 20);
            LayoutFields();
        }

        /// <summary>When true, Tab moves between the four fields before leaving the control.</summary>
        [DefaultValue(false)]
        public bool AllowInternalTab
        {
            get { return _fields[0].TabStop; }
            set
            {
                foreach (var box in _fields)
                    box.TabStop = value;
            }
        }

        /// <summary>When true, the control's height follows its font.</summary>
        [DefaultValue(true)]
        public bool AutoHeight
        {
            get { return _autoHeight; }
            set
            {
                _autoHeight = value;
                LayoutFields();
            }
        }

        [DefaultValue(false)]
        public bool ReadOnly
        {
            get { return _readOnly; }
            set
            {
                _readOnly = value;
                foreach (var box in _fields)
                    box.ReadOnly = value;
            }
        }

        /// <summary>The address as "a.b.c.d"; blank fields stay empty, so a blank control reads "...".</summary>
        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return string.Join(".", Array.ConvertAll(_fields, f => f.Text)); }
            set
            {
                string[] parts = (value ?? string.Empty).Split('.');
                for (int i = 0; i < FieldCount; i++)
                {
                    string part = i < parts.Length ? parts[i].Trim() : string.Empty;
                    int number;
                    _fields[i].Text = int.TryParse(part, out number) && number >= 0 && number <= 255 ? number.ToString() : string.Empty;
                }
                base.OnTextChanged(EventArgs.Empty);
            }
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            foreach (var box in _fields)
                if (box != null)
                    box.BackColor = BackColor;
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            LayoutFields();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            LayoutFields();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            foreach (var box in _fields)
                if (box != null)
                    box.BackColor = Enabled ? BackColor : SystemColors.Control;
        }

        private void OnFieldKeyPress(int index, KeyPressEventArgs e)
        {
            // Control keys such as Backspace pass straight to the box and arrow keys are not
            // handled, so neither moves between fields here, unlike IPAddressControlLib, where
            // they step to the neighbouring field.
            if (char.IsControl(e.KeyChar))
                return;
            if (e.KeyChar == '.')
            {
                // A dot moves to the next field.
                e.Handled = true;
                if (index < FieldCount - 1 && _fields[index].Text.Length > 0)
                    _fields[index + 1].Focus();
                return;
            }
            if (!char.IsDigit(e.KeyChar))
                e.Handled = true;
        }

        private void OnFieldTextChanged(int index)
        {
            TextBox field = _fields[index];
            int number;
            if (int.TryParse(field.Text, out number) && number > 255)
                field.Text = "255";
            else if (field.Focused && field.Text.Length == 3 && index < FieldCount - 1)
                _fields[index + 1].Focus();
            base.OnTextChanged(EventArgs.Empty);
        }

        private void LayoutFields()
        {
            if (_fields[FieldCount - 1] == null)
                return;
            if (_autoHeight)
            {
                int height = _fields[0].PreferredHeight + (Height - ClientSize.Height) + 2;
                if (Height != height)
                {
                    Height = height;
                    return;
                }
            }
            int dotWidth = TextRenderer.MeasureText(".", Font).Width;
            int fieldWidth = Math.Max(1, (ClientSize.Width - dotWidth * (FieldCount - 1)) / FieldCount);
            int top = Math.Max(0, (ClientSize.Height - _fields[0].PreferredHeight) / 2);
            int x = 0;
            for (int i = 0; i < FieldCount; i++)
            {
                _fields[i].SetBounds(x, top, fieldWidth, _fields[i].PreferredHeight);
                x += fieldWidth;
                if (i < FieldCount - 1)
                {
                    _dots[i].SetBounds(x, 0, dotWidth, ClientSize.Height);
                    x += dotWidth;
                }
            }
        }
    }
}
