using System;
using System.Threading;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.RILShared;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// Helpers of the client's windows.
    /// </summary>
    public static partial class MainHelper
    {
        /// <summary>Whether this client runs on the server's computer.</summary>
        public static bool IsSameComputer()
        {
            return string.Equals(ServerPCName(), Program._computerName, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The name of the computer the server runs on, as the server reports it; empty when it
        /// cannot be read.
        /// </summary>
        public static string ServerPCName()
        {
            try
            {
                return frmServerRequest.Backup_GetServerPCName() ?? String.Empty;
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
                return String.Empty;
            }
        }

        /// <summary>
        /// Date and time as the operator's culture writes them.
        /// </summary>
        public static string ToLocalDateString(this DateTime dt)
        {
            return dt.ToString("G", Thread.CurrentThread.CurrentCulture);
        }

        /// <summary>
        /// Date and time of an HLX panel's event, as the operator's culture writes them.
        /// </summary>
        public static string ToLocalDateStringHLX(DateTime dt)
        {
            return dt.ToString("G", Thread.CurrentThread.CurrentCulture);
        }

        /// <summary>
        /// Sets the check box column colName of every row of grd to bCheck; with bEndEdit the
        /// cell being edited is committed first, so it takes the new value too.
        /// </summary>
        public static void GridCheck(ref DataGridView grd, string colName, bool bCheck, bool bEndEdit)
        {
            if (bEndEdit)
                grd.EndEdit();
            foreach (DataGridViewRow row in grd.Rows)
            {
                if (!row.IsNewRow)
                    row.Cells[colName].Value = bCheck;
            }
            grd.RefreshEdit();
        }
    }
}
