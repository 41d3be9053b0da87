namespace DORTENOR.DVRLPR {
    using System.Windows.Forms;

    /// <summary>
    /// Panel created with the WS_EX_TRANSPARENT style and no background painting, so what lies
    /// beneath shows through.
    /// </summary>
    public class TransparentPanel : Panel
    {
        protected override CreateParams CreateParams {
            get {
                //
                // Turn on WS_EX_TRANSPARENT
                //
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x20;
                return cp;
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e) {
            //
            // Do not allow the background to be painted
            // 
        }

        /// <summary>
        /// base.OnMove is not called, so the Move event is not raised for this panel.
        /// </summary>
        protected override void OnMove(System.EventArgs e) {
            //
            // We need to recreate the handle to reflect the
            // new location of the control
            //
            RecreateHandle();
        }
    }
}
