namespace Common.SharedObject.ENews
{
    public class UserNews
    {
    }
}
