namespace Common.SharedObject.PersonBases
{
    public class Creator
    {
    }
}
