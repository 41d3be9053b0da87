using System.Linq;
using System.Windows.Forms;
using Brarenix.Musketeer.Client;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.SharedResources.Resources;
using Xunit;

namespace Brarenix.Tests.Client
{
    /// <summary>
    /// The Dahua channels window, which adds cameras on a recorder's channels: it offers only the
    /// channels that hold no camera yet, numbered from 1 (stored channels count from 0).
    /// </summary>
    public class DahuaChannelsTests
    {
        [Fact]
        public void OnlyFreeChannelsAreOfferedNumberedFromOne()
        {
            var recorder = new DahuaServerInfo { ID = 1, tDesc = "NVR", TotalChannel = eHikVisionDVRChanels.Four };
            var cameras = new[] { new DahuaCameraInfo { Channel = 0, Server = recorder }, new DahuaCameraInfo { Channel = 2, Server = recorder } };

            using (var window = new frmDahuaChanels(cameras, recorder))
            {
                DataGridViewRow[] rows = window.grdChanels.Rows.Cast<DataGridViewRow>().ToArray();

                Assert.Equal(new object[] { 2, 4 }, rows.Select(r => r.Cells["colChanel"].Value).ToArray());
                Assert.Equal("NVR " + Strings.strCamera + " 4", rows[1].Cells["colDescription"].Value);
                Assert.All(rows, r => Assert.Equal(false, r.Cells["colAttached"].Value));
            }
        }
    }
}
