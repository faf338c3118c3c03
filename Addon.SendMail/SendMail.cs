/*
 * Sends one mail through the SMTP server described by SMTPSettings. Send checks the settings with
 * CanSendEmail, then builds a MailMessage from the sender, the recipient list, the subject, the
 * body and in-memory attachments, sets SSL and optional credentials, and sends. MailService_Send
 * is the SystemMenu extension: it reads the settings from the base codes again on every call and
 * hands everything to Send.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Mail;
using Retail.Object;

namespace Addon.SendMail
{
    /// <summary>Sends mail through the SMTP server of the settings.</summary>
    public static class SendMail
    {
        /// <summary>True when the settings name a server, a port and a sender.</summary>
        public static bool CanSendEmail(SMTPSettings settings)
        {
            return settings != null && !string.IsNullOrWhiteSpace(settings.Host) && settings.Port > 0 && !string.IsNullOrWhiteSpace(settings.From);
        }

        /// <summary>One mail to the recipients (separated by ';' or ','), with the attachments.</summary>
        public static void Send(SMTPSettings settings, string recipients, string subject, string body, List<UEmailAttachment> attachments)
        {
            // This throw stops unset settings before they reach SmtpClient. When the SMTP base
            // code is missing, SMTPSettings keeps a null Host and Port 0, so it fails this check.
            if (!CanSendEmail(settings))
            {
                throw new InvalidOperationException("The mail server is not set.");
            }
            using (MailMessage message = new MailMessage())
            using (SmtpClient client = new SmtpClient(settings.Host, settings.Port))
            {
                message.From = new MailAddress(settings.From);
                foreach (string address in (recipients ?? string.Empty).Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    message.To.Add(address.Trim());
                }
                message.Subject = subject ?? string.Empty;
                message.Body = body ?? string.Empty;
                foreach (UEmailAttachment attachment in attachments ?? new List<UEmailAttachment>())
                {
                    message.Attachments.Add(new Attachment(new MemoryStream(attachment.Content), attachment.FileName, attachment.MediaType));
                }

                client.EnableSsl = settings.EnableSsl;
                // With no user name the client sends without credentials, and the password is read
                // only when a user is set.
                if (!string.IsNullOrEmpty(settings.User))
                {
                    client.Credentials = new NetworkCredential(settings.User, settings.Password);
                }
                client.Send(message);
            }
        }

        /// <summary>SystemMenu's mail service: sends through the SMTP settings in the base codes.</summary>
        public static void MailService_Send(this SystemMenu systemMenu, string recipients, string subject, string body, List<UEmailAttachment> attachments)
        {
            Send(new SMTPSettings(), recipients, subject, body, attachments);
        }
    }
}
