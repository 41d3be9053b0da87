using Brarenix.Bio.Data;
using Brarenix.Bio.SDK8000.Network;
using Brarenix.Bio.Service;
using Brarenix.Bio.Terminal;
using Xunit;

namespace Brarenix.Tests.Bio
{
    [Collection("Bio")]
    public class TerminalsManagerTests
    {
        [Fact]
        public void WithoutALicenceTheManagerStartsAndTakesOnNoTerminal()
        {
            // The licence answers no terminals at all (limit 0), as the licensing component does.
            FakeBioDBService db = Bio.Setup(sdk8000: new Terminal8000Service(), sdk9000: new Fake9000Terminals());
            db.Terminals.Add(Bio.Terminal(1, TerminalFamily.SIGMA, enabled: true, readerId: 3));
            try
            {
                TerminalsManager.Instance.Start();
                TerminalsManager.Instance.AddTerminal(Bio.Terminal(11, TerminalFamily.SIGMA_9K));
                TerminalsManager.Instance.AddTerminal(Bio.Terminal(12, TerminalFamily.SIGMA));

                // A terminal taken on is reset at once and its controller writes its status.
                Assert.Empty(db.ClearedTerminals);
                Assert.Empty(db.Statuses);
            }
            finally
            {
                TerminalsManager.Instance.Stop();
            }
        }
    }
}
