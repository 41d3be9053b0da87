using Brarenix.Bio.Data;
using System;

namespace Brarenix.Bio.Terminal
{
    public partial class Terminal9000Controller
    {
        /// <summary>
        /// Hardware type the 9000 series device calls take beside the MAC address: the terminal's
        /// model as stored.
        /// </summary>
        private Int32 HardType => (Int32)(TerminalInfo?.TerminalModel ?? ModelType.Unknown);
    }
}
