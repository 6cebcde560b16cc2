namespace Common.SharedObject.PersonBases
{
    public class Producer
    {
    }
}
