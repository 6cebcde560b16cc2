namespace Common.SharedObject.Conversations
{
    public class ExternalAuthentication
    {
    }
}
