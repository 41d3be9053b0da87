// Stand-in for FarsiLibrary.Win's FADatePicker: a date picker whose text is the Persian-calendar date.
using System;
using System.Globalization;
using System.Windows.Forms;

namespace FarsiLibrary.Win
{
    public class FADatePicker : DateTimePicker
    {
        private static readonly PersianCalendar calendar = new PersianCalendar();

        public FADatePicker()
        {
            Format = DateTimePickerFormat.Custom;
            UpdateText();
        }

        protected override void OnValueChanged(EventArgs eventargs)
        {
            UpdateText();
            base.OnValueChanged(eventargs);
        }

        private void UpdateText()
        {
            DateTime d = Value;
            // Only the shown text is Persian; the drop-down calendar stays Gregorian here, unlike
            // FarsiLibrary.
            CustomFormat = string.Format("'{0:0000}/{1:00}/{2:00}'", calendar.GetYear(d), calendar.GetMonth(d), calendar.GetDayOfMonth(d));
        }
    }
}
