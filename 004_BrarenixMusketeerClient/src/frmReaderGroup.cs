/*
 * Code side of a frmBaseForm dialog whose constructor only builds the designer layout: a
 * description box, two select buttons and a checkbox tree.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.CommonHelpers;
using Brarenix.Musketeer.Shared.RILShared;

namespace Brarenix.Musketeer.Client
{
    public partial class frmReaderGroup : frmBaseForm
    {
        private Dictionary<int, TreeNode> sor;

        public frmReaderGroup()
        {
            InitializeComponent();
        }
    }
}
