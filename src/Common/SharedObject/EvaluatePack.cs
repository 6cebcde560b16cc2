namespace Common.SharedObject
{
    public class EvaluatePack
    {
    }
}
