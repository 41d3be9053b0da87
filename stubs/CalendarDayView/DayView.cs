// Stand-in for the Calendar day-view library: a week of seven day columns over 24 hours that
// shows periods (appointments) and lets the user draw new ones with the mouse and delete the
// selected one with the Delete key.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Calendar
{
    public class Appointment
    {
        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }
    }

    public class DayView : Control
    {
        private const int DaysShown = 7;
        private const int HeaderHeight = 20;
        private const int HourLabelWidth = 40;

        private Point? dragStart;
        private Point dragNow;

        public DayView()
        {
            DoubleBuffered = true;
            TabStop = true;
            BackColor = Color.White;
            StartDate = new DateTime(2000, 1, 2);
        }

        /// <summary>The date of the first column; the others follow day by day.</summary>
        public DateTime StartDate { get; set; }

        public int MaxAppointmentsPerDay { get; set; } = int.MaxValue;

        public List<Appointment> LstAppointments { get; } = new List<Appointment>();

        public Appointment SelectedAppointment { get; private set; }

        private float ColumnWidth
        {
            get { return Math.Max(1f, (Width - HourLabelWidth) / (float)DaysShown); }
        }

        private float HourHeight
        {
            get { return Math.Max(1f, (Height - HeaderHeight) / 24f); }
        }

        private RectangleF Bounds(Appointment a)
        {
            int day = (a.StartDate.Date - StartDate.Date).Days;
            float top = HeaderHeight + (float)a.StartDate.TimeOfDay.TotalHours * HourHeight;
            float bottom = HeaderHeight + (float)(a.EndDate.Date > a.StartDate.Date ? 24 : a.EndDate.TimeOfDay.TotalHours) * HourHeight;
            return new RectangleF(HourLabelWidth + day * ColumnWidth + 2, top, ColumnWidth - 4, Math.Max(2f, bottom - top));
        }

        private DateTime TimeAt(Point p)
        {
            int day = Math.Max(0, Math.Min(DaysShown - 1, (int)((p.X - HourLabelWidth) / ColumnWidth)));
            double hours = Math.Max(0, Math.Min(24, (p.Y - HeaderHeight) / HourHeight));
            int quarter = (int)Math.Round(hours * 4);
            return StartDate.Date.AddDays(day).AddMinutes(Math.Min(quarter * 15, 24 * 60 - 1));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            for (int h = 0; h < 24; h++)
            {
                float y = HeaderHeight + h * HourHeight;
                g.DrawLine(Pens.Gainsboro, 0, y, Width, y);
                g.DrawString(h.ToString("00") + ":00", Font, Brushes.Gray, 2, y);
            }
            for (int d = 0; d < DaysShown; d++)
            {
                float x = HourLabelWidth + d * ColumnWidth;
                g.DrawLine(Pens.Silver, x, 0, x, Height);
                g.DrawString(StartDate.AddDays(d).DayOfWeek.ToString(), Font, Brushes.Black, x + 2, 2);
            }
            foreach (var a in LstAppointments)
            {
                var r = Bounds(a);
                g.FillRectangle(a == SelectedAppointment ? Brushes.SteelBlue : Brushes.LightSteelBlue, r);
                g.DrawRectangle(Pens.Navy, r.X, r.Y, r.Width, r.Height);
            }
            if (dragStart.HasValue)
            {
                var a = NewAppointment(dragStart.Value, dragNow);
                var r = Bounds(a);
                g.DrawRectangle(Pens.Black, r.X, r.Y, r.Width, r.Height);
            }
        }

        private Appointment NewAppointment(Point from, Point to)
        {
            DateTime a = TimeAt(from), b = TimeAt(new Point(from.X, to.Y));
            return a <= b ? new Appointment { StartDate = a, EndDate = b } : new Appointment { StartDate = b, EndDate = a };
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            SelectedAppointment = LstAppointments.LastOrDefault(a => Bounds(a).Contains(e.Location));
            if (SelectedAppointment == null && e.Button == MouseButtons.Left)
            {
                dragStart = e.Location;
                dragNow = e.Location;
            }
            Invalidate();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragStart.HasValue)
            {
                dragNow = e.Location;
                Invalidate();
            }
        }

        /// <summary>A drawn period is kept when it is longer than nothing and its day has room.</summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (!dragStart.HasValue)
                return;
            var a = NewAppointment(dragStart.Value, e.Location);
            dragStart = null;
            int sameDay = LstAppointments.Count(x => x.StartDate.Date == a.StartDate.Date);
            if (a.EndDate > a.StartDate && sameDay < MaxAppointmentsPerDay)
            {
                LstAppointments.Add(a);
                SelectedAppointment = a;
            }
            Invalidate();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Delete && SelectedAppointment != null)
            {
                LstAppointments.Remove(SelectedAppointment);
                SelectedAppointment = null;
                Invalidate();
            }
        }
    }
}

namespace Calendar.CustomDayView
{
    /// <summary>The day view as a panel the forms place.</summary>
    public class CustomDayView : UserControl
    {
        public DayView dayView1;

        public CustomDayView()
        {
            dayView1 = new DayView { Dock = DockStyle.Fill };
            Controls.Add(dayView1);
        }
    }
}
