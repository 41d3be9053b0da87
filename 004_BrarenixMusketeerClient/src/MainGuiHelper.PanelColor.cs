using System.Drawing;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Client
{
    public static partial class MainGuiHelper
    {
        /// <summary>
        /// The colour of a panel status (NetworkStatusToBrushConverter): the operator's colour for
        /// a panel that fails, grey while it or its network is off.
        /// </summary>
        public static Color PanelColor(ePanelStatus status, ColorInfo colors)
        {
            switch (status)
            {
                case ePanelStatus.Inactive:
                case ePanelStatus.NetworkInactive:
                case ePanelStatus.Disabled:
                    return SystemColors.GrayText;
                case ePanelStatus.NotResponding:
                case ePanelStatus.InitializationFailed:
                    return colors != null ? colors.cPanelFailedColor : Color.Red;
                default:
                    return SystemColors.WindowText;
            }
        }
    }
}
