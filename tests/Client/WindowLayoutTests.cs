using System.Windows.Forms;
using Brarenix.Musketeer.Client;
using Brarenix.Musketeer.Shared.ACEntities;
using Xunit;

namespace Brarenix.Tests.Client
{
    /// <summary>
    /// The property windows read their texts, layout and image lists from their view resources;
    /// a window whose resources are missing does not open.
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
    }
}
