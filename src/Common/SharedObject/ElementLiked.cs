namespace Common.SharedObject
{
    public class ElementLiked
    {
    }
}
