using System;
using System.Windows.Forms;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// The client's date picker: a DateTimePicker laid out right to left when the operator's
    /// language is Farsi (Program.UpdateCulture sets IsFarsi from the server's run settings).
    /// </summary>
    public class CustomDatePicker : DateTimePicker
    {
        public static bool IsFarsi { get; set; }

        public CustomDatePicker()
        {
            if (IsFarsi)
            {
                RightToLeft = RightToLeft.Yes;
                RightToLeftLayout = true;
            }
        }
    }
}
