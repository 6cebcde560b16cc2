// Stand-in for the SendGrid 6.x client (not served here; its servers can't be reached): only the members the
// library calls. Web delivers for real through System.Net.Mail into the pickup directory that the
// "sendgrid-pickup-directory" setting names.
using System.Collections.Generic;
using System.Configuration;
using System.Net;
using System.Net.Mail;
using System.Threading.Tasks;

namespace SendGrid
{
    public class SendGridMessage
    {
        public List<MailAddress> To { get; } = new List<MailAddress>();
        public MailAddress From { get; set; }
        public string Subject { get; set; }
        public string Text { get; set; }
        public string Html { get; set; }

        public void AddTo(string address)
        {
            To.Add(new MailAddress(address));
        }
    }

    public class Web
    {
        private readonly NetworkCredential _credentials;

        public Web(NetworkCredential credentials)
        {
            _credentials = credentials;
        }

        public async Task DeliverAsync(SendGridMessage message)
        {
            using (var mail = new MailMessage { From = message.From, Subject = message.Subject })
            using (var client = new SmtpClient("localhost")
            {
                DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory,
                PickupDirectoryLocation = ConfigurationManager.AppSettings["sendgrid-pickup-directory"],
                Credentials = _credentials
            })
            {
                message.To.ForEach(mail.To.Add);
                mail.Body = message.Html ?? message.Text;
                mail.IsBodyHtml = message.Html != null;
                await client.SendMailAsync(mail);
            }
        }
    }
}
