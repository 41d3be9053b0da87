using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Brarenix.Musketeer.Client;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Tests.Server;
using ServiceConsumptionObject;
using Xunit;

namespace Brarenix.Tests.Client
{
    /// <summary>
    /// What a tree node's menu opens: an HLX panel's windows keep their designers' controls, and
    /// an access area is deleted on the server unless a global anti-passback uses it.
    /// </summary>
    [Collection("Server")]
    public class NodeMenuWindowsTests
    {
        private readonly IACCSService service;

        public NodeMenuWindowsTests(ServerFixture fixture)
        {
            service = fixture.Service;
        }

        [Fact]
        public void AnHlxPanelsAutomationWindow_ShowsItsPgms()
        {
            OperatorInfo saved = Program.curOperator;
            Program.curOperator = new OperatorInfo();
            try
            {
                using (var window = new frmHLXAutomation(new HLX40PanelInfo { ID = 1 }))
                    Assert.NotEmpty(window.Controls.Find("hlX_PGM1", true));
            }
            finally
            {
                Program.curOperator = saved;
            }
        }

        [Fact]
        public void AnAccessAreaDeletedFromItsNode_LeavesTheServer_UnlessAGlobalAntipassbackUsesIt()
        {
            int free = service.InsertAccessArea(new AccAreaInfo { tDesc = "Free", IdParent = 1, IdLevel = 1 });
            int used = service.InsertAccessArea(new AccAreaInfo { tDesc = "Used", IdParent = 1, IdLevel = 1 });
            int gate = service.InsertGlobalAp(new GlobalApInfo { tDesc = "Gate", IdAccessArea = used, IdTimeZone = 1 });
            OperatorInfo savedOperator = Program.curOperator;
            IACCSService savedService = PoolingServiceHandling.Instance._service;
            Program.curOperator = new OperatorInfo { Config = eOperatorAuthorized.ReadWrite };
            PoolingServiceHandling.Instance._service = service;
            int refusals = 0;
            try
            {
                using (Program.frmMainObj = new frmMain())
                using (Timer user = new Timer { Interval = 50 })
                {
                    MainTree.accessAreasNode = Program.frmMainObj.tvwMain.Nodes.Add("strAccessAreas");
                    new AccessAreasNode().GetEntities();
                    // The operator confirms each delete and closes each refusal.
                    user.Tick += (s, e) =>
                    {
                        foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToArray())
                        {
                            if (box.Controls.OfType<Button>().Count() > 1)
                                box.DialogResult = DialogResult.Yes;
                            else
                            {
                                refusals++;
                                box.Close();
                            }
                        }
                    };
                    user.Start();
                    MethodInfo delete = typeof(frmMain).GetMethod("DeleteAccessArea", BindingFlags.Instance | BindingFlags.NonPublic);
                    foreach (int id in new[] { free, used })
                        delete.Invoke(Program.frmMainObj, new object[] { service.GetAccessAreaByID(id), MainTree.accessAreasNode.Nodes[0] });
                }
                Assert.Equal(1, refusals);
                Assert.DoesNotContain(service.GetAccessArea(), a => a.ID == free);
                Assert.Contains(service.GetAccessArea(), a => a.ID == used);
            }
            finally
            {
                service.DeleteGlobalAp(gate);
                service.DeleteAccessAreaWithAccInfo(service.GetAccessAreaByID(used));
                Program.frmMainObj = null;
                Program.curOperator = savedOperator;
                PoolingServiceHandling.Instance._service = savedService;
            }
        }
    }
}
