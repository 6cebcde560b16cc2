/*
 * Sends identity messages through the SendGrid Web transport. SendAsync passes each message to a
 * private helper, which builds a SendGrid message from its destination, subject and body, adds a
 * fixed sender and credentials, and awaits delivery.
 */
using Microsoft.AspNet.Identity;
using SendGrid;
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Mail;
using System.Threading.Tasks;

namespace Common.Email.Service
{
    public class EmailService : IIdentityMessageService
    {
        /// <summary>
        /// The returned task completes only after the helper has finished delivery.
        /// </summary>
        public async Task SendAsync(IdentityMessage message)
        {
           await configSendGridasync(message);
        }

        // Use NuGet to install SendGrid (Basic C# client lib) 
        private async Task configSendGridasync(IdentityMessage message)
        {
            SendGridMessage myMessage = new SendGridMessage();

            myMessage.AddTo(message.Destination);
            myMessage.From = new System.Net.Mail.MailAddress(
                                "bot.noreply@mailer.example", "Notifications");
            // The same body is used for both the plain-text and the HTML part, so readers of the
            // text part see any markup exactly as written.
            myMessage.Subject = message.Subject;
            myMessage.Text = message.Body;
            myMessage.Html = message.Body;

            var credentials = new NetworkCredential("SENDGRID_USERNAME", "SENDGRID_PASSWORD");

            // Create a Web transport for sending email.
            var transportWeb = new SendGrid.Web(credentials);

            // Send the email.
            if (transportWeb != null)
            {
                // Awaiting here lets delivery exceptions reach the SendAsync caller.
                await transportWeb.DeliverAsync(myMessage);
            }
            else
            {
                Trace.TraceError("Failed to create Web transport.");
                await Task.FromResult(0);
            }
        }
    }
}
