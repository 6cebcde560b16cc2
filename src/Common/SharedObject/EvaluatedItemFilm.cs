namespace Common.SharedObject
{
    public class EvaluatedItemFilm
    {
    }
}
