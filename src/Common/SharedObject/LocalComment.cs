namespace Common.SharedObject
{
    public class LocalComment
    {
    }
}
