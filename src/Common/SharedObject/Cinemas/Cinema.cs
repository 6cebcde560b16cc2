namespace Common.SharedObject.Cinemas
{
    public class Cinema
    {
    }
}
