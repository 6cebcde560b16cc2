namespace Common.SharedObject.PersonBases
{
    public class Writer
    {
    }
}
