namespace Common.SharedObject
{
    public class ExternalNote
    {
    }
}
