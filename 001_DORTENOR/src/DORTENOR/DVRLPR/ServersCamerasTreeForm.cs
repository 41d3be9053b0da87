/*
 * Shows DVR servers and their cameras as a two-level tree in a dockable panel and passes mouse
 * actions on to the main screen. Each node's Tag holds its server wrapper or camera engine, and
 * that object's Tag holds the node back, so either can be found from the other. Mouse handlers
 * select the node under the cursor and open the server or camera menu; dragging a camera node
 * hands its engine to the drop target.
 */
namespace DORTENOR.DVRLPR {
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using DORTENOR.DVRLPR.Properties;
    using Extensibility;
    using WeifenLuo.WinFormsUI.Docking;

    public partial class ServersCamerasTreeForm : DockContent {
        private readonly MainScreen _mainScreen;

        public ServersCamerasTreeForm(MainScreen mainScreen)
        {
            InitializeComponent();
            this._mainScreen = mainScreen;

            // The order of images fixes the ImageIndex values used below: 0 disconnected server, 1
            // camera, 2 connecting server, 3 connected server, 4 disconnected camera.
            ImageList il = new ImageList();
            il.Images.Add(Resources.ServerDisconnected);
            il.Images.Add(Resources.Camera);
            il.Images.Add(Resources.ServerConnecting);
            il.Images.Add(Resources.ServerConnected);
            il.Images.Add(Resources.CameraDisconnected);
            il.TransparentColor = Color.Fuchsia;
            il.ColorDepth = ColorDepth.Depth24Bit;
            this.treeView1.ContextMenuStrip = mainScreen.ctMenuTreeView;
            this.treeView1.ImageList = il;
        }

        private void treeView1_MouseDown(object sender, MouseEventArgs e)
        {
            // Selecting on press makes a following drag or context menu act on the node under the
            // cursor, not on the previous selection.
            TreeNode node = this.treeView1.GetNodeAt(e.Location);
            if (node != null) {
                this.treeView1.SelectedNode = node;
            }
        }

        private void treeView1_MouseUp(object sender, MouseEventArgs e)
        {
            TreeNode node = treeView1.GetNodeAt(e.Location);
            if (node != null) {
                this.treeView1.SelectedNode = node;
                if (e.Button == MouseButtons.Right) {
                    Point p = treeView1.PointToScreen(e.Location);
                    // Server nodes carry a DVRServerWrapper tag; any other node gets the camera
                    // menu.
                    if (node.Tag is DVRServerWrapper) {
                        _mainScreen.ctMenuServer.Show(p);
                    } else {
                        _mainScreen.ctMenuCamera.Show(p);
                    }
                }
            } else {
                // A click on empty space clears the main screen's current server and camera.
                _mainScreen.CurrentServer = null;
                _mainScreen.CurrentCamera = null;
            }
        }

        public TreeNode GetCurrentNode()
        {
            return this.treeView1.SelectedNode;
        }

        /// <summary>
        /// Compares tags by reference and searches only top-level nodes; returns null when the
        /// server has no node.
        /// </summary>
        public TreeNode FindServerNode(DVRServerWrapper serv)
        {
            foreach (TreeNode node in this.treeView1.Nodes) {
                if (node.Tag == serv) {
                    return node;
                }
            }
            return null;
        }

        /// <summary>
        /// Finds the server node by the camera's ServerWrapper first, then searches only its
        /// children; returns null if either is missing.
        /// </summary>
        public TreeNode FindCameraNode(DVRCameraEngine cam)
        {
            foreach (TreeNode tNode in this.treeView1.Nodes) {
                if (tNode.Tag == cam.ServerWrapper) {
                    foreach (TreeNode camNode in tNode.Nodes) {
                        if (camNode.Tag == cam) {
                            return camNode;
                        }
                    }
                }
            }
            return null;
        }

        public void AddServer(DVRServerWrapper servWrap)
        {
            TreeNode node = new TreeNode(servWrap.Title) { Tag = servWrap };
            TreeNode nodeRoot = node;
            servWrap.Tag = nodeRoot;
            nodeRoot.ImageIndex = 0;
            nodeRoot.SelectedImageIndex = 0;
            this.treeView1.Nodes.Add(nodeRoot);
            this.treeView1.SelectedNode = nodeRoot;
            this.treeView1.ExpandAll();
        }

        /// <summary>
        /// AddServer must already have run for camEng.ServerWrapper, because the parent node is
        /// read back from that wrapper's Tag. A camera whose Camera is null gets icon 4, otherwise
        /// icon 1.
        /// </summary>
        public void AddCamera(DVRCameraEngine camEng)
        {
            TreeNode node = new TreeNode(camEng.Config.CameraTitle);
            node.Tag = camEng;
            TreeNode nodeCam = node;
            camEng.Tag = nodeCam;
            if (camEng.Camera == null) {
                nodeCam.ImageIndex = 4;
                nodeCam.SelectedImageIndex = 4;
            } else {
                nodeCam.ImageIndex = 1;
                nodeCam.SelectedImageIndex = 1;
            }
            ((TreeNode) camEng.ServerWrapper.Tag).Nodes.Add(nodeCam);
            this.treeView1.SelectedNode = nodeCam;
            this.treeView1.ExpandAll();
        }

        private void treeView1_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // Only camera nodes start a drag, and the dragged data is the DVRCameraEngine itself
            // with the Copy effect.
            Object obj = ((TreeNode) e.Item).Tag;
            if (obj is DVRCameraEngine) {
                DoDragDrop(obj, DragDropEffects.Copy);
            }
        }

        private void treeView1_DragEnter(object sender, DragEventArgs e)
        {
            // Accepts whatever effect the drag source allows.
            e.Effect = e.AllowedEffect;
        }
    }
}
