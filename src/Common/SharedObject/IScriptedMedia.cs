namespace Common.SharedObject
{
    public interface IScriptedMedia
    {
    }
}
