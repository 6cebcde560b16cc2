namespace Common.SharedObject.Persons
{
    public class Person
    {
    }
}
