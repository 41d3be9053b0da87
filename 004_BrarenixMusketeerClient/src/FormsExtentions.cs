using System;
using System.Windows.Forms;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// Helpers for calling into Windows Forms controls from any thread.
    /// </summary>
    public static class FormsExtentions
    {
        /// <summary>
        /// Runs the action on the control's UI thread,
        /// invoking it there when called from another thread.
        /// </summary>
        /// <param name="c"></param>
        /// <param name="todo"></param>
        public static void SafeInvoke(this Control c, Action todo)
        {
            // A null control makes the call a no-op.
            if (c != null)
            {
                if (c.InvokeRequired)
                {
                    try
                    {
                        // Invoke blocks until the action completes on the UI thread, and
                        // exceptions from it propagate here.
                        c.Invoke(todo);      
                    }
                    catch (InvalidOperationException)
                    {
                        // This can happen when checking a control that is about to be disposed (While the application is closing).
                        if (c.IsHandleCreated && !c.IsDisposed)
                        {
                            // The error is swallowed only when the control has no handle or is
                            // disposed, as happens during shutdown.
                            throw;
                        }
                    }
                }
                else
                {
                    // Already on the owning thread, so the action runs directly.
                    todo();
                }
            }
        }
    }
}
