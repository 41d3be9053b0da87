using System.Windows.Forms;
using Brarenix.Musketeer.Client;
using Brarenix.Musketeer.Shared.ACEntities;
using Xunit;

namespace Brarenix.Tests.Client
{
    /// <summary>
    /// The property windows read their texts, layout and image lists from their view resources;
    /// a window whose resources are missing does not open. Under Mono the status map's description
    /// box keeps its width and the car parking's and car parking group's Reset buttons leave OK and New free
    /// and the group window's labels sit beside their boxes; a Cancel button has its text beside OK.
    /// </summary>
    public class WindowLayoutTests
    {
        [Fact]
        public void TheAccessAreaWindow_OpensWithItsReaderListsAndTexts()
        {
            using (frmAccessArea area = new frmAccessArea(new BaseEntityInfo[0], null, new AccAreaInfo { ID = 1 }, null, 0, false))
            {
                area.Show();
                Application.DoEvents();
                Assert.True(area.selectionListEnter.Width > 200);
                Assert.False(string.IsNullOrEmpty(area.Controls.Find("lblDescription", true)[0].Text));
            }
        }

        [Fact]
        public void TheStatusMapsDescriptionBox_KeepsItsWidthWhenEmpty()
        {
            OperatorInfo saved = Program.curOperator;
            Program.curOperator = new OperatorInfo();
            try
            {
                using (frmStatusMap map = new frmStatusMap(new BaseEntityInfo[] { new StatusMapInfo() }, null, 0, false, false))
                {
                    map.Show();
                    Application.DoEvents();
                    ToolStrip bar = (ToolStrip)map.Controls.Find("tsMap", true)[0];
                    Assert.True(((ToolStripTextBox)bar.Items["tstDesc"]).TextBox.Width >= 200);
                }
            }
            finally
            {
                Program.curOperator = saved;
            }
        }

        [Fact]
        public void TheCarParkingAndGroupResetButtons_LeaveOkFree_AndGroupLabelsSitBesideTheirBoxes()
        {
            OperatorInfo saved = Program.curOperator;
            Program.curOperator = new OperatorInfo();
            try
            {
                using (frmCarParking parking = new frmCarParking(new BaseEntityInfo[] { new AccAreaInfo { ID = 2 } }, null, 0, true))
                    Assert.False(parking.btnReset.Bounds.IntersectsWith(parking.Controls.Find("btnOk", true)[0].Bounds));
                using (frmCarParkingGroupsGrid grid = new frmCarParkingGroupsGrid(new BaseEntityInfo[0], new AccAreaInfo { ID = 2 }, 0))
                using (frmCarParkingGroup group = new frmCarParkingGroup(new BaseEntityInfo[0], grid, 0, true, 127))
                {
                    Control reset = group.Controls.Find("btnReset", true)[0];
                    Assert.DoesNotContain(new[] { "btnOk", "btnNew" }, b => reset.Bounds.IntersectsWith(group.Controls.Find(b, true)[0].Bounds));
                    foreach (string box in new[] { "GroupCurrCounter", "GroupMaxCounter", "Description" })
                        Assert.Equal(group.Controls.Find("lbl" + box, true)[0].Top, group.Controls.Find((box == "Description" ? "txt" : "num") + box, true)[0].Top);
                }
            }
            finally
            {
                Program.curOperator = saved;
            }
        }

        [Fact]
        public void TheHikVisionChannelsCancelButton_HasItsTextBesideOk()
        {
            using (frmHikVisionChanels window = new frmHikVisionChanels(new HikVisionCameraInfo[0], new HikVisionServerInfo()))
            {
                Control cancel = window.Controls.Find("btnCancel", true)[0];
                Assert.Equal("Cancel", cancel.Text);
                Assert.False(cancel.Bounds.IntersectsWith(window.Controls.Find("btnOK", true)[0].Bounds));
            }
        }
    }
}
