/*
 * Runs each terminal controller against the device fakes and the in-memory database, then checks
 * the device calls and the queue left behind. The 9000 series controller must turn a deleted
 * download into a delete and send ten-digit card ids. It must also stop at the first failed load,
 * and a reset must put the placeholder user back. The 8000 series controller must behave the same
 * way with plain ids. When its reader changes, it must reset the terminal, set its clock and
 * request a full reload.
 */
using System.Linq;
using Brarenix.Bio.Data;
using Brarenix.Bio.Terminal;
using Xunit;

namespace Brarenix.Tests.Bio
{
    [Collection("Bio")]
    public class TerminalControllerTests
    {
        [Fact]
        public void A9000TerminalTakesQueuedDownloadsInOrderUntilTheFirstFailure()
        {
            var terminals = new Fake9000Terminals();
            // Wiegand id 7 padded to ten digits, so the load of download 2 fails.
            terminals.FailingCards.Add("0000000007");
            FakeBioDBService db = Bio.Setup(sdk9000: terminals);
            // The deleted entry comes first, so the expected calls begin with its delete.
            db.Downloads.Add(Bio.Download(1, 31, 42, deleted: true));
            db.Downloads.Add(Bio.Download(2, 31, 7));
            db.Downloads.Add(Bio.Download(3, 31, 8));
            var controller = new Terminal9000Controller(Bio.Terminal(31, TerminalFamily.SIGMA_9K, enabled: true, readerId: 5));
            try
            {
                // The controller works on its own timing, so the test waits up to 15 seconds for
                // the first load before it checks anything.
                Assert.True(Bio.WaitFor(() => terminals.Calls.Any(c => c.StartsWith("load ")), 15000));

                // Card ids go to the device zero-padded to ten digits; the failed user and the
                // ones after it stay queued.
                Assert.Equal(new[] { "delete 0000000042", "load 0000000007 " }, terminals.Calls.ToArray());
                // The deleted download has left the queue. The failed id 7 and the untried id 8
                // after it are still queued.
                Assert.Equal(new[] { 7, 8 }, db.QueuedWiegandIds(31));
                Assert.Equal(TerminalStatus.Online, db.Statuses[31]);
            }
            finally
            {
                // The controller is stopped even when an assert fails, so it cannot keep calling
                // the shared fakes in later tests.
                controller.Stop();
            }
        }

        [Fact]
        public void ResettingASigma25LeavesOnlyThePlaceholderUserOnIt()
        {
            var terminals = new Fake9000Terminals();
            FakeBioDBService db = Bio.Setup(sdk9000: terminals);
            db.Downloads.Add(Bio.Download(1, 32, 9));
            // This terminal is left disabled; the reset is called directly instead of being
            // reached by polling.
            var controller = new Terminal9000Controller(Bio.Terminal(32, TerminalFamily.SIGMA_9K, model: ModelType.Sigma_25));

            Assert.True(controller.ResetTerminal());

            // The MAC ends in 20, which is 32 in hex. The only load is the placeholder user 9999
            // with password 1111.
            Assert.Equal(new[] { "reset 00:11:22:33:44:20", "load 0000009999 1111" }, terminals.Calls.ToArray());
            Assert.Empty(db.QueuedWiegandIds(32));
            Assert.Equal(TerminalStatus.Stopped, db.Statuses[32]);
        }

        [Fact]
        public void An8000TerminalTakesItsDownloadsAndIsReloadedWhenItsReaderChanges()
        {
            var terminals = new Fake8000Terminals();
            // The 8000 fake fails by numeric user id, since ids go unpadded on this series, as in
            // "delete 42".
            terminals.FailingUsers.Add(7);
            FakeBioDBService db = Bio.Setup(sdk8000: terminals);
            db.Downloads.Add(Bio.Download(1, 41, 42, deleted: true));
            db.Downloads.Add(Bio.Download(2, 41, 7));
            db.Downloads.Add(Bio.Download(3, 41, 8));
            TerminalInfo info = Bio.Terminal(41, TerminalFamily.SIGMA, enabled: true, readerId: 5);
            var controller = new Terminal8000Controller(info);
            try
            {
                Assert.True(Bio.WaitFor(() => terminals.Calls.Any(c => c.StartsWith("load ")), 15000));
                Assert.Equal(new[] { "delete 42", "load 7 3" }, terminals.Calls.ToArray());
                Assert.Equal(new[] { 7, 8 }, db.QueuedWiegandIds(41));
                Assert.Equal(TerminalStatus.Online, db.Statuses[41]);

                // Only the reader id changes from 5 to 6, so a reader change alone must be enough
                // to trigger the reload.
                TerminalInfo moved = Bio.Terminal(41, TerminalFamily.SIGMA, enabled: true, readerId: 6);
                controller.UpdateTerminalInfo(moved);

                // The next pass wipes the terminal, sets its clock and queues all its users anew.
                Assert.True(Bio.WaitFor(() => db.FullDownloads.Contains(41), 15000));
                Assert.Contains("reset", terminals.Calls);
                Assert.Contains("time", terminals.Calls);
                Assert.Empty(db.QueuedWiegandIds(41));
            }
            finally
            {
                controller.Stop();
            }
        }
    }
}
