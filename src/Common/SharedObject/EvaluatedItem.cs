namespace Common.SharedObject
{
    public class EvaluatedItem
    {
    }
}
