/*
 * Plain Form whose constructor only runs InitializeComponent, which creates a component container
 * and sets font scaling and the window title.
 */
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.CommonHelpers;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
    public partial class frmReaderGroupsGrid : Form
    {

        public frmReaderGroupsGrid()
        {
            InitializeComponent();
        }
    }

}
