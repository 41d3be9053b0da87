/*
 * Tree node that stores a checkbox flag and, when the flag is set to false, hides the node's
 * checkbox by sending a native set-item message to the owning tree view that clears the item's
 * state-image bits. Setting the flag to true only stores it and sends nothing. Failures are
 * logged, not thrown.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.RILShared;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// Custom Tree Node - contains checkBox
    /// </summary>
    public sealed class CustomTreeNode : TreeNode
    {
        // ---------------------------------
        // Private fields
        // ---------------------------------

        /// <summary>
        /// Is checkBox exist
        /// </summary>
        private bool checkBox;

        // ---------------------------------
        // Public properties
        // ---------------------------------
        public bool CheckBox
        {

            get
            {
                return this.checkBox;
            }

            set
            {

                try
                {
                    this.checkBox = value;

                    // The node must already belong to a tree view with a window handle; otherwise
                    // the access throws and the error is only logged.
                    if (!this.checkBox)
                    {
                        // Do something with messages! this is to hide checkBox
                        var tvItem = new TVITEM
                        {
                            hItem = this.Handle,
                            mask = TVIF_STATE,
                            stateMask = TVIS_STATEIMAGEMASK,
                            state = 0
                        };

                        // The struct is copied into unmanaged memory because the message takes a
                        // pointer. The send is synchronous, so the block can be freed right after
                        // it returns.
                        var ptrItem = Marshal.AllocHGlobal(Marshal.SizeOf(tvItem));
                        Marshal.StructureToPtr(tvItem, ptrItem, false);
                        SendMessage(this.TreeView.Handle, TVM_SETITEM, IntPtr.Zero, ptrItem);
                        Marshal.FreeHGlobal(ptrItem);
                    }

                }
                catch (Exception ex)
                {
                    RILCommonDebug.ErrorLog(ex);
                }
            }
        }



        // --------------------------------
        // Contructor
        // --------------------------------
        public CustomTreeNode()
        {
        }

        #region Native methods to hide checkBox
        /// <summary>
        /// Tells the control that only the state and state mask fields are valid.
        /// </summary>
        private const int TVIF_STATE = 0x8;
        /// <summary>
        /// The mask covers the state-image index bits, so a state of 0 leaves the item with no
        /// state image, which is its checkbox.
        /// </summary>
        private const int TVIS_STATEIMAGEMASK = 0xF000;
        private const int TV_FIRST = 0x1100;
        /// <summary>
        /// Works out to 0x1100 + 63 = 0x113F.
        /// </summary>
        private const int TVM_SETITEM = TV_FIRST + 63;

        /// <summary>
        /// Field order matches the leading fields of the native tree-view item layout, since the
        /// struct is marshalled field by field in declaration order.
        /// </summary>
        private struct TVITEM
        {
            public int mask;
            public IntPtr hItem;
            public int state;
            public int stateMask;
        }

        [DllImport("user32.dll")]
        static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);
        #endregion

    }
}
