using System.Linq;
using Brarenix.Bio.Data;
using Brarenix.Bio.Service;
using Brarenix.Bio.Terminal;
using Xunit;

namespace Brarenix.Tests.Bio
{
    [Collection("Bio")]
    public class TerminalsManagerTests
    {
        [Fact]
        public void StartAgainstTheSdkStandInLeavesAnUnreachableTerminalOffline()
        {
            FakeBioDBService db = Bio.Setup(sdk8000: new Terminal8000Service());
            db.Terminals.Add(Bio.Terminal(1, TerminalFamily.SIGMA, enabled: true, readerId: 3));
            try
            {
                TerminalsManager.Instance.Start();

                // No terminal answers on the network: the connect attempt fails and the terminal
                // is written Offline.
                Assert.True(Bio.WaitFor(() => db.Statuses.TryGetValue(1, out var s) && s == TerminalStatus.Offline, 20000));
            }
            finally
            {
                TerminalsManager.Instance.Stop();
            }
        }

        [Fact]
        public void TheLicensedLimitCountsEachSeriesApart()
        {
            FakeBioDBService db = Bio.Setup(limit: 1, sdk8000: new Fake8000Terminals(), sdk9000: new Fake9000Terminals());
            TerminalsManager.Instance.Stop();
            try
            {
                TerminalsManager.Instance.AddTerminal(Bio.Terminal(11, TerminalFamily.SIGMA_9K));
                TerminalsManager.Instance.AddTerminal(Bio.Terminal(12, TerminalFamily.SIGMA_9K));
                TerminalsManager.Instance.AddTerminal(Bio.Terminal(13, TerminalFamily.SIGMA));

                // A terminal taken on is reset at once, which clears its queued downloads.
                Assert.Equal(new[] { 11, 13 }, db.ClearedTerminals.ToArray());
            }
            finally
            {
                TerminalsManager.Instance.Stop();
            }
        }

        [Fact]
        public void DeletingATerminalWipesItAndFreesItsLicence()
        {
            var terminals = new Fake9000Terminals();
            FakeBioDBService db = Bio.Setup(limit: 1, sdk9000: terminals);
            TerminalsManager.Instance.Stop();
            try
            {
                TerminalInfo first = Bio.Terminal(21, TerminalFamily.SIGMA_9K);
                TerminalsManager.Instance.AddTerminal(first);
                TerminalsManager.Instance.DeleteTerminal(21, TerminalFamily.SIGMA_9K);
                TerminalsManager.Instance.AddTerminal(Bio.Terminal(22, TerminalFamily.SIGMA_9K));

                Assert.Equal(2, terminals.Calls.Count(c => c == "reset " + first.MACAddress));
                Assert.Equal(new[] { 21, 21, 22 }, db.ClearedTerminals.ToArray());
            }
            finally
            {
                TerminalsManager.Instance.Stop();
            }
        }
    }
}
