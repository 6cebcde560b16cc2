namespace Common.SharedObject.PersonBases
{
    public class Director
    {
    }
}
