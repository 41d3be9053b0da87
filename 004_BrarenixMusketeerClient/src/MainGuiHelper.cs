using System;
using System.Linq;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// What a limited operator may see of the server's events: those of the networks the operator
    /// is allowed.
    /// </summary>
    public static partial class MainGuiHelper
    {
        /// <summary>
        /// The operator picks the control's text colour (the options' highlight colours, an
        /// alarm's colour).
        /// </summary>
        public static void ColorForControl(ref System.Windows.Forms.Control control)
        {
            using (var dlg = new System.Windows.Forms.ColorDialog { Color = control.ForeColor })
            {
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    control.ForeColor = dlg.Color;
            }
        }

        /// <summary>
        /// True when the event (or the alarm's event) comes from one of the current operator's
        /// visible networks; entities that name no network pass.
        /// </summary>
        public static bool CheckEvent(object info)
        {
            AlarmInfo alarm = info as AlarmInfo;
            if (alarm != null)
                return alarm.EventInfo == null || CheckEvent(alarm.EventInfo);
            EventPanelInfo ev = info as EventPanelInfo;
            if (ev == null)
                return true;
            int[] networks = Program.curOperator == null ? null : Program.curOperator.VisibleNetworks;
            return networks != null && networks.Contains(ev.IdNetwork);
        }

        /// <summary>
        /// True for an alarm whose event the current operator may see.
        /// </summary>
        public static bool CheckAlarm(object info)
        {
            return info is AlarmInfo && CheckEvent(info);
        }
    }
}
