namespace Common.SharedObject
{
    public class EvaluatedElement
    {
    }
}
