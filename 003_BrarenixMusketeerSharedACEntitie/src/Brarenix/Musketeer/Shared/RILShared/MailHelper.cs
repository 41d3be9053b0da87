using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Mail;
using System.Threading.Tasks;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.RILShared
{
    /// <summary>
    /// One mail to send and, once tried, its outcome: IsDone after a send, Error after a failure.
    /// EmailSent is called after either.
    /// </summary>
    public class MailRequest
    {
        public string Subject { get; set; }
        public string Body { get; set; }
        /// <summary>Comma separated keywords, sent in the Keywords header.</summary>
        public string Categories { get; set; }
        public List<string> Recipients { get; set; }
        public Action EmailSent { get; set; }
        public bool IsDone { get; set; }
        public Exception Error { get; set; }
    }

    /// <summary>
    /// Sends mail through the SMTP account set last by SetSmtpClientConfig.
    /// </summary>
    public static class MailHelper
    {
        private static readonly object sync = new object();
        private static EmailSettingsInfo smtpClientInfo;

        /// <summary>
        /// The account in use; null until one is set.
        /// </summary>
        public static EmailSettingsInfo SmtpClientInfo
        {
            get { lock (sync) return smtpClientInfo; }
        }

        public static void SetSmtpClientConfig(EmailSettingsInfo config)
        {
            lock (sync)
                smtpClientInfo = config;
        }

        /// <summary>
        /// Sends the request through the given account, not the one in use. The outcome is set on
        /// the request, and EmailSent runs on the caller's context (the UI thread of a window).
        /// </summary>
        public static async Task TestClient(EmailSettingsInfo client, MailRequest req)
        {
            try
            {
                using (var smtp = CreateClient(client))
                using (var msg = CreateMessage(client, req.Subject, req.Body, req.Recipients))
                {
                    if (!String.IsNullOrEmpty(req.Categories))
                        msg.Headers.Add("Keywords", req.Categories);
                    await smtp.SendMailAsync(msg);
                }
                req.IsDone = true;
            }
            catch (Exception ex)
            {
                req.Error = ex;
            }
            req.EmailSent?.Invoke();
        }

        /// <summary>
        /// Sends through the account in use. False when none is set, it is not complete, or the
        /// send fails.
        /// </summary>
        public static bool SendMail(string body, string subject, string[] recipients)
        {
            var client = SmtpClientInfo;
            if (client == null || !client.IsConfigurationValid || recipients == null || recipients.Length == 0)
                return false;
            try
            {
                using (var smtp = CreateClient(client))
                using (var msg = CreateMessage(client, subject, body, recipients))
                {
                    smtp.Send(msg);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static SmtpClient CreateClient(EmailSettingsInfo client)
        {
            return new SmtpClient(client.SmtpHost, client.SmtpPort)
            {
                EnableSsl = client.SmtpIsSSL == 1,
                Credentials = new NetworkCredential(client.SmtpUserName, client.SmtpPassword),
                DeliveryMethod = SmtpDeliveryMethod.Network
            };
        }

        private static MailMessage CreateMessage(EmailSettingsInfo client, string subject, string body, IEnumerable<string> recipients)
        {
            var msg = new MailMessage { From = new MailAddress(client.SmtpUserName), Subject = subject, Body = body };
            foreach (var recipient in recipients)
            {
                if (!String.IsNullOrWhiteSpace(recipient))
                    msg.To.Add(recipient);
            }
            return msg;
        }
    }
}
