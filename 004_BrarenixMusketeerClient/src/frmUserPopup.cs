/*
 * Shows an access event's user in a popup: the name as caption and heading, identification,
 * position and phone, the photo, and the event's local time and description. Both public
 * constructors end in the private one, which lays out the controls and fills them from whichever
 * of employee and event is not null. The event-only path looks the employee up on the server
 * first.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// Popup of the user of an access event: the user's name, photo and details beside the
    /// event's time and source. Made from the event alone it reads the user from the server and
    /// closes itself after ts.
    /// </summary>
    public sealed class frmUserPopup : frmAutoClosePopup
    {
        private readonly PictureBox picPhoto = new PictureBox();
        private readonly Label lblName = new Label();
        private readonly Label lblDetails = new Label();
        private readonly Label lblEvent = new Label();

        /// <summary>
        /// ReadEmployee runs before the chained constructor, so the server lookup happens while the
        /// popup is being built. A null result still gives a popup that shows only the event.
        /// </summary>
        public frmUserPopup(EventPanelInfo eventInfo, TimeSpan ts)
            : this(ReadEmployee(eventInfo), eventInfo, ts)
        {
        }

        public frmUserPopup(EmployeeInfo employee, EventPanelInfo eventInfo)
            : this(employee, eventInfo, TimeSpan.Zero)
        {
        }

        private frmUserPopup(EmployeeInfo employee, EventPanelInfo eventInfo, TimeSpan ts)
            : base(ts)
        {
            Floating = true;
            ClientSize = new Size(420, 200);
            picPhoto.SetBounds(12, 12, 120, 140);
            picPhoto.SizeMode = PictureBoxSizeMode.Zoom;
            picPhoto.BorderStyle = BorderStyle.FixedSingle;
            lblName.SetBounds(144, 12, 264, 24);
            lblName.Font = new Font(Font, FontStyle.Bold);
            lblDetails.SetBounds(144, 40, 264, 60);
            lblEvent.SetBounds(144, 104, 264, 48);
            Controls.AddRange(new Control[] { picPhoto, lblName, lblDetails, lblEvent });
            if (employee != null)
            {
                // Trim drops the joining space when a name part is empty: an empty first name and
                // the last name Doe give Doe.
                Text = lblName.Text = (employee.tFirstName + " " + employee.tLastName).Trim();
                // Each part takes its own line, so a null part leaves an empty line.
                lblDetails.Text = String.Join(Environment.NewLine, new[] { employee.tIdentification, employee.tPosition, employee.tTel });
                picPhoto.Image = ToImage(employee.imgBytes);
            }
            if (eventInfo != null)
                lblEvent.Text = MainHelper.ToLocalDateString(eventInfo.dtEventReal) + Environment.NewLine + eventInfo.tDesc;
        }

        /// <summary>
        /// Returns null for an event whose employee number is zero or below, and for any failed
        /// lookup, which is logged instead of thrown.
        /// </summary>
        private static EmployeeInfo ReadEmployee(EventPanelInfo eventInfo)
        {
            try
            {
                return eventInfo.IdEmpNum > 0 ? frmServerRequest.Employees_GetEmployeeByNumber(eventInfo.IdEmpNum, true) : null;
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
                return null;
            }
        }

        private static Image ToImage(byte[] bytes)
        {
            if (bytes == null || bytes.Length == 0)
                return null;
            try
            {
                // The Bitmap copy lets the stream close here, since an image read by
                // Image.FromStream needs its stream open for as long as the image lives.
                using (MemoryStream ms = new MemoryStream(bytes))
                    return new Bitmap(Image.FromStream(ms));
            }
            catch (ArgumentException)
            {
                // Bytes that are not a readable image leave the picture box empty.
                return null;
            }
        }
    }
}
