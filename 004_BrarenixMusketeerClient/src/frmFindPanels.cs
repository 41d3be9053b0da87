using System.Drawing;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// The find-panels window of a network (baseEntityInfo): the panels found on it, one row each
    /// (the find-panels and test panel wrappers fill the rows; Tag "s" on the grid ends the search).
    /// existingPanels are the network's panels already known, one row each at the top of the grid.
    /// </summary>
    public class frmFindPanels : frmBaseForm
    {
        public DataGridView grdFoundPanels;
        public ImageList imageList1;
        public BasePanelInfo[] existingPanels = new BasePanelInfo[0];

        public frmFindPanels()
        {
            Name = "frmFindPanels";
            // Image 0: a double (two-reader) panel, image 1: a single one; blank placeholders.
            imageList1 = new ImageList { ImageSize = new Size(16, 16) };
            imageList1.Images.Add(new Bitmap(16, 16));
            imageList1.Images.Add(new Bitmap(16, 16));
            grdFoundPanels = new DataGridView { Name = "grdFoundPanels", Dock = DockStyle.Fill, AllowUserToAddRows = false };
            grdFoundPanels.Columns.Add(new DataGridViewCheckBoxColumn { Name = "colCheck" });
            foreach (string col in new[] { "colDescription", "colPanel", "colNetwork", "colFirmware" })
                grdFoundPanels.Columns.Add(col, col);
            grdFoundPanels.Columns.Add(new DataGridViewImageColumn { Name = "colImage" });
            var readerPerDoor = new DataGridViewComboBoxColumn { Name = "clnReaderPerDoor", Visible = false, ValueType = typeof(int) };
            readerPerDoor.Items.AddRange(0, 1);
            grdFoundPanels.Columns.Add(readerPerDoor);
            Controls.Add(grdFoundPanels);
        }

        /// <summary>The panel type's name (xmleACType).</summary>
        public string ACType(int type)
        {
            return MainGuiHelper.xmlEnumGetValueStringByIndex("xmleACType", type);
        }

        public Image PanelImage(BasePanelInfo panel)
        {
            return panel.bDoublePanel ? imageList1.Images[0] : imageList1.Images[1];
        }
    }
}
