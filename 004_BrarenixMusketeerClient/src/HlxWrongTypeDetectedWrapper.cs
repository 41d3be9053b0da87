/*
 * Reacts to a panel reporting an unexpected device type. While Active, Handler first marshals
 * itself onto the main form's UI thread. It then tells a matching frmUploadDownload about the
 * invalid type. Finally it replays a left click on a tree node, so the tree's click handler runs
 * again for whichever grid frmMain.frm holds.
 */
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;
using System;
using System.Windows.Forms;

namespace Brarenix.Musketeer.Client
{
    public class HlxWrongTypeDetectedWrapper : EventWrapper
    {
        private static HlxWrongTypeDetectedWrapper inst;
        public static HlxWrongTypeDetectedWrapper Instance
        {
            get
            {
                if (inst == null)
                {
                    inst = new HlxWrongTypeDetectedWrapper();
                }
                return inst;
            }
        }
        private HlxWrongTypeDetectedWrapper()
            : base()
        {
            MessageHandler.Instance.HlxWrongTypeDetected += new EventHandler<HLXDeviceEventArgs>(Handler);
        }

        public override void Dispose()
        {
            base.Dispose();
            MessageHandler.Instance.HlxWrongTypeDetected -= new EventHandler<HLXDeviceEventArgs>(Handler);
        }

        public override void Handler(object sndr, EventArgs e)
        {
            base.Handler(sndr, e);

            if (Active)
            {
                // Invoke re-enters Handler with the same arguments on the UI thread and waits. All
                // the form and tree work below needs that thread.
                if (Program.frmMainObj.InvokeRequired)
                {
                    Program.frmMainObj.Invoke(new EventHandlerDelegate(Handler), sndr, e);
                }
                else
                {
                    try
                    {
                        HLXDeviceEventArgs dea = (HLXDeviceEventArgs)e;
                        if (frmMain.ChildForms.ContainsKey("frmUploadDownload"))
                        {
                            frmUploadDownload frm = (frmUploadDownload)frmMain.ChildForms["frmUploadDownload"][0];
                            // Only the first upload/download form is checked, and only for the
                            // same entity ID as the event.
                            if (frm.baseEntityInfo.ID == dea.Entity.ID)
                            {
                                frm.InvalidTypeRecognized();
                            }
                        }
                        // With no selected node, this line throws; the catch logs the exception
                        // and no click is replayed.
                        var path = Program.frmMainObj.tvwMain.SelectedNode.FullPath;
                        if (frmMain.frm is frmHLXGrid)
                        {
                            // For a single-panel grid, the parent of the selected node is clicked,
                            // or the first root node when it has no parent. The click is built as
                            // one left click at the node's bounds.
                            TreeNode frm = (MainGuiHelper.GetNodeByPath(Program.frmMainObj.tvwMain.Nodes, path).Parent ?? Program.frmMainObj.tvwMain.Nodes[0]);
                            Program.frmMainObj.tvwMain_NodeMouseClick(frm, new TreeNodeMouseClickEventArgs(frm, MouseButtons.Left, 1, frm.Bounds.X, frm.Bounds.Y));
                        }
                        else
                        {
                            if (frmMain.frm is frmHLXsGrid)
                            {
                                // For the panels list, the selected node itself is clicked again,
                                // or the first root node when the path lookup returns null.
                                TreeNode frm = (MainGuiHelper.GetNodeByPath(Program.frmMainObj.tvwMain.Nodes, path) ?? Program.frmMainObj.tvwMain.Nodes[0]);
                                Program.frmMainObj.tvwMain_NodeMouseClick(frm, new TreeNodeMouseClickEventArgs(frm, MouseButtons.Left, 1, frm.Bounds.X, frm.Bounds.Y));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        RILCommonDebug.ErrorLog(ex, true);
                    }
                }
            }
        }
    }
}
