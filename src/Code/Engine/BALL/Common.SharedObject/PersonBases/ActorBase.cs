namespace Common.SharedObject.PersonBases
{
    public class ActorBase
    {
    }
}
