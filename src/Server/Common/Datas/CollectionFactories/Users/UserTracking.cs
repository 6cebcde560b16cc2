namespace Common.Datas.CollectionFactories.Users
{
    public class UserTracking
    {
    }
}
