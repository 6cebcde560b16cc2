namespace Common.SharedObject.PersonBases
{
    public class PersonBase
    {
    }
}
