namespace Common.SharedObject
{
    public class Like
    {
    }
}
