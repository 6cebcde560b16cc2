// Stand-in for the message types of Microsoft.AspNet.Identity (not served here): only the members the library calls.
using System.Threading.Tasks;

namespace Microsoft.AspNet.Identity
{
    public class IdentityMessage
    {
        public string Destination { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
    }

    public interface IIdentityMessageService
    {
        Task SendAsync(IdentityMessage message);
    }
}
