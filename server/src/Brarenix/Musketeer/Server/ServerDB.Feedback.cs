// The operators' feedback to the support address they chose. The mail service that carries it
// on is outside this program: the server writes each message as a mail file (.eml) into a pickup
// folder (appSettings FeedbackFolder, "Feedback" beside the server unless a full path is given)
// for a mail relay to take; it opens no connection itself.
using System;
using System.Configuration;
using System.IO;
using System.Net.Mail;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities.Entities;

namespace Brarenix.Musketeer.Server
{
    public partial class ServerDB
    {
        /// <summary>
        /// A feedback without a recipient (a region whose support address is not set) is refused:
        /// the client shows the message and keeps its form open.
        /// </summary>
        public void SendFeedback(FeedbackInfo info)
        {
            if (String.IsNullOrWhiteSpace(info.Recipient))
                throw new InvalidOperationException("No support email address is set for the region chosen: the feedback was not sent.");

            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["FeedbackFolder"] ?? "Feedback");
            Directory.CreateDirectory(folder);
            using (var message = new MailMessage(new MailAddress(info.Email, info.Name), new MailAddress(info.Recipient)))
            using (var client = new SmtpClient { DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory, PickupDirectoryLocation = folder })
            {
                message.Subject = "Feedback: " + info.Company;
                message.Body = info.Feedback;
                client.Send(message);
            }
        }
    }
}
