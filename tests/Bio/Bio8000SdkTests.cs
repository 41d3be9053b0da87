/*
 * Runs the real 8000 series network services with no device present. Discovery must come back
 * empty in under ten seconds, and enrolling against a local port where nothing answers must report
 * a failed open and no template.
 */
using System.Diagnostics;
using Brarenix.Bio.Data;
using Brarenix.Bio.SDK8000.Network;
using Xunit;

namespace Brarenix.Tests.Bio
{
    [Collection("Bio")]
    public class Bio8000SdkTests
    {
        [Fact]
        public void DiscoveryOnANetworkWithoutTerminalsAnswersEmptyBeforeItsTimeout()
        {
            // Only the fake database and the null logger are registered here, because no device
            // fake is passed to Setup.
            Bio.Setup();
            var watch = Stopwatch.StartNew();

            TerminalInfo[] found = new Bio8000DiscoveryService().SearchTerminals(new DiscoveryArgs());

            Assert.Empty(found);
            Assert.True(watch.ElapsedMilliseconds < 10000);
        }

        [Fact]
        public void EnrollingOnATerminalThatDoesNotAnswerGivesNoTemplate()
        {
            Bio.Setup();

            EnrollmentResult result = new Bio8000EnrollmentService().EnrollFingerprint(new EnrollmentArgs { MachineID = 77, IPAddress = "127.0.0.1", Port = 5010 });

            Assert.False(result.OpenResult);
            Assert.Null(result.Template);
        }
    }
}
