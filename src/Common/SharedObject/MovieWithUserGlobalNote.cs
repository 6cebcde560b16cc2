namespace Common.SharedObject
{
    public class MovieWithUserGlobalNote
    {
    }
}
