namespace Common.SharedObject.ENews
{
    public class News
    {
    }
}
