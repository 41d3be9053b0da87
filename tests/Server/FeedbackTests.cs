/*
 * Sends a feedback message through the shared fixture's service and checks that the single new
 * file in its Feedback folder holds the recipient, sender address, company and text. It then
 * checks that an empty recipient throws and writes nothing.
 */
using System;
using System.IO;
using System.Linq;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities.Entities;
using Xunit;

namespace Brarenix.Tests.Server
{
    /// <summary>
    /// The feedback form's message through the published endpoint: a mail file for a relay to
    /// carry to its recipient, none without a recipient.
    /// </summary>
    [Collection("Server")]
    public class FeedbackTests
    {
        private readonly IACCSService service;
        private readonly string folder;

        public FeedbackTests(ServerFixture fixture)
        {
            service = fixture.Service;
            folder = Path.Combine(fixture.Folder, "Feedback");
        }

        [Fact]
        public void Feedback_IsWrittenAsAMailToItsRecipient_AndRefusedWithoutOne()
        {
            var info = new FeedbackInfo { Name = "Ann Lee", Company = "Acme", Email = "ann@acme.example", Feedback = "The door report is slow", Recipient = "support@region.example" };
            // Files already present are recorded so that only the file this call writes is picked
            // out; the folder may not exist before the first send.
            string[] before = Directory.Exists(folder) ? Directory.GetFiles(folder) : new string[0];

            service.SendFeedback(info);

            string mail = Directory.GetFiles(folder).Except(before).Single();
            string text = File.ReadAllText(mail);
            // The mail file is deleted before the asserts, so a failing check leaves no file
            // behind to confuse the single-file lookup in later runs.
            File.Delete(mail);
            Assert.Contains("To: support@region.example", text);
            Assert.Contains("<ann@acme.example>", text);
            Assert.Contains("Feedback: Acme", text);
            Assert.Contains("The door report is slow", text);

            info.Recipient = "";
            Assert.Throws<InvalidOperationException>(() => service.SendFeedback(info));
            Assert.Empty(Directory.GetFiles(folder).Except(before));
        }
    }
}
