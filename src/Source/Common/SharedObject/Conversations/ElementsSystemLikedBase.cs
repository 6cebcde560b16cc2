namespace Common.SharedObject.Conversations
{
    public class ElementsSystemLikedBase
    {
    }
}
