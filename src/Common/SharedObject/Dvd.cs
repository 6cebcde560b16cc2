namespace Common.SharedObject
{
    public class Dvd
    {
    }
}
