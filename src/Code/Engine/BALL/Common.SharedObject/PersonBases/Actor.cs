namespace Common.SharedObject.PersonBases
{
    public class Actor
    {
    }
}
