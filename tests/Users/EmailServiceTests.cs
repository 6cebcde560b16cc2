/*
 * Sends one message through EmailService and reads it back from the pickup directory named in the
 * app settings, where messages are written as .eml files. The random subject picks this test's
 * file out from earlier ones.
 */
using System.Configuration;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Common.Email.Service;
using Microsoft.AspNet.Identity;
using Xunit;

namespace Common.Tests.Users
{
    public class EmailServiceTests
    {
        [Fact]
        public async Task SendAsyncDeliversTheMessageToThePickupDirectory()
        {
            var directory = ConfigurationManager.AppSettings["sendgrid-pickup-directory"];
            Directory.CreateDirectory(directory);
            var subject = "Welcome " + TestData.Key();
            var destination = $"reader.{TestData.Key()}@mail.example";

            await new EmailService().SendAsync(new IdentityMessage { Destination = destination, Subject = subject, Body = "<p>Hello reader</p>" });

            // Single fails if no file, or more than one, contains this subject.
            var mail = Directory.GetFiles(directory, "*.eml").Select(File.ReadAllText).Single(a => a.Contains(subject));
            Assert.Contains("To: " + destination, mail);
            Assert.Contains("Subject: " + subject, mail);
            // The sender address is expected in the written mail.
            Assert.Contains("bot.noreply@mailer.example", mail);
            Assert.Contains("<p>Hello reader</p>", mail);
        }
    }
}
